/*
 * An on-foot night scene in which one party member stumbles through a mountain pass while bears
 * spawn around them. If the member dies and others remain, the party loses a day and the member's
 * side arm, and the journey continues with a falling scene. If the whole party is dead, the game
 * ends. Surviving until no bears are on screen and none remain to spawn leads to the bandit-camp
 * scene with the same member.
 */
using System;
using Microsoft.Xna.Framework;

namespace WagonAdventure
{
    public class DrunkBearAttackMountainPassScene : OnFootScene
    {
        public const string TRANSITION_MESSAGE = "* managed to stumble into camp.";
        public const string GAME_OVER_MESSAGE = "Their journey ended there.  The bears got drunk off of *'s blood.";
        public const string MEMBER_LOST_MESSAGE = "When * did not return to the wagon they left without him.  Stricken with grief, they accidentally drove off a cliff.";

        /// <summary>
        /// Passed to the Bears spawner along with NUM_BEARS, which is compared against the
        /// spawner's EnemiesLeft count in CheckForWin.
        /// </summary>
        public const double BEAR_P = 0.025;
        public const int NUM_BEARS = 5;

        private Bears bears;

        public DrunkBearAttackMountainPassScene(Game game, EmigrantParty emigrantParty, PartyMember member)
            : base(game, emigrantParty, member)
        {
            Backdrop = new NightMountainPassBackdrop(this);
            // Replaces the player character set up by the base scene with a drunken walker tied to
            // this member.
            PlayerCharacter = new DrunkenEmigrantOnFoot(this, Vector2.Zero, member);
            PlayerCharacter.MoveCenterTo(PlayArea.Center);
            Components.Add(new Powerups(this, 1));
            bears = new Bears(this, BEAR_P, NUM_BEARS);
            Components.Add(bears);
        }

        public override void GameOver()
        {
            if (EmigrantParty.AllDead) // I.e. single member party.
            {
                var message = PartyMember.FormatMessage(GAME_OVER_MESSAGE);
                SwitchTo = new MessageScreen(Game, message, new GameOverScreen(Game));
            }
            else
            {
                EmigrantParty.Day += 1;  // Lose a day.
                // The day number is read after the increment, so the screen shows the new day.
                String message = "Day " + EmigrantParty.Day + "\n ";
                message += EmigrantParty.FormatMessage(MEMBER_LOST_MESSAGE);
                // Party-wide formatting is applied first, then the member's own. The member
                // formatting also passes over the "Day" prefix.
                message = PartyMember.FormatMessage(message);
                EmigrantParty.Weapon = EmigrantParty.WagonType.Weapon;  // Goodbye side arm!
                SwitchTo = new MessageScreen(Game, message, new IntroFallingScene(Game, EmigrantParty));
            }
        }

        public override void CheckForWin()
        {
            // Both checks are needed. The on-screen enemy list can be empty between spawns while
            // the spawner still has bears left.
            if (EnemyCharacters.Count == 0 && bears.EnemiesLeft == 0)
            {
                var message = EmigrantParty.FormatMessage(TRANSITION_MESSAGE);
                message = PartyMember.FormatMessage(message);
                SwitchTo = new MessageScreen(Game, message, new DrunkBanditCampMountainPassScene(Game, EmigrantParty, PartyMember));
            }
        }
    }
}
