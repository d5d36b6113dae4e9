using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;

namespace WagonAdventure
{
    public class IntroRiverSwimmingScene : ActionScene
    {
        public const string GAME_OVER_MESSAGE = "The party's journey ended there along the side of the river.";
        public const string TRANSITION_MESSAGE = "* had the brilliant idea to swim underwater through the river.  Alternatively they could go around it through a desert path.";
        public const string TRANSITION_MESSAGE_A = "They made the (probably wise) decision to take the desert path around the river.";
        public const string TRANSITION_MESSAGE_B = "They took a deep breath and then jumped in.";
        public const string BUY_MESSAGE_XBOX = "That's the end of the trial.  Buy the full game now to finish the adventure!";
        public const string BUY_MESSAGE_PC = "That's the end of the demo.  Buy the full game now to finish the adventure!\n Press buy to quit the game and open the purchasing website.";
        public const string SONG = "DesertTheme";

        public const int TIME = 3;

        private int counter;

        public IntroRiverSwimmingScene(Game game, EmigrantParty emigrantParty)
            : base(game, emigrantParty)
        {
            PlayerCharacter = new PeacefulWagon(this, Vector2.Zero);
            Backdrop = new RiverCrossingBackdrop(this);
            PlayerCharacter.MoveCenterTo(PlayArea.Center);

            counter = TIME * Game.TICKS_PER_SECOND;

            Song = SONG;
        }

        public override void GameOver()
        {
            SwitchTo = new MessageScreen(Game, GAME_OVER_MESSAGE, new GameOverScreen(Game));
        }

        public override void CheckForWin()
        {
            counter = Math.Max(counter - 1, 0);

            if (counter == 0)
            {
#if XBOX360
                const bool IS_DEMO = true;
#else
                const bool IS_DEMO = false;
#endif

                if (IS_DEMO)
                {
                    SwitchTo = new PCAdScreen(Game, BUY_MESSAGE_PC, new MainMenuScreen(Game));
                }
                else
                {
                    var traveler = EmigrantParty.RandomAliveMember();
                    var message = EmigrantParty.FormatMessage(TRANSITION_MESSAGE);
                    message = traveler.FormatMessage(message);

                    var desertMessage = EmigrantParty.FormatMessage(TRANSITION_MESSAGE_A);

                    Func<Scene> desertScene =
                        () =>
                        {
                            return new MessageScreen(Game, desertMessage,
                                new DesertTransitionScene(Game, EmigrantParty));
                        };

                    var swimmingMessage = EmigrantParty.FormatMessage(TRANSITION_MESSAGE_B);

                    Func<Scene> storyScene =
                        () =>
                        {
                            return new MessageScreen(Game, swimmingMessage, new IntroUnderwaterScene(Game, EmigrantParty));
                        };

                    var onDone = new List<Func<Scene>>();
                        onDone.Add(desertScene);
                        onDone.Add(storyScene);

                        var options = new List<string>();
                        options.Add("Go Around");
                        options.Add("Swim");

                    var decisionScreen = new DecisionScreen(Game, this, options, onDone);

                    SwitchTo = new MessageScreen(Game, message, decisionScreen);
                }


            }

        }
    }
}
