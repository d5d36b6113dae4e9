using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace WagonAdventure
{
    /// <summary>
    /// Guide Desert Scene
    /// * offers his help in exchange for @ animal hides.
    /// </summary>
    public class GuideDesertScene : ActionScene
    {
        public const string NOT_ENOUGH_TRANSITION_MESSAGE = "* offered to join their party as a guide in exchange for @ animal hides.  Unfortunately they didn't have enough.";
        public const string TRANSITION_MESSAGE = "* offered to join their party as a guide in exchange for @ animal hides.";
        public const string TRANSITION_MESSAGE_A = "They accepted *'s offer.  They needed all the help they could get.";
        public const string TRANSITION_MESSAGE_B = "They declined *'s offer.  They didn't need hired help to complete their journey.";
        public const string GAME_OVER_MESSAGE = "Their journey ended there.";

        public const int TIME = 3; // in seconds, time where nothing happens

        /// <summary>
        /// The countdown runs for TIME seconds of frames, for example 3 * Game.TICKS_PER_SECOND.
        /// </summary>
        int counter; // count-down until * makes his offer
        PartyMember guide;  // the one doing the barter
        OtherEmigrantOnFoot other; // the other emigrant on foot

        // constructor
        public GuideDesertScene(Game game, EmigrantParty emigrantParty, PartyMember guide) :
            base(game, emigrantParty)
        {
            // The wagon should be still in the scene for scrolling purposes, but should be off to the side.
            PlayerCharacter = new PeacefulWagon(this, Vector2.Zero);

            Backdrop = new DesertBackdrop(this);
            // This puts the wagon a quarter of the way across the play area from the left, so it
            // stays in the scene for scrolling but sits off to the side.
            PlayerCharacter.MoveCenterTo(new Vector2(PlayArea.Min.X * 3f / 4f + PlayArea.Max.X * 1f / 4f, PlayArea.Center.Y));
            this.guide = guide;
            other = new OtherEmigrantOnFoot(this, Vector2.Zero, guide.FaceNumber);
            // The guide stands three quarters of the way across the play area, at mid height.
            other.MoveCenterTo(new Vector2(PlayArea.Min.X * 1f / 4f + PlayArea.Max.X * 3f / 4f, PlayArea.Min.Y * 1f / 2f + PlayArea.Max.Y * 1f / 2f));

            // Other Emigrant appears in the background.
            BackgroundObjects.Add(other);
            counter = TIME * Game.TICKS_PER_SECOND;
        }

        public override void GameOver()
        {
            string gameOverMessage = EmigrantParty.FormatMessage(GAME_OVER_MESSAGE);
            SwitchTo = new MessageScreen(Game, gameOverMessage, new GameOverScreen(Game));
        }

        public override void CheckForWin()
        {
            // The counter stops at zero, so once it gets there every later call runs the offer
            // branch again.
            counter = Math.Max(counter - 1, 0);
            if (counter == 0)
            {
                // normal case
                int hides = 50 + Game.Random.Next(21) - 10; // number of hides asked, 40 to 60
                // Hides are taken from the food supply, so the party can only accept if it holds
                // at least the asking price.
                if (EmigrantParty.FoodSupply.Amount >= hides)
                {
                    // create the decision text
                    string transitionMessage = guide.FormatMessage(TRANSITION_MESSAGE);
                    transitionMessage = EmigrantParty.FormatMessage(transitionMessage);
                    // The "@" placeholder is replaced only after the "*" placeholders have been
                    // formatted.
                    transitionMessage = transitionMessage.Replace("@", hides.ToString());

                    // create the scenes
                    string acceptMessage = guide.FormatMessage(TRANSITION_MESSAGE_A);
                    acceptMessage = EmigrantParty.FormatMessage(acceptMessage);
                    // The lambdas build their scenes only when chosen, and they capture this
                    // frame's hides so the accept scene charges the price that was shown.
                    Func<Scene> acceptScene = () => { return new MessageScreen(Game, acceptMessage, new AcceptGuideDesertScene(Game, EmigrantParty, guide, hides)); };
                    string rejectMessage = guide.FormatMessage(TRANSITION_MESSAGE_B);
                    rejectMessage = EmigrantParty.FormatMessage(rejectMessage);
                    Func<Scene> rejectScene = () => { return new MessageScreen(Game, rejectMessage, new AfterBarterDesertTransitionScene(Game, EmigrantParty)); };
                    // The scene list and the texts list are matched by index, so both must keep
                    // the same order.
                    List<Func<Scene>> scenes = new List<Func<Scene>>();
                    scenes.Add(acceptScene);
                    scenes.Add(rejectScene);
                    List<string> texts = new List<string>();
                    texts.Add("Hire Guide");
                    texts.Add("Don't");
                    DecisionScreen ds = new DecisionScreen(Game, this, texts, scenes);
                    SwitchTo = new MessageScreen(Game, transitionMessage, ds);
                }
                // special case; doesn't have enough hides to offer
                else
                {
                    // create the decision text
                    string transitionMessage = guide.FormatMessage(NOT_ENOUGH_TRANSITION_MESSAGE);
                    transitionMessage = EmigrantParty.FormatMessage(transitionMessage);
                    transitionMessage = transitionMessage.Replace("@", hides.ToString());
                    SwitchTo = new MessageScreen(Game, transitionMessage, new AfterBarterDesertTransitionScene(Game, EmigrantParty));
                }
            }
        }
    }
}
