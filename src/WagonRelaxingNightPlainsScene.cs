/*
 * A timed night rest at camp with a driverless wagon as the player character. On each update there
 * is a small chance of a heal sound and a heal: one of the two party members is picked at random
 * and healed, or the other if the first is at full health. CheckForWin counts down and then moves
 * on, with a message, to either a zombie or an angry buffalo night scene with even odds, carrying
 * partyMember along. A loss leads to the game-over screen.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;

namespace WagonAdventure
{
    public class WagonRelaxingNightPlainsScene : ActionScene
    {
        public const String TRANSITION_MESSAGE = "Later * needed to relieve himself so he left the camp again.";
        public const String GAME_OVER_MESSAGE = "Their journey ended there.";
        public const int TIME = 5;
        /// <summary>
        /// The heal roll succeeds on about one update in 80.
        /// </summary>
        public const double HEAL_P = 1.0 / 80; 
        public const String HEAL_SOUND = "Sounds/powerup";

        private PartyMember partyMember;
        private PartyMember partner;
        private SoundEffect healSound;
        private int counter;

        public WagonRelaxingNightPlainsScene(Game game, EmigrantParty emigrantParty, PartyMember partyMember, PartyMember partner) : base(game, emigrantParty)
        {
            this.partyMember = partyMember;
            this.partner = partner;
            PlayerCharacter = new DriverlessWagon(this, Vector2.Zero);
            Backdrop = new NightPlainsBackdrop(this);
            PlayerCharacter.MoveCenterTo(PlayArea.Center);
            healSound = Game.LoadSound(HEAL_SOUND);
            // Counts TIME seconds worth of ticks. Each CheckForWin call decrements it once.
            counter = TIME * Game.TICKS_PER_SECOND;
        }

        public override void GameOver()
        {
            String message = EmigrantParty.FormatMessage(GAME_OVER_MESSAGE);
            SwitchTo = new MessageScreen(Game, message, new GameOverScreen(Game));
        }

        public override void CheckForWin()
        {
            // Once the counter reaches zero it stays there, and every later call sets SwitchTo
            // again.
            counter = Math.Max(counter - 1, 0);
            if (counter == 0)
            {
                String message = EmigrantParty.FormatMessage(TRANSITION_MESSAGE);
                message = partyMember.FormatMessage(message);
                // The party's placeholders are filled first, then the member's, and finally any
                // '@' mark is replaced with the partner's name.
                message = message.Replace("@", partner.Name);
                if (Game.Random.Next(2) == 1)
                {
                    SwitchTo = new MessageScreen(Game, message, new ZombieIntroNightPlainsScene(Game, EmigrantParty, partyMember));
                }
                else
                {
                    SwitchTo = new MessageScreen(Game, message, new AngryBuffaloIntroNightPlainsScene(Game, EmigrantParty, partyMember));
                }
            }
        }

        public override void Update(ControlState state)
        {
            // The sound plays whenever the roll succeeds, even when both members are at full
            // health and nobody is healed.
            if (Game.Random.NextDouble() < HEAL_P)
            {
                Game.PlaySound(healSound);
                PartyMember healee;
                PartyMember other;
                if (Game.Random.Next(2) == 1)
                {
                    healee = partyMember;
                    other = partner;
                }
                else
                {
                    healee = partner;
                    other = partyMember;
                }
                // Falls back to the other member only when the chosen one is already at
                // MAX_HEALTH. If both are full, nothing is healed.
                if (healee.Health != PartyMember.MAX_HEALTH)
                {
                    healee.Heal();
                }
                else if (other.Health != PartyMember.MAX_HEALTH)
                {
                    other.Heal();
                }
            }

            base.Update(state);
        }
    }
}
