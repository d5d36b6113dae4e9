/*
 * An on-foot plains stage where a peaceful member walks from the left quarter of the play area to
 * a trading post on the right quarter. Touching the post shows the purchase message and starts the
 * walk back through a coyote scene with the same member. If the member dies, the game ends when
 * the whole party is dead. Otherwise days are added, the wagon's weapon is restored, and a random
 * living member restarts from the plains intro.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace WagonAdventure
{
    public class TradingPostPlainsScene: OnFootScene
    {
        public const String TRANSITION_MESSAGE = "The replacement axle cost all of *'s money.  Then he had to travel back.";
        public const String GAME_OVER_MESSAGE = "Their journey ended there.";
        public const String MEMBER_LOST_MESSAGE = "* did not return to the wagon, so @ left for the trading post.";

        /// <summary>
        /// Upper bound for the days lost on a member's death. Next(MAX_DAYS) + 1 yields 1 to 3.
        /// </summary>
        public const int MAX_DAYS = 3;

        /// <summary>
        /// The post is kept in a field so CheckForWin can test it for overlap with the player.
        /// </summary>
        private TradingPost post;

        public TradingPostPlainsScene(Game game, EmigrantParty emigrantParty, PartyMember partyMember): base(game, emigrantParty, partyMember)
        {
            Backdrop = new PlainsBackdrop(this);

            // Weighting Min by 3/4 and Max by 1/4 puts the player a quarter of the way across, at
            // mid-height.
            PlayerCharacter.MoveCenterTo(new Vector2(PlayArea.Min.X * 3/4.0f + PlayArea.Max.X * 1/4.0f, PlayArea.Min.Y * 1/2.0f + PlayArea.Max.Y * 1/2.0f));
            // make player peaceful
            ((EmigrantOnFoot)PlayerCharacter).Peaceful = true;

            post = new TradingPost(this, Vector2.Zero);
            post.MoveCenterTo(new Vector2(PlayArea.Min.X * 1/4.0f + PlayArea.Max.X * 3/4.0f, PlayArea.Min.Y * 1/2.0f + PlayArea.Max.Y * 1/2.0f));
            // The post is a background object, so it is not one of the enemy characters the scene
            // tracks.
            BackgroundObjects.Add(post);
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
                // Losing a member costs one to three days.
                EmigrantParty.Day += Game.Random.Next(MAX_DAYS) + 1;
                String message = "Day " + EmigrantParty.Day + "\n ";
                message += EmigrantParty.FormatMessage(MEMBER_LOST_MESSAGE);
                message = PartyMember.FormatMessage(message);
                // The member who continues is picked at random from those alive. That member's
                // name replaces the "@" marker.
                PartyMember nextMember = EmigrantParty.RandomAliveMember();
                message = message.Replace("@", nextMember.Name);

                // The next member starts with the wagon's weapon, not whatever the lost member
                // carried.
                EmigrantParty.Weapon = EmigrantParty.WagonType.Weapon;

                SwitchTo = new MessageScreen(Game, message, new WalkingIntroPlainsScene(Game, EmigrantParty, nextMember));
            }
        }

        public override void CheckForWin()
        {
            // Winning only needs the player's bounds to touch the post's bounds. No timer or enemy
            // count is checked.
            if (post.Bounds.Intersects(PlayerCharacter.Bounds))
            {
                String message = EmigrantParty.FormatMessage(TRANSITION_MESSAGE);
                message = PartyMember.FormatMessage(message);
                SwitchTo = new MessageScreen(Game, message,
                    new BackwardsCoyotesWalkingPlainsScene(Game, EmigrantParty, PartyMember));
            }
        }
    }
}
