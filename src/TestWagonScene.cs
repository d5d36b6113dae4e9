/*
 * Wagon scene with a forest backdrop, three powerup spawners and left scrolling. Both GameOver and
 * CheckForWin do nothing, so the scene never moves on to another one.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace WagonAdventure
{
    public class TestWagonScene : WagonScene
    {
        public TestWagonScene(Game game, EmigrantParty emigrantParty)
            : base(game, emigrantParty)
        {
            Backdrop = new ForestBackdrop(this);
            Components.Add(new Powerups(this, 3));
            Components.Add(new Powerups(this, 3));
            Components.Add(new Powerups(this, 3));
            // One third of the way across and halfway down, as in the opening river scene.
            PlayerCharacter.MoveCenterTo(new Vector2(PlayArea.Min.X * 2.0f / 3 + PlayArea.Max.X * 1.0f / 3, PlayArea.Min.Y * 1.0f / 2 + PlayArea.Max.Y * 1.0f / 2));
            ScrollingVelocity = new Vector2(-1, 0);

        }

        public override void GameOver()
        {
            return;
        }

        public override void CheckForWin()
        {
            return;
        }


    }
}
