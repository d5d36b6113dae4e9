/*
 * Spawns pelicans on screen. Each update it may create one pelican just left of the display, at a
 * random height in the band between the display's top and the play area's top. It adds the pelican
 * to the scene's enemies only if it overlaps none already there.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace WagonAdventure
{
    public class EndingPelicans : ActionSceneComponent
    {
        private double p;

        public EndingPelicans(ActionScene scene, double p) : base(scene)
        {
            this.p = p;
        }
        public double EnemyP
        {
            get
            {
                return p;
            }
            set
            {
                p = value;
            }
        }
        public override void Update(ControlState state)
        {
            float v = Scene.ScrollingVelocity.Length();
            // With v = 0 the second test needs a draw above 1, which NextDouble never returns, so
            // the chance is p. While scrolling, the chance is p·v instead; for example, p = 0.01
            // at speed 2 gives 0.02 per update.
            if (v == 0 && Game.Random.NextDouble() < p || Game.Random.NextDouble() > 1 - p * v)
            {
                EnemyCharacter enemy = new Pelican(Scene, Vector2.Zero, 1);
                
                float x = Game.DisplayArea.Min.X - enemy.Bounds.Width;
                // A random offset within the band above the play area, less the pelican's height,
                // so the pelican fits inside the band once it is shifted down by the display's
                // top.
                float y = (float) Game.Random.NextDouble() * (Scene.PlayArea.Min.Y - Game.DisplayArea.Min.Y - enemy.Bounds.Height);
                y += Game.DisplayArea.Min.Y;
                enemy.MoveTo(new Vector2(x, y));
                if (!Scene.EnemyCharacters.Any(os => os.Bounds.Intersects(enemy.Bounds)))
                {
                    Scene.EnemyCharacters.Add(enemy);
                }
            }
            base.Update(state);
        }
    }
}
