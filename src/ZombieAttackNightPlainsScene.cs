/*
 * Runs an on-foot night fight against zombies released by a Zombies component that holds ZOMBIES
 * of them, plus powerups. The scene is won when that supply is spent and no enemies remain. A coin
 * flip then picks a zombie buffalo or zombie turkey attack with the same member. GameOver ends the
 * game if everyone is dead, and otherwise drops this member and returns to the good-day plains
 * scene.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.GamerServices;

namespace WagonAdventure
{
    public class ZombieAttackNightPlainsScene : OnFootScene
    {
        public const string TRANSITION_MESSAGE = "It seemed this disease had also spread to animals.";
        public const string GAME_OVER_MESSAGE = "Their journey ended there.  As a zombie * traveled all the way to the coast.  So began the Great West Coast Infection of 1856.";
        public const string MEMBER_LOST_MESSAGE = "When * did not return to the wagon they decided to carry on without him.";

        public const int ZOMBIES = 40;
        public const double ZOMBIE_P = 0.05;

        /// <summary>
        /// Kept after being added to Components so that CheckForWin can read how many zombies it
        /// still has to release.
        /// </summary>
        private Zombies zombies;

        public ZombieAttackNightPlainsScene(Game game, EmigrantParty emigrantParty, PartyMember partyMember) : base(game, emigrantParty, partyMember)
        {
            Backdrop = new NightPlainsBackdrop(this);
            // NightPlainsBackdrop sets PlayArea, so it is assigned before the player is centered.
            PlayerCharacter.MoveCenterTo(PlayArea.Center);

            Components.Add(new Powerups(this, 3));

            // The component does the spawning from ZOMBIE_P and ZOMBIES, and the scene itself adds
            // no enemies.
            zombies = new Zombies(this, ZOMBIE_P, ZOMBIES);
            Components.Add(zombies);
        }

        public override void GameOver()
        {
            if (EmigrantParty.AllDead)
            {
                string deathMessage = PartyMember.FormatMessage(GAME_OVER_MESSAGE);
                SwitchTo = new MessageScreen(Game, deathMessage, new GameOverScreen(Game));
            }
            else
            {
                string message = EmigrantParty.FormatMessage(MEMBER_LOST_MESSAGE);
                message = PartyMember.FormatMessage(message);

                EmigrantParty.Weapon = EmigrantParty.WagonType.Weapon;

                SwitchTo = new MessageScreen(Game, message,
                    new GoodDayPlainsScene(Game, EmigrantParty));
            }
        }

        public override void CheckForWin()
        {
            // Both checks are needed, since the list can be empty between spawns while the
            // component still has zombies left.
            if (EnemyCharacters.Count == 0 && zombies.EnemiesLeft == 0)
            {
                string message = EmigrantParty.FormatMessage(TRANSITION_MESSAGE);
                message = PartyMember.FormatMessage(message);
                // The message is formatted once and shown before whichever follow-up scene is
                // chosen, each about half the time.
                if (Game.Random.Next(2) == 1)
                {
                    SwitchTo = new MessageScreen(Game, message,
                        new ZombieBuffaloAttackNightPlainsScene(Game, EmigrantParty, PartyMember));
                }
                else
                {
                    SwitchTo = new MessageScreen(Game, message,
                        new ZombieTurkeyAttackNightPlainsScene(Game, EmigrantParty, PartyMember));
                }
            }
        }
    }
}
