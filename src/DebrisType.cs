/*
 * Lists four debris kinds named by position: top, bottom, middle, sides.
 */
namespace WagonAdventure
{
    public enum DebrisType { TOP, BOTTOM, MIDDLE, SIDES };
}
