/*
 * Runs a timed burning-plains wagon stretch. The constructor places the player, adds fire, burning
 * buffalo and powerup components and sets a leftward scroll. CheckForWin then counts frames down
 * and hands off to the on-foot transition scene once they run out.
 */
using System;
using System.Linq;

namespace WagonAdventure {
    public class BuffaloOnFirePlainsScene : WagonScene {
        public const string GAME_OVER_MESSAGE = "The party's journey ended there.  The wagon burned amongst the flaming buffalo corpses.";
        public const double FIRE_P = 0.01;
        public const double BUFFALO_P = 0.02;
        public const double FIRE_DISTANCE_THRESHOLD = 30;
        public const int TIME = 15;
        private int counter;

        public BuffaloOnFirePlainsScene(Game game, EmigrantParty emigrantParty) : base(game, emigrantParty) {
            Backdrop = new PlainsBackdrop(this);
            // Centres the player a third of the way across and halfway down; for PlayArea X from 0
            // to 300 that is (2*0+300)/3 = 100.
            PlayerCharacter.MoveCenterTo(new Microsoft.Xna.Framework.Vector2((2 * PlayArea.Min.X + 1 * PlayArea.Max.X) / 3, (PlayArea.Min.Y + PlayArea.Max.Y) / 2));
            Components.Add(new PlainsFire(this,FIRE_P,FIRE_DISTANCE_THRESHOLD));
            Components.Add(new BuffalosOnFire(this, BUFFALO_P));
            Components.Add(new Powerups(this, 3));
            ScrollingVelocity = new Microsoft.Xna.Framework.Vector2(-1f, 0f);
            counter = Game.TICKS_PER_SECOND * TIME;
        }

        public override void GameOver() {
            SwitchTo = new MessageScreen(Game, GAME_OVER_MESSAGE, new GameOverScreen(Game));
        }

        public override void CheckForWin() {
            // Clamped at zero, so every later call sets the switch again.
            counter = Math.Max(counter - 1, 0);
            if (counter == 0) {
                SwitchTo = new OnFootPlainsTransitionScene(Game, EmigrantParty);
            }
        }
    }
}
