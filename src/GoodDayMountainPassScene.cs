/*
 * Supplies the mountain-pass version of the camp day: a night pass backdrop and the choice of what
 * follows it. SwitchScenes rolls for a rare sword find, which adds days and leads through a
 * message to SwordPickupMountainPassScene. Otherwise the party goes straight to
 * DiseaseMountainPassScene with no message.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure
{
    public class GoodDayMountainPassScene : GoodDayScene
    {
        public const double SWORD_P = 0.15;
        public const string SWORD_TRANSITION_MESSAGE = "* noticed a sword on the side of the trail.  He couldn't resist picking it up.";

        public GoodDayMountainPassScene(Game game, EmigrantParty emigrantParty)
            : base(game, emigrantParty)
        {
        }
        /// <summary>
        /// The base constructor calls this, so it runs before this class's own constructor body.
        /// </summary>
        public override Backdrop CreateBackdrop()
        {
            return new NightMountainPassBackdrop(this);
        }

        public override void SwitchScenes()
        {
            // The chance scales with the wagon type: a multiplier of 2 gives 0.15 * 2 = 0.30.
            if (Game.Random.NextDouble() < SWORD_P * EmigrantParty.WagonType.RareEventMultiplier)
            {
                // MAX_DAYS is inherited from GoodDayScene, so 1 to 10 days are added.
                EmigrantParty.Day += Game.Random.Next(MAX_DAYS) + 1;
                PartyMember member = EmigrantParty.RandomAliveMember();

                string message = "Day " + EmigrantParty.Day + "\n ";
                message += EmigrantParty.FormatMessage(SWORD_TRANSITION_MESSAGE);
                message = member.FormatMessage(message);

                SwitchTo = new MessageScreen(Game, message, new SwordPickupMountainPassScene(Game, EmigrantParty, member));
            }
            else
            {
                SwitchTo = new DiseaseMountainPassScene(Game, EmigrantParty);
            }
        }
    }
}
