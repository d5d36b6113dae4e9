/*
 * Lists the four states a police helicopter can be in.
 */
namespace WagonAdventure
{
    public enum PoliceHelicopterState { ENTER, HOVER, CHARGE, RETREAT }
}
