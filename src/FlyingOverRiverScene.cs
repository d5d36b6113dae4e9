/*
 * A scripted flight of the wagon over a river, with no steering. Each Update pushes the wagon one
 * unit right plus a vertical velocity that gravity pulls downward, unless a rare "space" roll made
 * at construction has removed gravity. Once the wagon's right edge passes the play area, the space
 * roll wins outright. Otherwise, one of three landings is chosen at equal odds: the plains, a
 * rapids fording scene, or a bee-swarm forest.
 */
using System;
using Microsoft.Xna.Framework;

namespace WagonAdventure
{
    public class FlyingOverRiverScene : ActionScene
    {
        public const string GAME_OVER_MESSAGE = "The party's journey ended there in mid air.";
        public const string TRANSITION_MESSAGE_A = "Somehow they safely landed on the other side.";
        public const string TRANSITION_MESSAGE_B = "They only made it half way across the river.  They landed in the middle of some rapids.";
        public const string TRANSITION_MESSAGE_C = "Somehow they made it across.  However, they landed in a bees' nest, angering the swarm.";
        public const string TRANSITION_MESSAGE_D = "A gust of air pulled them up into low Earth orbit.";
        public const double SPACE_P = 0.15;

        private bool space;

        private Vector2 verticalVelocity;

        public FlyingOverRiverScene(Game game, EmigrantParty emigrantParty)
            : base(game, emigrantParty)
        {
            PlayerCharacter = new PeacefulWagon(this, Vector2.Zero);
            Backdrop = new FallingBackdrop(this);
            // The flight starts with the wagon centered on the play area's bottom-left corner.
            PlayerCharacter.MoveCenterTo(new Vector2(PlayArea.Min.X, PlayArea.Max.Y));
            // Negative Y is upward on screen, so the wagon starts climbing at 1.6 units per
            // update.
            verticalVelocity = new Vector2(0, - (float)1.6);
            // With a multiplier of 1, the space chance is 0.15. It is rolled once, and the flight
            // shape depends on it from the first frame.
            space = Game.Random.NextDouble() < SPACE_P * EmigrantParty.WagonType.RareEventMultiplier;
        }

        public override void GameOver()
        {
            SwitchTo = new MessageScreen(Game, GAME_OVER_MESSAGE, new GameOverScreen(Game));
        }

        public override void CheckForWin()
        {
            if (PlayerCharacter.Bounds.Max.X > PlayArea.Max.X)
            {
                // The landing roll is drawn even when space overrides it. Next(3) gives 0, 1 or 2
                // with equal odds.
                int random = Game.Random.Next(3);
                if (space)
                {
                    var message = EmigrantParty.FormatMessage(TRANSITION_MESSAGE_D);
                    SwitchTo = new MessageScreen(Game, message, new IntroLowEarthOrbitScene(Game, EmigrantParty));
                }
                else if (random == 0)
                {
                    var message = EmigrantParty.FormatMessage(TRANSITION_MESSAGE_A);
                    SwitchTo = new MessageScreen(Game, message, new PlainsTransitionScene(Game, EmigrantParty));
                }
                else if (random == 1)
                {
                    var message = EmigrantParty.FormatMessage(TRANSITION_MESSAGE_B);
                    SwitchTo = new MessageScreen(Game, message, new SqueezeFordingScene(Game, EmigrantParty, true));
                }
                else
                {
                    var message = EmigrantParty.FormatMessage(TRANSITION_MESSAGE_C);
                    SwitchTo = new MessageScreen(Game, message, new BeeSwarmForestScene(Game, EmigrantParty));
                }
            }
        }

        public override void Update(ControlState state)
        {
            // The move is applied before base.Update, so the rest of the scene sees the new
            // position on the same tick.
            PlayerCharacter.MoveBy(new Vector2(1, 0) + verticalVelocity);
            // Without gravity, a space flight rises in a straight line: one unit right and 1.6 up
            // on every update.
            if (!space)
                verticalVelocity += new Vector2(0, (float)0.02);
            base.Update(state);
        }
    }
}
