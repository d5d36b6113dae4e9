/*
 * Runs a forest wagon stage that ends once a fixed number of waves of pistol bandits on horseback
 * has been beaten. The constructor places the player, adds powerups and the bandit spawner.
 * CheckForWin then picks the next stage at random: a rarer aiming-bandit stage or a bandit-wagon
 * stage, each introduced by a message screen. Losing leads to a game-over message.
 */
using System.Linq;
using Microsoft.Xna.Framework;

namespace WagonAdventure
{
    public class BanditAttackForestScene : WagonScene
    {
        public const string TRANSITION_MESSAGE = "A machine gun armed bandit wagon arrived.";
        public const string AIMING_TRANSITION_MESSAGE = "Some of the bandits could actually aim.";
        public const string GAME_OVER_MESSAGE = "The party's journey ended there.  The bandits picked through their supplies and left the bodies to rot.";

        public const double AIMING_P = 0.1;
        public const int NUM_WAVES = 6;

        /// <summary>
        /// Kept so CheckForWin can read how many waves are still to come.
        /// </summary>
        private PistolBanditsOnHorses bandits;

        public BanditAttackForestScene(Game game, EmigrantParty emigrantParty) :
            base(game, emigrantParty)
        {
            Backdrop = new ForestBackdrop(this);

            // Places the player a third of the way across the play area from the left, at mid
            // height.
            PlayerCharacter.MoveCenterTo(new Vector2(
                PlayArea.Min.X * 2.0f / 3.0f + PlayArea.Max.X * 1.0f / 3.0f,
                PlayArea.Min.Y * 1.0f / 2.0f + PlayArea.Max.Y * 1.0f / 2.0f));

            Components.Add(new Powerups(this, 3));
            ScrollingVelocity = new Vector2(-1.5f, 0.0f);

            bandits = new PistolBanditsOnHorses(this, NUM_WAVES, false);
            Components.Add(bandits);
        }

        public override void GameOver()
        {
            SwitchTo = 
                new MessageScreen(Game, GAME_OVER_MESSAGE, new GameOverScreen(Game));
        }

        public override void CheckForWin()
        {
            // Win needs both conditions: no pistol bandit on horseback is alive, and the spawner
            // has no waves left. Other enemy types are ignored.
            if (
                (from c in EnemyCharacters
                where c is PistolBanditOnHorse
                select c).Count() == 0 && bandits.WavesLeft == 0)
            {
                // The chance scales with the wagon type. For example, a multiplier of 2 makes the
                // aiming stage 0.2 likely.
                if (Game.Random.NextDouble() < AIMING_P * EmigrantParty.WagonType.RareEventMultiplier)
                {
                    string message = EmigrantParty.FormatMessage(AIMING_TRANSITION_MESSAGE);

                    SwitchTo =
                        new MessageScreen(Game, message, new AimingBanditAttackForestScene(Game, EmigrantParty));                    
                }
                else
                {
                    string message = EmigrantParty.FormatMessage(TRANSITION_MESSAGE);

                    SwitchTo =
                        new MessageScreen(Game, message, new BanditWagonAttackForestScene(Game, EmigrantParty));
                }
            }
        }
    }
}
