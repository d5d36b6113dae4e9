/*
 * Runs a rafting scene that the player must survive for a fixed time while boulders and powerups
 * spawn and the view scrolls left. Each call to CheckForWin counts down one tick. When the
 * countdown reaches zero, the scene picks a shark or an alligator rafting scene with even odds and
 * queues a message screen that leads into it. Losing always goes to a message and then the
 * game-over screen.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace WagonAdventure {
    public class BoulderDodgingRaftingScene : RaftingScene {
        public const string
            GAME_OVER_MESSAGE = "Their journey ended there with the pieces of their wagon drifing through the rapids.",
            TRANSITION_MESSAGE_A = "For some reason there were a bunch of sharks in the river.",
            TRANSITION_MESSAGE_B = "For some reason there were a bunch of alligators in the river.";
        public const double BOULDER_P = .05;
        public const int TIME = 20; //required survival time in seconds
        private int counter;

        public BoulderDodgingRaftingScene(Game game, EmigrantParty emigrantParty)
            : base(game, emigrantParty) {
            Backdrop = new RaftingBackdrop(this);
            // The start point is a weighted average of the play area's edges: two thirds of Min
            // plus one third of Max. For X spanning 0..300 that gives 100, a third of the way in
            // from the left, and Y lands at the vertical midpoint.
            PlayerCharacter.MoveCenterTo(new Vector2((PlayArea.Min.X * 2 / 3) + (PlayArea.Max.X * 1 / 3), (PlayArea.Min.Y * 1 / 2) + (PlayArea.Max.Y * 1 / 2)));
            Components.Add(new RaftingBoulders(this, BOULDER_P));
            Components.Add(new Powerups(this, 3));
            ScrollingVelocity = new Vector2(-1, 0); //make the scene automatically scroll "left"
            // The counter is measured in ticks, not seconds: 20 seconds times TICKS_PER_SECOND.
            counter = TIME * Game.TICKS_PER_SECOND;
        }

        public override void GameOver() {
            SwitchTo = new MessageScreen(Game, GAME_OVER_MESSAGE, new GameOverScreen(Game));
        }

        public override void CheckForWin() {
            // Math.Max holds the counter at zero, so it never goes negative and the win branch
            // runs on every call after it expires.
            counter = Math.Max(counter - 1, 0);
            if (counter == 0) {
                // Next(2) returns 0 or 1 with equal odds, giving sharks on 0 and alligators on 1.
                if (Game.Random.Next(2) == 0) {
                    string gotoMessage = EmigrantParty.FormatMessage(TRANSITION_MESSAGE_A);
                    SwitchTo = new MessageScreen(Game, gotoMessage, new SharkAttackRaftingScene(Game, EmigrantParty));
                } else {
                    string gotoMessage = EmigrantParty.FormatMessage(TRANSITION_MESSAGE_B);
                    SwitchTo = new MessageScreen(Game, gotoMessage, new AlligatorAttackRaftingScene(Game, EmigrantParty));
                }
            }
        }
    }
}
