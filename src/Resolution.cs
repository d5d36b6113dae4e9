/*
 * A plain width and height pair with a constructor that sets both.
 */
namespace WagonAdventure
{
  public struct Resolution
  {
    public int Width;
    public int Height;

    public Resolution(int width, int height)
    {
      Width = width;
      Height = height;
    }
  }
}
