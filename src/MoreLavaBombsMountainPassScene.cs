/*
 * A timed survival stage on a volcano pass. The wagon starts two thirds of the way across while
 * the scene scrolls left. A lava flow is added as an enemy, with lava bomb and powerup components.
 * The stage is won only by outlasting the timer. Enemies are never required to be defeated. A game
 * over goes to the game over screen.
 */
using System;

using Microsoft.Xna.Framework;

namespace WagonAdventure
{
    /// <summary>
    /// Survival scene on Mountain Pass against lava flow and lava bombs
    /// </summary>
    public class MoreLavaBombsMountainPassScene : WagonScene
    {
        // Constants - Gameplay

        public const int LENGTH = 15; // seconds

        public const double BOMB_P = 0.25;

        public const double DISTANCE_THRESHOLD = 45.0; // pixels


        // Constants - Strings

        public const string GAME_OVER_MESSAGE = "The party's journey ended there explosions and lava.";

        public const string TRANSITION_MESSAGE = "Thankfully a herd of llamas shielded them from the some of the destruction.";


        // Fields

        private int countDown;


        // Methods

        public MoreLavaBombsMountainPassScene(Game game, EmigrantParty emigrantParty)
            : base(game, emigrantParty)
        {
            Backdrop = new VolcanoBackdrop(this);

            // A third of Min plus two thirds of Max: with an X range of 0 to 600, the wagon centre
            // lands at 400.
            PlayerCharacter.MoveCenterTo(new Vector2(PlayArea.Min.X * 1.0f / 3.0f + PlayArea.Max.X * 2.0f / 3.0f,
                                                     PlayArea.Min.Y * 1.0f / 2.0f + PlayArea.Max.Y * 1.0f / 2.0f));

            ScrollingVelocity = new Vector2(-2.0f,
                                            0.0f);

            // lava
            LavaFlow lavaFlow = new LavaFlow(this, PlayArea.Min);
            // The lava flow starts at the play area's top-left corner and counts as an enemy
            // character.
            EnemyCharacters.Add(lavaFlow);

            // lava bombs
            Components.Add(new LavaBombs(this,
                                         MoreLavaBombsMountainPassScene.BOMB_P,
                                         MoreLavaBombsMountainPassScene.DISTANCE_THRESHOLD));

            // power ups
            Components.Add(new Powerups(this,
                                        3));

            // Counted in CheckForWin calls: 15 seconds is 900 calls at 60 ticks per second.
            countDown = LENGTH * Game.TICKS_PER_SECOND;
        }

        public override void GameOver()
        {
            SwitchTo = new MessageScreen(Game,
                                         MoreLavaBombsMountainPassScene.GAME_OVER_MESSAGE,
                                         new GameOverScreen(Game));
        }

        public override void CheckForWin()
        {
            // Clamped at zero, so once the timer ends it stays at zero.
            countDown = Math.Max(countDown - 1, 0);
            if (countDown == 0)
            {
                String message = EmigrantParty.FormatMessage(TRANSITION_MESSAGE);

                SwitchTo = new MessageScreen(Game,
                                             message,
                                             new LlamasLavaBombsMountainPassScene(Game, EmigrantParty));
            }
        }
    }
}
