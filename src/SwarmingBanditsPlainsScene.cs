/*
 * Runs an on-foot plains fight in the rain against RifleBanditsOnHorses, which one party member
 * wins by lasting TIME seconds and clearing every enemy. On a win, CheckForWin draws one of three
 * follow-up bandit fights, each announced by its own message and given the same member. GameOver
 * ends the game when the whole party is dead. Otherwise it leaves this member behind, resets the
 * party's Weapon to the wagon type's weapon and moves on to GoodDayPlainsScene.
 */
using System;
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
    public class SwarmingBanditsPlainsScene : OnFootScene
    {
        public const string TRANSITION_MESSAGE_A = "Some of the bandits had" +
            " rocket launchers.";
        public const string TRANSITION_MESSAGE_B = "Some of the bandits had" +
            " laser blasters.";
        public const string TRANSITION_MESSAGE_C = "Some of the bandits had" +
            " automatic rifles.";
        public const string GAME_OVER_MESSAGE = "Their journey ended there." +
            "  The bandits trampled over *'s corpse.";
        public const string MEMBER_LOST_MESSAGE = "* did not return to the" +
            " wagon, so they left without him.";
        public const int TIME = 15;
        public const double RAIN_P = 1.0;
        public const double BANDIT_P = 0.1;

        private int counter;

        public SwarmingBanditsPlainsScene(Game game,
            EmigrantParty emigrantParty, PartyMember partyMember) :
            base(game, emigrantParty, partyMember)
        {
            Backdrop = new PlainsBackdrop(this, true);
            // Half of Min plus half of Max on each axis puts the player at the centre, e.g. Min
            // (0,0) and Max (320,240) give (160,120).
            PlayerCharacter.MoveCenterTo(new Vector2(
                PlayArea.Min.X * 1.0f / 2.0f + PlayArea.Max.X * 1.0f / 2.0f,
                PlayArea.Min.Y * 1.0f / 2.0f + PlayArea.Max.Y * 1.0f / 2.0f));
            // Zero scrolling keeps the backdrop still for the whole fight.
            ScrollingVelocity = new Vector2(0.0f, 0.0f);

            Components.Add(new RainStorm(this, RAIN_P));
            Components.Add(new RifleBanditsOnHorses(this, BANDIT_P));
            Components.Add(new Powerups(this, 3));
            // TIME seconds are converted to ticks, so with TIME 15 the counter starts at 15 *
            // TICKS_PER_SECOND.
            counter = TIME * Game.TICKS_PER_SECOND;
        }

        public override void GameOver()
        {
            if (EmigrantParty.AllDead)
            {
                // A fully dead party ends the game, and only this member's formatting is applied
                // to the game-over text.
                string message1 = PartyMember.FormatMessage(
                    GAME_OVER_MESSAGE);
                SwitchTo = new MessageScreen(Game, message1,
                    new GameOverScreen(Game));
            }
            else
            {
                string message2 = EmigrantParty.FormatMessage(
                    MEMBER_LOST_MESSAGE);
                message2 = PartyMember.FormatMessage(message2);
                // The party's Weapon is set back to the wagon type's weapon before the party
                // continues without this member.
                EmigrantParty.Weapon = EmigrantParty.WagonType.Weapon;
                SwitchTo = new MessageScreen(Game, message2,
                    new GoodDayPlainsScene(Game, EmigrantParty));
            }
        }

        public override void CheckForWin()
        {
            // The counter is clamped at zero, so after time runs out the scene waits only for the
            // enemy list to empty.
            counter = Math.Max(counter - 1, 0);
            if (EnemyCharacters.Count == 0 && counter == 0)
            {
                // Next(3) gives 0, 1 or 2: 0 leads to rocket launchers, 1 to laser blasters and
                // the default to automatic rifles, each with equal chance.
                int windex = Game.Random.Next(3);
                switch (windex)
                {
                    case 0:
                        string message1 = EmigrantParty.FormatMessage(
                            TRANSITION_MESSAGE_A);
                        // Each announcement is formatted by the party first and then by this
                        // member.
                        message1 = PartyMember.FormatMessage(
                            message1);
                        SwitchTo = new MessageScreen(Game, message1,
                            new RocketLauncherBanditsPlainsScene(Game,
                                EmigrantParty, PartyMember));
                        break;
                    case 1:
                        string message2 = EmigrantParty.FormatMessage(
                            TRANSITION_MESSAGE_B);
                        message2 = PartyMember.FormatMessage(
                            message2);
                        SwitchTo = new MessageScreen(Game, message2,
                            new LaserBanditsPlainsScene(Game,
                                EmigrantParty, PartyMember));
                        break;
                    default:
                        string message3 = EmigrantParty.FormatMessage(
                            TRANSITION_MESSAGE_C);
                        message3 = PartyMember.FormatMessage(
                            message3);
                        SwitchTo = new MessageScreen(Game, message3,
                            new AKBanditsPlainsScene(Game,
                                EmigrantParty, PartyMember));
                        break;
                }
            }

        }

    }
}
