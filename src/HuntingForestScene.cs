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
    /// <summary>
    /// This represents the game screen for when the group is in the forest hunting food on their way from Serentiy
    /// to Riverwood.
    /// </summary>
    public class HuntingForestScene : WagonScene
    {
        //critter sprite default probability of cast
        public const double CRITTER_P = 0.05;
        //timer for the hunting forest scene
        public const int TIME = 15;
        //possible messages that are returned when users hunt in the forest
        public const string TRANSITION_MESSAGE_A = "A posse of bandits interrupted the hunt.";
        public const string TRANSITION_MESSAGE_B = "They saw a unicorn in the clearing.";
        public const string TRANSITION_MESSAGE_C = "There were a lot of squirrels.";
        //user's probably of seeing a unicorn, squirrel, defualt probability
        public const double UNICORN_P = 0.15;
        public const double SQUIRRELS_P = 0.12;
        //indicates the message when the user dies
        public const string GAME_OVER_MESSAGE = "The party's journey ended there so shortly after it began.";

        /// <summary>
        /// This keeps track of the time left in the forest hunting scene.
        /// </summary>
        private int counter;
        
        /// <summary>
        /// The constructor to indicate all the game objects in the hunting forest scene along with a certain time
        /// limit.
        /// </summary>
        /// <param name="game">Reference to the game object being used.</param>
        /// <param name="emigrantParty">Reference to the current emigrant party.</param>
        public HuntingForestScene(Game game, EmigrantParty emigrantParty) : base(game, emigrantParty)
        {
            // The backdrop is set first and may change PlayArea, so the player is placed after it,
            // as in the other scenes.
            Backdrop = new ForestBackdrop(this);
            // Puts the player a third of the way across the play area and at half its height.
            PlayerCharacter.MoveCenterTo(new Vector2(PlayArea.Min.X * 2 / 3 + PlayArea.Max.X * 1 / 3, PlayArea.Min.Y * 1 / 2 + PlayArea.Max.Y * 1 / 2));
            Components.Add(new HuntingCritters(this, CRITTER_P));
            Components.Add(new Powerups(this, 3));

            ScrollingVelocity = new Vector2(-1, 0);


            // Counts frames; at 60 updates per second this is 15 seconds.
            counter = Game.TICKS_PER_SECOND * TIME;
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
                // Rolls for the unicorn first, then rolls again for squirrels, so the squirrel
                // chance is (1 - unicorn) times its own. With a multiplier of 1 that is 0.15, then
                // 0.85 * 0.12 = 0.102, and bandits otherwise.
                if (Game.Random.NextDouble() < UNICORN_P * EmigrantParty.WagonType.RareEventMultiplier)
                {
                    string message = EmigrantParty.FormatMessage(HuntingForestScene.TRANSITION_MESSAGE_B);
                    SwitchTo = new MessageScreen(Game, message, new UnicornSitingForestScene(Game, EmigrantParty));
                }
                else if (Game.Random.NextDouble() < SQUIRRELS_P * EmigrantParty.WagonType.RareEventMultiplier)
                {
                    string message = EmigrantParty.FormatMessage(HuntingForestScene.TRANSITION_MESSAGE_C);
                    SwitchTo = new MessageScreen(Game, message, new SquirrelHuntingForestScene(Game, EmigrantParty));
                }
                else
                {
                    string message = EmigrantParty.FormatMessage(HuntingForestScene.TRANSITION_MESSAGE_A);
                    SwitchTo = new MessageScreen(Game, message, new BanditAttackForestScene(Game, EmigrantParty));
                }
            }
        }
    }
}
