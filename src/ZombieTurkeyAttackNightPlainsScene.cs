/*
 * A night plains survival stage with the player at the centre, powerups, and two spawners: zombies
 * and zombie turkeys. Both spawners are kept in fields so CheckForWin can read how many enemies
 * each has left. The stage is won when no enemies are on screen and both spawners have run out.
 * The win goes through the survival unlock screen and a message before the good-day plains scene.
 * A lost member who is not the last sends the party to the same good-day scene without them, and
 * the game ends when everyone is dead.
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
    public class ZombieTurkeyAttackNightPlainsScene: OnFootScene
    {
        public const String TRANSITION_MESSAGE = "* couldn't believe what had happened or that he had survived.";
        public const String GAME_OVER_MESSAGE = "Their journey ended there.  The zombie turkeys pecked away at their remains.";
        public const String MEMBER_LOST_MESSAGE = "When * did not return to the wagon they decided to carry on without him.";

        /// <summary>
        /// Spawn chance and total for the zombies. The turkeys below use a lower chance and a
        /// smaller total.
        /// </summary>
        public const double ZOMBIE_P = 0.04;
        public const int NUM_ZOMBIES = 32;

        public const double ZOMBIE_TURKEY_P = 0.01;
        public const int NUM_ZOMBIE_TURKEY = 8;

        private Zombies zombies;
        /// <summary>
        /// Typed as the base spawner, which is enough because CheckForWin only reads EnemiesLeft.
        /// </summary>
        private SwarmingEnemySpawner turkeys;
        
        public ZombieTurkeyAttackNightPlainsScene(Game game, EmigrantParty emigrantParty, PartyMember partyMember): base(game, emigrantParty, partyMember)
        {
            Backdrop = new NightPlainsBackdrop(this);

            PlayerCharacter.MoveCenterTo(PlayArea.Center);

            // add powerups

            Components.Add(new Powerups(this, 3));

            zombies = new Zombies(this, ZOMBIE_P, NUM_ZOMBIES);
            Components.Add(zombies);

            turkeys = new ZombieTurkeys(this, ZOMBIE_TURKEY_P, NUM_ZOMBIE_TURKEY);
            Components.Add(turkeys);

        }

        public override void GameOver()
        {
            if (EmigrantParty.AllDead)
            {
                String message = PartyMember.FormatMessage(GAME_OVER_MESSAGE);
                SwitchTo = new MessageScreen(Game, message, new GameOverScreen(Game));
            }
            else
            {
                String message = EmigrantParty.FormatMessage(MEMBER_LOST_MESSAGE);
                message = PartyMember.FormatMessage(message);

                EmigrantParty.Weapon = EmigrantParty.WagonType.Weapon;

                // No replacement member is chosen. The good-day scene takes only the party.
                SwitchTo = new MessageScreen(Game, message, new GoodDayPlainsScene(Game, EmigrantParty));
            }
        }

        public override void CheckForWin()
        {
            // Requires both spawners to be exhausted as well as an empty field. An empty screen
            // between spawns does not end the stage.
            if (EnemyCharacters.Count == 0 && zombies.EnemiesLeft == 0 && turkeys.EnemiesLeft == 0)
            {
                String message = EmigrantParty.FormatMessage(TRANSITION_MESSAGE);
                message = PartyMember.FormatMessage(message);
                // The mode name shown on the unlock screen is also its key in the unlocked list.
                // If that name is already unlocked, the screen passes straight on to the message.
                SwitchTo = new SurvivalUnlockScreen(Game, "Pain on the Plain",
                    new MessageScreen(Game, message, new GoodDayPlainsScene(Game, EmigrantParty)));
            }
        }
    }
}
