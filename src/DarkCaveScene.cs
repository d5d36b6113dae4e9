/*
 * A dark scene that can end in two ways. GameOver either ends the game when the whole party is
 * dead, or leaves this member behind and sends the rest on to a forest scene. Transition picks one
 * of three cave scenes at random, and a message screen announces whichever comes next. Every
 * message is formatted by the party first and then by the member, so each can fill in its own
 * details.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure
{
    /*
     * A dark cave whose contents are revealed when a torch is lit
     */
    public class DarkCaveScene : DarkScene
    {
        public const string TRANSITION_MESSAGE_A = "Upon lighting a torch he found it was filled with giant spiders.";
        public const string TRANSITION_MESSAGE_B = "Upon lighting a torch he found it was filled with guns and ammunition.";
        public const string TRANSITION_MESSAGE_C = "Upon lighting a torch he found it was filled with giant bats.";
        public const string GAME_OVER_MESSAGE = "Their journey ended there, in the darkness.";
        public const string MEMBER_LOST_MESSAGE = "When * did not return to the wagon they decided to carry on without him.";

        public DarkCaveScene(Game game, EmigrantParty emigrantParty, PartyMember partyMember)
            : base(game, emigrantParty, partyMember)
        {
        }

        public override void GameOver()
        {
            string message;
            // The member-specific game-over text is used only when everyone is dead; otherwise the
            // member is lost and the party carries on.
            if (EmigrantParty.AllDead)
            {
                message = PartyMember.FormatMessage(GAME_OVER_MESSAGE);
                SwitchTo = new MessageScreen(Game, message, new GameOverScreen(Game));
            }
            else
            {
                string startMessage = EmigrantParty.FormatMessage(MEMBER_LOST_MESSAGE);
                startMessage = PartyMember.FormatMessage(startMessage);

                // The party leaves with the weapon that comes with its wagon type, which replaces
                // the weapon it held in here.
                this.EmigrantParty.Weapon = this.EmigrantParty.WagonType.Weapon;

                SwitchTo = new MessageScreen(Game, startMessage, new GoodDayForestScene(Game, EmigrantParty));
            }
        }

        public override void Transition()
        {
            // Next(3) returns 0, 1 or 2 with equal odds, so each cave has about a one-in-three
            // chance; 2 falls through to the else branch, the giant bats.
            int x = Game.Random.Next(3);
            string message1;
            string message2;
            string message3;
            if (x == 0)
            {
                message1 = this.EmigrantParty.FormatMessage(TRANSITION_MESSAGE_A);
                message1 = this.PartyMember.FormatMessage(message1);
                // The same party and member carry on into the chosen cave once the message screen
                // has been shown.
                SwitchTo = new MessageScreen(Game, message1, new GiantSpiderCaveScene(Game, EmigrantParty, PartyMember));
            }
            else if (x == 1)
            {
                message2 = this.EmigrantParty.FormatMessage(TRANSITION_MESSAGE_B);
                message2 = this.PartyMember.FormatMessage(message2);
                SwitchTo = new MessageScreen(Game, message2, new GunsCaveScene(Game, EmigrantParty, PartyMember));
            }
            else
            {
                message3 = this.EmigrantParty.FormatMessage(TRANSITION_MESSAGE_C);   
                message3 = this.PartyMember.FormatMessage(message3);
                SwitchTo = new MessageScreen(Game, message3, new GiantBatsCaveScene(Game, EmigrantParty, PartyMember));
            }
        }
    }
}
