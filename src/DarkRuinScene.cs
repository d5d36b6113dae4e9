/*
 * Decides where a dark ruin scene leads for one party member, through the GameOver and Transition
 * overrides. Each path sets SwitchTo to a MessageScreen that shows a formatted message and then
 * opens the next screen. GameOver ends the game when the whole party is dead. Otherwise the member
 * is left behind, the party's weapon is reset, and play moves on to an on-foot desert transition.
 * Transition picks one of three ruin interiors at random and passes the same member on to it.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure
{
    public class DarkRuinScene : DarkScene
    {
        public const string TRANSITION_MESSAGE_A = "Upon lighting a torch he found it filled with giant venom-spitting cobras.";
        public const string TRANSITION_MESSAGE_B = "Upon lighting a torch he found it was filled with guns and ammunition.";
        public const string TRANSITION_MESSAGE_C = "Upon lighting a torch he found it was filled with undead mummies.";

        public const string GAME_OVER_MESSAGE = "Their journey ended there, in the darkness.";
        /// <summary>
        /// Passed through EmigrantParty.FormatMessage and then PartyMember.FormatMessage before it
        /// is shown.
        /// </summary>
        public const string MEMBER_LOST_MESSAGE = "When * did not return to the wagon they decided to carry on without him.";

        public DarkRuinScene(Game game, EmigrantParty emigrantParty, PartyMember partyMember)
            : base(game, emigrantParty, partyMember)
        {
        }

        public override void GameOver()
        {
            
            // The party's AllDead state alone decides between ending the game and carrying on
            // without this member.
            if (EmigrantParty.AllDead)
            {
                string message = PartyMember.FormatMessage(GAME_OVER_MESSAGE);
                SwitchTo = new MessageScreen(Game, message, new GameOverScreen(Game));
            }
            else
            {
                string message = EmigrantParty.FormatMessage(MEMBER_LOST_MESSAGE);
                message = PartyMember.FormatMessage(message);
                // The party carries on with its wagon type's weapon, replacing whatever weapon it
                // held before.
                EmigrantParty.Weapon = EmigrantParty.WagonType.Weapon;
                SwitchTo = new MessageScreen(Game, message, new PostOnFootDesertTransitionScene(Game, EmigrantParty));            
            }
        }

        public override void Transition()
        {

            // Next(3) yields 0, 1 or 2 with equal odds, so each interior has a one-in-three
            // chance. n == 1 uses message C (mummies), and the else branch uses message B (guns).
            int n = Game.Random.Next(3);
            if (n == 0)
            {
                string message = EmigrantParty.FormatMessage(TRANSITION_MESSAGE_A);
                // The party formats the message first and the member second, the same order
                // GameOver uses.
                message = PartyMember.FormatMessage(message);
                SwitchTo = new MessageScreen(Game, message, new GiantCobraRuinInteriorScene(Game, EmigrantParty, PartyMember));
            }
            else if (n == 1)
            {
                string message = EmigrantParty.FormatMessage(TRANSITION_MESSAGE_C);
                message = PartyMember.FormatMessage(message);
                SwitchTo = new MessageScreen(Game, message, new MummyRuinInteriorScene(Game, EmigrantParty, PartyMember));
            }
            else
            {
                string message = EmigrantParty.FormatMessage(TRANSITION_MESSAGE_B);
                message = PartyMember.FormatMessage(message);
                SwitchTo = new MessageScreen(Game, message, new GunsRuinInteriorScene(Game, EmigrantParty, PartyMember));
            }
        }
    }
}
