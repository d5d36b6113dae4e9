/*
 * Holds shop prices as four mean and noise pairs, for health, weapons, weapon upgrades and wagon
 * upgrades. All eight fields are plain ints that default to zero.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Storage;

namespace WagonAdventure
{
    public struct FurTraderPrices
    {
        public int MeanHealthPrice;
        public int HealthPriceNoise;
        public int MeanWeaponPrice;
        public int WeaponPriceNoise;
        public int MeanWeaponUpgradePrice;
        public int WeaponUpgradeNoise;
        public int MeanWagonUpgradePrice;
        public int WagonUpgradeNoise;
    }
}
