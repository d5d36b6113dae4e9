/*
 * An on-foot plains stage in a chain of scenes. The player must pick up a wagon wheel placed near
 * the top of the field while swarming coyotes attack. The chain is a list of factories that build
 * the next scene from a party member, and index is this scene's place in it. The scene advances to
 * the next factory once the timer is over, no enemies remain and no wheel is left among the
 * powerups. If a member is lost but others live, the chain restarts from its first factory with a
 * randomly chosen living member.
 */
using System;
using System.Collections.Generic;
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
    public class WagonWheelCoyotesPlainsScene: OnFootScene
    {
        public const String GAME_OVER_MESSAGE = "Their journey ended there.  The coyotes ate * and the wagon wheel.";
        public const String MEMBER_LOST_MESSAGE = "* did not return to the wagon, so @ went to fetch the wheels.";

        public const int TIME = 15;
        /// <summary>
        /// Spawn chance given to the swarming coyotes, lower than the 0.05 used in the coyote
        /// walking stage.
        /// </summary>
        public const double COYOTE_P = 0.01;

        /// <summary>
        /// The shared scene chain. Each entry builds a scene for a given party member.
        /// </summary>
        private List<Func<PartyMember, Scene>> sequence;
        /// <summary>
        /// This scene's position in the chain. index + 1 must be a valid position when the stage is
        /// won, or the lookup throws an ArgumentOutOfRangeException.
        /// </summary>
        private int index;

        private int counter;

        public WagonWheelCoyotesPlainsScene(Game game, EmigrantParty emigrantParty, PartyMember partyMember, List<Func<PartyMember, Scene>> sequence, int index): base(game, emigrantParty, partyMember)
        {
            this.sequence = sequence;
            this.index = index;

            Backdrop = new PlainsBackdrop(this);

            // The player starts at the horizontal centre, three quarters of the way down. The
            // wheel starts a quarter of the way down, so the player has to cross the field.
            PlayerCharacter.MoveCenterTo(new Vector2(PlayArea.Center.X, PlayArea.Min.Y * 1/4.0f + PlayArea.Max.Y * 3/4.0f));

            WagonWheel wheel = new WagonWheel(this, Vector2.Zero);
            wheel.MoveCenterTo(new Vector2(PlayArea.Center.X, PlayArea.Min.Y * 3/4.0f + PlayArea.Max.Y * 1/4.0f));
            // The wheel goes into the scene's powerup list. CheckForWin treats its absence from
            // that list as the wheel having been collected.
            Powerups.Add(wheel);

            Components.Add(new SwarmingCoyotes(this, COYOTE_P));

            Components.Add(new Powerups(this, 1));

            counter = TIME * Game.TICKS_PER_SECOND;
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
                // Unlike the other on-foot stages, losing a member here does not add any days.
                String message = EmigrantParty.FormatMessage(MEMBER_LOST_MESSAGE);
                message = PartyMember.FormatMessage(message);
                PartyMember nextMember = EmigrantParty.RandomAliveMember();
                message = message.Replace("@", nextMember.Name);

                EmigrantParty.Weapon = EmigrantParty.WagonType.Weapon;

                // The chain restarts from its first scene with the new member, not from this one,
                // so earlier steps are replayed.
                SwitchTo = new MessageScreen(Game, message, sequence[0](nextMember));
            }
        }

        public override void CheckForWin()
        {
            counter = Math.Max(counter - 1, 0);

            // All three conditions must hold at once: the timer has expired, no enemies are on
            // screen and no wheel is left.
            if (counter == 0 && EnemyCharacters.Count == 0)
            {
                // Counts only WagonWheel powerups, so other powerups left on the field do not
                // block progress.
                if (Powerups.Count((Powerup a) => a is WagonWheel) == 0)
                {
                    // The next scene is built with the same member who completed this one.
                    SwitchTo = sequence[index+1](PartyMember);

                }
            }
        }
    }
}
