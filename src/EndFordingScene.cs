/*
 * The last stretch of a river crossing. There is a 10 percent chance, scaled by the wagon type's
 * rare-event multiplier, that the crossing is filled with boulders. The scene is won when the
 * front of the ox reaches the right edge of the play area. A boulder crossing is followed by a
 * short message screen, while a clear crossing goes straight to the plains transition.
 */
using System;

namespace WagonAdventure
{
    public class EndFordingScene : RaftingScene
    {
        public const string GAME_OVER_MESSAGE = "The party's journey ended there with the wreckage of the wagon drifting down the river.";
        public const double STUPID_P = 0.10;
        public const string STUPID_TRANSITION_MESSAGE = "Stupid boulders.";

        private bool stupid;

        public EndFordingScene(Game game, EmigrantParty emigrantParty) : base(game, emigrantParty)
        {
            Backdrop = new FordingBackdrop(this, false, true);
            PlayerCharacter.MoveTo(new Microsoft.Xna.Framework.Vector2(PlayArea.Min.X, PlayArea.Center.Y - PlayerCharacter.Bounds.Height / 2));
            // The chance is decided once, when the scene is built. With a multiplier of 2, the
            // threshold is 0.2. Any multiplier of 10 or more makes the boulders certain.
            stupid = Game.Random.NextDouble() < STUPID_P * EmigrantParty.WagonType.RareEventMultiplier;
            if (stupid)
            {
                // The four boulder groups sit 20 units apart, from 30 left of center to 30 right
                // of center, and all use the same other arguments.
                Components.Add(new FordingRiverBoulders(this, 180, 120, 1.0f, PlayArea.Center.X - 30));
                Components.Add(new FordingRiverBoulders(this, 180, 120, 1.0f, PlayArea.Center.X - 10));
                Components.Add(new FordingRiverBoulders(this, 180, 120, 1.0f, PlayArea.Center.X + 10));
                Components.Add(new FordingRiverBoulders(this, 180, 120, 1.0f, PlayArea.Center.X + 30));
            }
        }

        public override void GameOver()
        {
            SwitchTo = new MessageScreen(Game, GAME_OVER_MESSAGE, new GameOverScreen(Game));
        }

        public override void CheckForWin()
        {
            // PlayerCharacter must be a Vehicle or this cast throws. The position is the wagon's
            // left edge plus the ox's offset plus the ox sprite's width, which is the front of the
            // ox.
            float position = PlayerCharacter.Bounds.Min.X + ((Vehicle)PlayerCharacter).OxPosition.X;
            position += ((Vehicle)PlayerCharacter).OxSprite.Bounds.Width;
            if (position >= PlayArea.Max.X)
            {
                if (stupid)
                {
                    var message = EmigrantParty.FormatMessage(STUPID_TRANSITION_MESSAGE);
                    SwitchTo = new MessageScreen(Game, message, new PlainsTransitionScene(Game, EmigrantParty));
                }
                else
                    SwitchTo = new PlainsTransitionScene(Game, EmigrantParty);
            }
        }
    }
}
