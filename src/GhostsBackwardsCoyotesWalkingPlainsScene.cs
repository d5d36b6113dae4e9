/*
 * Runs a night on-foot scene on the plains where one party member holds out against ghosts and
 * coyotes. Three ghosts are placed below or beside the play area at the start, coyotes are spawned
 * by a component, and the backdrop scrolls slowly right. Winning needs both the TIME countdown to
 * run out and no Coyote left among EnemyCharacters. Both outcomes other than a full party wipe
 * advance the day count. If the member falls but others live, a random survivor walks on in
 * WalkingIntroPlainsScene.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input.Touch;

namespace WagonAdventure
{
    /// <summary>
    /// On foot scene where members try to fix the wagon after it breaks
    /// </summary>
    public class GhostsBackwardsCoyotesWalkingPlainsScene : OnFootScene
    {
        public const string TRANSITION_MESSAGE = "* reached the wagon.  After repairing the wagon they traveled onward.";
        public const string GAME_OVER_MESSAGE = "Their journey ended there.  * became another ghost.";

        public const string MEMBER_LOST_MESSAGE = "* did not return to the wagon, so @ left for the trading post.";

        public const int TIME = 20;

        public const double COYOTE_P = 0.05;

        public const int MAX_DAYS = 3;

        public const int NUM_GHOSTS = 3;

        private int counter;

        public GhostsBackwardsCoyotesWalkingPlainsScene(Game game, EmigrantParty emigrantParty, PartyMember partyMember)
            :
            base(game, emigrantParty, partyMember)
        {
            Backdrop = new NightPlainsBackdrop(this);
            // Puts the player two thirds of the way across and vertically centred.
            PlayerCharacter.MoveCenterTo(new Vector2(1f / 3f * PlayArea.Min.X + 2f / 3f * PlayArea.Max.X,
                1f / 2f * PlayArea.Min.Y + 1f / 2f * PlayArea.Max.Y));
            ScrollingVelocity = new Vector2(0.25f, 0f);

            Components.Add(new Coyotes(this, COYOTE_P));
            Components.Add(new Powerups(this, 3));

            for (int i = 0; i < NUM_GHOSTS; i++)
            {
                Ghost g = new Ghost(this, Vector2.Zero);
                PlaceBelowOrSideOfPlayArea(g);
                EnemyCharacters.Add(g);
            }

            counter = TIME * Game.TICKS_PER_SECOND;
        }

        public override void GameOver()
        {
            if (EmigrantParty.AllDead)
            {
                string message = PartyMember.FormatMessage(GAME_OVER_MESSAGE);

                SwitchTo = new MessageScreen(Game, message, new GameOverScreen(Game));
            }
            else
            {
                // Next(MAX_DAYS) + 1 adds at least one day. With MAX_DAYS 3 the jump is 1, 2 or 3.
                EmigrantParty.Day += Game.Random.Next(MAX_DAYS) + 1;

                string message = "Day " + EmigrantParty.Day + "\n ";
                message += EmigrantParty.FormatMessage(MEMBER_LOST_MESSAGE);
                message = PartyMember.FormatMessage(message);

                // Called only in this branch, where AllDead is false. The chosen member's name
                // replaces '@' after both FormatMessage passes, and that member becomes the walker
                // in the next scene.
                PartyMember member = EmigrantParty.RandomAliveMember();
                message = message.Replace("@", member.Name);

                EmigrantParty.Weapon = EmigrantParty.WagonType.Weapon;

                SwitchTo = new MessageScreen(Game, message,
                    new WalkingIntroPlainsScene(Game, EmigrantParty, member));
            }
        }

        public override void CheckForWin()
        {
            // Clamped at zero, so the count stays at zero once the time has passed.
            counter = Math.Max(counter - 1, 0);

            if (counter == 0)
            {
                //check whethere there are any more coyotes
                if (EnemyCharacters.Count(ec => ec is Coyote) == 0)
                {
                    // The same 1 to MAX_DAYS day jump as the losing branch, applied before the
                    // header is built so the message shows the new day.
                    EmigrantParty.Day += Game.Random.Next(MAX_DAYS) + 1;

                    string message = "Day " + EmigrantParty.Day + "\n ";
                    message += EmigrantParty.FormatMessage(TRANSITION_MESSAGE);
                    message = PartyMember.FormatMessage(message);

                    SwitchTo = new MessageScreen(Game, message,
                        new GoodDayPlainsScene(Game, EmigrantParty));
                }
            }
        }
    }
}
