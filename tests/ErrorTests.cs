/*
 * Checks that an exception thrown from a scene's Update or from its Draw replaces the scene with
 * the ErrorScreen, and that pressing Enter there sets the game's exit flag. FailingScene throws
 * from exactly one of the two, chosen by inDraw.
 */
using System;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace WagonAdventure.Tests
{
    public class ErrorTests
    {
        private class FailingScene : Scene
        {
            private readonly bool inDraw;

            public FailingScene(Game game, bool inDraw) : base(game)
            {
                this.inDraw = inDraw;
            }

            public override void Update(ControlState state)
            {
                if (!inDraw)
                    throw new InvalidOperationException("update failed");
            }

            public override void Draw(SpriteBatch spriteBatch)
            {
                if (inDraw)
                    throw new InvalidOperationException("draw failed");
            }
        }

        [Fact]
        public void AnExceptionInUpdateOrDrawShowsErrorScreenWhichQuitsOnAccept()
        {
            Play.Show(new FailingScene(Play.Game, false));
            Assert.IsType<ErrorScreen>(Play.Scene);

            // Show runs Update and then Draw in one step, so the draw failure is met within that
            // same tick.
            Play.Show(new FailingScene(Play.Game, true));
            Assert.IsType<ErrorScreen>(Play.Scene);

            Play.Press(Keys.Enter);
            Assert.True(Play.Exiting);
            // Cleared because every test shares one game, and a later test asserts that the flag
            // starts false.
            Play.Exiting = false;
        }
    }
}
