/*
 * A ten-second wagon scene on the volcano in which a lava flow, random llamas, lava bombs and
 * three powerups share the field. Surviving the countdown sends the party to the falling scene,
 * and a loss ends the game.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;

namespace WagonAdventure
{
    public class LlamasLavaBombsMountainPassScene : WagonScene
    {
        public const int LENGTH = 10;
        public const double LLAMAS_P = 0.25;
        public const double BOMB_P = 0.25;

        public const double DISTANCE_THRESHOLD = 45;

        public const string GAME_OVER_MESSAGE = "The party's journey ended there in lava and burning llamas.";
        public const string TRANSITION_MESSAGE = "They were so distracted by the carnage they accidentally drove off a cliff.";

        private int countDown;

        public LlamasLavaBombsMountainPassScene(Game game, EmigrantParty emigrantParty)
            : base(game, emigrantParty)
        {
            Backdrop = new VolcanoBackdrop(this);
            // This wagon starts two thirds of the way across rather than one third, at mid height.
            PlayerCharacter.MoveCenterTo(new Vector2(PlayArea.Min.X * 1.0f / 3 + PlayArea.Max.X * 2.0f / 3, PlayArea.Min.Y * 1.0f / 2 + PlayArea.Max.Y * 1.0f / 2));
            ScrollingVelocity = new Vector2(-2, 0);

            // The lava flow starts at the play area's top-left corner and is added to the enemy
            // list, so it counts as an enemy.
            var lava = new LavaFlow(this, PlayArea.Min);
            EnemyCharacters.Add(lava);
            
            Components.Add(new Llamas(this, LLAMAS_P));
            // The bomb spawner receives DISTANCE_THRESHOLD of 45 along with its 0.25 chance.
            Components.Add(new LavaBombs(this, BOMB_P, DISTANCE_THRESHOLD));
            Components.Add(new Powerups(this, 3));

            // 600 frames, which is 10 seconds.
            countDown = LENGTH * Game.TICKS_PER_SECOND;
        }

        public override void GameOver()
        {
            SwitchTo = new MessageScreen(Game, GAME_OVER_MESSAGE, new GameOverScreen(Game));
        }

        public override void CheckForWin()
        {
            countDown = Math.Max(countDown - 1, 0);

            if (countDown == 0)
            {
                var message = EmigrantParty.FormatMessage(TRANSITION_MESSAGE);
                SwitchTo = new MessageScreen(Game, message, new IntroFallingScene(Game, EmigrantParty));
            }
        }
    }
}
