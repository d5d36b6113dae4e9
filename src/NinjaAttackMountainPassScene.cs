/*
 * Runs an on-foot night stage in which one party member fights ninjas produced by a Ninjas
 * spawner. It is won once the spawner's EnemiesLeft is zero and no enemy characters remain. A win
 * leads to the ninja-star stage with the same member. A loss ends the game if the whole party is
 * dead. Otherwise the party continues to the mountain-pass transition without this member.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using System.Xml.Serialization;

namespace WagonAdventure
{
    public class NinjaAttackMountainPassScene : OnFootScene
    {
        public const string TRANSITION_MESSAGE = "Some of the ninjas had ninja stars.";

        public const string GAME_OVER_MESSAGE = "Their journey ended there.  The ninjas reclaimed their sword.";

        public const string MEMBER_LOST_MESSAGE = "When * did not return to the wagon they left without him.";

        /// <summary>
        /// Spawn value and total count handed to the Ninjas spawner.
        /// </summary>
        public const double NINJA_P = 0.025;
        public const int NUM_NINJAS = 25;

        private Ninjas ninjas;
        
        public NinjaAttackMountainPassScene(Game game, EmigrantParty emigrantParty, PartyMember member)
            :base(game, emigrantParty, member)
        {
            Backdrop = new NightMountainPassBackdrop(this);
            PlayerCharacter.MoveCenterTo(PlayArea.Center);
            
            ninjas = new Ninjas(this, NINJA_P, NUM_NINJAS);
            Components.Add(ninjas);
        }

        public override void GameOver()
        {
            string message;
            if (EmigrantParty.AllDead)
            {
                message = PartyMember.FormatMessage(GAME_OVER_MESSAGE);
                SwitchTo = new MessageScreen(Game, message, new GameOverScreen(Game));
            }
            else
            {
                // Unlike the drunk bandit stage, no day is added when the member is lost here.
                message = EmigrantParty.FormatMessage(MEMBER_LOST_MESSAGE);
                message = PartyMember.FormatMessage(message);
                // Resets the party's weapon to its wagon type's weapon before the party continues.
                EmigrantParty.Weapon = EmigrantParty.WagonType.Weapon;
                SwitchTo = new MessageScreen(Game, message, new OnFootMountainPassTransitionScene(Game, EmigrantParty));
            }
        }

        public override void CheckForWin()
        {
            // Both checks are needed. An empty EnemyCharacters list alone could happen while the
            // spawner still has ninjas left to report.
            if (EnemyCharacters.Count == 0 && ninjas.EnemiesLeft == 0)
            {
                string message = EmigrantParty.FormatMessage(TRANSITION_MESSAGE);
                message = PartyMember.FormatMessage(message);
                // The same party member is carried into the next on-foot stage.
                SwitchTo = new MessageScreen(Game, message, new NinjaStarNinjaMountainPassScene(Game, EmigrantParty, PartyMember));
            }
        }
    }
}
