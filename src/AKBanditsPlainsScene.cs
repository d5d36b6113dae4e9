/*
 * Runs an on-foot fight on the plains for one party member, with rain, AKBanditsOnHorses spawning
 * and powerups, won by outlasting a countdown and clearing every enemy. The constructor centres
 * the player, stops scrolling, adds the rain, bandit and powerup components and arms the
 * countdown. CheckForWin and GameOver pick what follows through SwitchTo. Surviving or losing only
 * this member leads through a message to GoodDayPlainsScene. The game-over screen follows when the
 * whole party is dead.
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
    public class AKBanditsPlainsScene : OnFootScene
    {
        public const string TRANSITION_MESSAGE = "* learned an important life" +
            " lesson that day.  If you see a woman in a red dress walking" +
            " alone in the great plains, it's probably a bandit ambush.";
        public const string GAME_OVER_MESSAGE = "Their journey ended there." +
            "  The bandits riddled *'s corpse with bullets.";
        public const string MEMBER_LOST_MESSAGE = "* did not return to the" +
            " wagon, so they left without him.";
        public const int TIME = 10;
        public const double RAIN_P = 1.0;
        public const double BANDIT_P = 0.1;

        private int counter;

        public AKBanditsPlainsScene(Game game, EmigrantParty emigrantParty,
            PartyMember partyMember) :
            base(game, emigrantParty, partyMember)
        {
            Backdrop = new PlainsBackdrop(this, true);
            // Averaging Min and Max on each axis puts the player at the play area's centre, e.g.
            // Min (0,0) and Max (320,240) give (160,120).
            PlayerCharacter.MoveCenterTo(new Vector2(
                PlayArea.Min.X * 1.0f / 2.0f + PlayArea.Max.X * 1.0f / 2.0f,
                PlayArea.Min.Y * 1.0f / 2.0f + PlayArea.Max.Y * 1.0f / 2.0f));
            ScrollingVelocity = new Vector2(0.0f, 0.0f);

            Components.Add(new RainStorm(this, RAIN_P));
            Components.Add(new AKBanditsOnHorses(this, BANDIT_P));
            Components.Add(new Powerups(this, 3));
            // The countdown is kept in ticks, so TIME seconds become TIME * TICKS_PER_SECOND calls
            // of CheckForWin.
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
                // Only this member died, so the party's Weapon is set back to the wagon type's
                // weapon before the party carries on without him.
                EmigrantParty.Weapon = EmigrantParty.WagonType.Weapon;
                SwitchTo = new MessageScreen(Game, message2,
                    new GoodDayPlainsScene(Game, EmigrantParty));
            }
        }

        public override void CheckForWin()
        {
            // Clamping at zero keeps the counter from going negative, so once time is up the win
            // waits only on the enemy list emptying.
            counter = Math.Max(counter - 1, 0);
            if (EnemyCharacters.Count == 0 && counter == 0)
            {
                string message1 = EmigrantParty.FormatMessage(
                    TRANSITION_MESSAGE);
                // The party's formatting is applied first and the member's second, on the same
                // string.
                message1 = PartyMember.FormatMessage(message1);
                SwitchTo = new MessageScreen(Game, message1,
                    new GoodDayPlainsScene(Game, EmigrantParty));
                
            }

        }

    }
}
