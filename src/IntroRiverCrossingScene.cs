/*
 * A timed opening scene with a peaceful wagon centred by a river. Once the countdown ends, a
 * message names a random living member. A decision screen then offers Ford or Jump. Each choice is
 * a generator, so its message screen and next scene are built only when that choice is taken. A
 * game over goes to the game over screen.
 */
using System;
using System.Collections.Generic;

using Microsoft.Xna.Framework;

namespace WagonAdventure
{
    /// <summary>
    /// Intro river crossing
    /// </summary>
    public class IntroRiverCrossingScene : ActionScene
    {
        // Constants - Strings

        public const string GAME_OVER_MESSAGE = "The party's journey ended there along the side of the river.";

        public const string TRANSITION_MESSAGE = "* had the brilliant idea to try to jump over the river.  Alternatively they could ford it.";

        public const string TRANSITION_MESSAGE_A = "They made the (probably wise) decision to ford the river.";
        
        public const string TRANSITION_MESSAGE_B = "They got a running start and leapt from the top of a ledge.";

        public const int TIME = 3; // seconds

        // Fields

        private int counter;

        // Methods

        public IntroRiverCrossingScene(Game game, EmigrantParty emigrantParty)
            : base(game, emigrantParty)
        {
            // Replaces the player character before it is positioned, so the PeacefulWagon is the
            // one that gets centred.
            PlayerCharacter = new PeacefulWagon(this, Vector2.Zero);
            Backdrop = new RiverCrossingBackdrop(this);
            PlayerCharacter.MoveCenterTo(PlayArea.Center);
            // Counted in CheckForWin calls. At 60 ticks per second, TIME 3 gives 180.
            counter = TIME * Game.TICKS_PER_SECOND;
        }

        public override void GameOver()
        {
            SwitchTo = new MessageScreen(Game,
                                         GAME_OVER_MESSAGE,
                                         new GameOverScreen(Game));
        }

        public override void CheckForWin()
        {
            // Clamped at zero, so after it fires the counter stays at zero instead of going
            // negative.
            counter = Math.Max(counter - 1, 0);
            if (counter == 0)
            {
                // decide who wasted their time
                PartyMember member = EmigrantParty.RandomAliveMember();

                string message = EmigrantParty.FormatMessage(IntroRiverCrossingScene.TRANSITION_MESSAGE);
                // The text is formatted first by the party and then by the chosen member.
                message = member.FormatMessage(message);

                string fordingMessage = EmigrantParty.FormatMessage(IntroRiverCrossingScene.TRANSITION_MESSAGE_A);
                // Lambdas delay building the scene. fordingMessage is formatted now and captured
                // for later.
                Func<Scene> fordingScene = () =>
                    {
                        return new MessageScreen(Game,
                                                fordingMessage,
                                                new IntroFordingScene(Game, EmigrantParty));
                    };

                string jumpingMessage = EmigrantParty.FormatMessage(IntroRiverCrossingScene.TRANSITION_MESSAGE_B);
                Func<Scene> jumpingScene = () =>
                    {
                        return new MessageScreen(Game,
                                                jumpingMessage,
                                                new FlyingOverRiverScene(Game, EmigrantParty));
                    };

                // The generator list and the option list are matched by index: 0 is Ford with
                // fording, 1 is Jump with jumping. Reordering one without the other mismatches the
                // choices.
                List<Func<Scene>> sceneGenerators = new List<Func<Scene>>();
                sceneGenerators.Add(fordingScene);
                sceneGenerators.Add(jumpingScene);

                List<string> options = new List<string>();
                options.Add("Ford");
                options.Add("Jump");

                DecisionScreen decisionScreen = new DecisionScreen(Game,
                                                                   this,
                                                                   options,
                                                                   sceneGenerators);

                // The member message is shown first, and the decision screen follows it.
                SwitchTo = new MessageScreen(Game,
                                             message,
                                             decisionScreen);
            }
        }
    }
}
