/*
 * Runs a river ford with three boulder spawners in a narrow band around the middle. The player
 * starts either at the center or on the left edge, halfway down. Reaching the right edge moves on
 * at random to one of three other ford scenes or a pirate ship ford, each with equal chance.
 * GameOver shows the wreck message before the game-over screen.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace WagonAdventure
{
    public class SqueezeFordingScene : RaftingScene
    {
        public const string GAME_OVER_MESSAGE = "The party's journey ended there with the wreckage of the wagon drifting down the river.";

        public const string TRANSITION_MESSAGE = "Something something boulders.";

        public const string PIRATE_TRANSITION_MESSAGE = "There was a pirate ship blocking their progress.";

        public SqueezeFordingScene(Game game, EmigrantParty emigrantParty, bool spawnInCenter)
            : base(game, emigrantParty)
        {
            Backdrop = new FordingBackdrop(this, false, false);

            if (spawnInCenter)
            {
                PlayerCharacter.MoveCenterTo(PlayArea.Center);
            }
            else
            {
                // Left edge, vertically centered: the top is placed half the player's height above
                // the middle.
                PlayerCharacter.MoveTo(new Vector2(PlayArea.Min.X,
                    PlayArea.Center.Y - PlayerCharacter.Bounds.Height / 2));
            }

            // The three boulder spawners share all settings but the second number and sit at the
            // center and 45 pixels to either side.
            Components.Add(new FordingRiverBoulders(this, 50, 0, 1, PlayArea.Center.X - 45));
            Components.Add(new FordingRiverBoulders(this, 50, 20, 1, PlayArea.Center.X));
            Components.Add(new FordingRiverBoulders(this, 50, 0, 1, PlayArea.Center.X + 45));
        }

        public override void GameOver()
        {
            SwitchTo = new MessageScreen(Game, GAME_OVER_MESSAGE, new GameOverScreen(Game));
        }

        public override void CheckForWin()
        {
            // Exact equality, so the win fires only when the player's right edge sits right on the
            // play area's edge.
            if (PlayerCharacter.Bounds.Max.X == PlayArea.Max.X)
            {
                string m = EmigrantParty.FormatMessage(TRANSITION_MESSAGE);
                // Next(4) gives 0 to 3, so every branch below is reachable.
                int i = Game.Random.Next(4);
                if (i == 0)
                {
                    SwitchTo = new MessageScreen(Game, m, new ZigZagFordingScene(Game, EmigrantParty));
                }
                else if (i == 1)
                {
                    SwitchTo = new MessageScreen(Game, m, new PhaseFordingScene(Game, EmigrantParty));
                }
                else if (i == 2)
                {
                    SwitchTo = new MessageScreen(Game, m, new DashFordingScene(Game, EmigrantParty));
                }
                else if (i == 3)
                {
                    // The pirate ford gets its own message; the other three share
                    // TRANSITION_MESSAGE.
                    SwitchTo = new MessageScreen(Game, EmigrantParty.FormatMessage(PIRATE_TRANSITION_MESSAGE), new PirateBoatFordingScene(Game, EmigrantParty));
                }

            }
        }
    }
}
