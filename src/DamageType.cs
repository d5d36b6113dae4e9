/*
 * Lists damage kinds with explicit values; KNIFE implicitly takes 4.
 */
namespace WagonAdventure
{
    public enum DamageType { NORMAL = 0, FIRE = 1, LASER = 2, EXPLOSION = 3, KNIFE };
}
