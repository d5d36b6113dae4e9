/*
 * Each update has a chance of creating a Pterodactyl and placing it outside the display area. The
 * new pterodactyl is added to the enemies only if its bounds overlap no existing enemy; otherwise
 * it is discarded for that update.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure
{
    public class Pterodactyls : ActionSceneComponent
    {
        private double p;

        public Pterodactyls(ActionScene scene, double p) : base(scene)
        {
            this.p = p;
        }

        public override void Update(ControlState state)
        {
            // NextDouble lies in [0, 1), so this passes with probability p. For example, p = 0.01
            // gives about one attempt per 100 updates.
            if (Game.Random.NextDouble() > 1 - p)
            {
                Pterodactyl p = new Pterodactyl(Scene, Vector2.Zero);
                Scene.PlaceOutsideDisplayArea(p);
                if (!Scene.EnemyCharacters.Any(oo => oo.Bounds.Intersects(p.Bounds)))
                {
                    Scene.EnemyCharacters.Add(p);
                }
            }

            base.Update(state);
        }
    }
}
