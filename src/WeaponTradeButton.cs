/*
 * Defines a trade button that sells a weapon for food, showing the weapon's powerup icon and ammo
 * count. A trade deducts the food cost if the party can pay. A different weapon type is then
 * picked up with its ammo reset, while the same type gains that ammo unless it has infinite ammo.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure
{
    public class WeaponTradeButton : TradeButton
    {
        private Weapon weapon;

        private int ammoAmount;

        public WeaponTradeButton(Weapon weapon, int foodAmount, EmigrantParty party)
            : base(weapon.PowerupIcon, weapon.Ammo, foodAmount, party)
        {
            this.weapon = weapon;
            // Captures the starting ammo so a repeat trade restores this amount even after the
            // weapon's Ammo has been changed.
            this.ammoAmount = weapon.Ammo;
        }

        public override void PerformTrade()
        {
            // With too little food, nothing happens and no feedback is given here.
            if (this.EmigrantParty.FoodSupply.Amount >= this.FoodAmount)
            {
                this.EmigrantParty.FoodSupply.Amount -= this.FoodAmount;

                // Compares runtime types, so two instances of the same weapon class count as the
                // same weapon.
                if (!this.EmigrantParty.Weapon.GetType().Equals(this.weapon.GetType()))
                {
                    this.weapon.Ammo = this.ammoAmount;

                    this.EmigrantParty.PickupWeapon(this.weapon);
                }
                else if (!this.EmigrantParty.Weapon.InfiniteAmmo)
                {
                    this.EmigrantParty.Weapon.Ammo += this.ammoAmount;
                }
            }
        }
    }
}
