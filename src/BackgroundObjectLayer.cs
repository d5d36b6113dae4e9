/*
 * Lists three background-object layers: BACK, MIDDLE and FRONT.
 */
namespace WagonAdventure
{
    public enum BackgroundObjectLayer { BACK, MIDDLE, FRONT };
}
