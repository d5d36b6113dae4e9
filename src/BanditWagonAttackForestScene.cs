/*
 * Runs a forest chase against a single bandit wagon that enters at the right edge, with three
 * powerups and fast scrolling. CheckForWin moves to a recovery scene once the wagon is gone and no
 * Explosion is left in the background. On a rare roll in the constructor, scaled by the wagon
 * type's rare-event multiplier, it also counts down a skunk timer. When the timer hits zero, it
 * adds a skunk component and shows a message that returns to this same scene.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace WagonAdventure {
    public class BanditWagonAttackForestScene : WagonScene {

        public const string GAME_OVER_MESSAGE = "Their journey ended there.  The bandits took their supplies and left the bodies to rot.";

        /// <summary>
        /// SKUNKS_P is the chance that the skunk event happens at all. SKUNK_P is handed to the
        /// Skunks component once the event starts.
        /// </summary>
        public const double SKUNKS_P = 1e-1;
        public const double SKUNK_P = 1e-2;
        public const string SKUNKS_MESSAGE = "The battle passed through a large nest of skunks.";
        public const int SKUNK_ENTER_TIME = 5; // Seconds

        private int skunkCounter;
        private bool skunks;

        public BanditWagonAttackForestScene(Game game, EmigrantParty emigrantParty) : base(game, emigrantParty) {

            // Create the backdrop
            Backdrop = new ForestBackdrop(this);

            // Create the player
            PlayerCharacter.MoveCenterTo(new Vector2((PlayArea.Min.X*2/3f)+(PlayArea.Max.X*1/3f),
                                                     (PlayArea.Min.Y*1/2f)+(PlayArea.Max.Y*1/2f)));

            // Create the components
            Components.Add(new Powerups(this, 3));

            // Create the initial scrolling velocity
            ScrollingVelocity = new Vector2(-2f, 0f);

            // Create the bandit wagon
            BanditWagon banditWagon = new BanditWagon(this, Vector2.Zero);
            // Setting the left edge at PlayArea.Max.X puts the wagon just past the right side,
            // centred vertically.
            banditWagon.MoveTo(new Vector2(PlayArea.Max.X, PlayArea.Center.Y-banditWagon.Bounds.Height/2f));
            EnemyCharacters.Add(banditWagon);

            // Skunks
            skunks = Game.Random.NextDouble() < SKUNKS_P*EmigrantParty.WagonType.RareEventMultiplier;
            // When skunks is false, skunkCounter stays 0, which also keeps the countdown in
            // CheckForWin idle. When true, the delay is 5 seconds times TICKS_PER_SECOND.
            if (skunks)
                skunkCounter = SKUNK_ENTER_TIME * Game.TICKS_PER_SECOND;

        }

        public override void GameOver() {

            // Move to the next levels
            SwitchTo = new MessageScreen(Game, GAME_OVER_MESSAGE, new GameOverScreen(Game));

        }

        public override void CheckForWin() {

            // Move to the next level
            if (EnemyCharacters.Count(e => e is BanditWagon)==0) {
                // The switch waits until no Explosion object is left in the background.
                if (BackgroundObjects.Count(b => b is Explosion)==0) {
                    SwitchTo = new RecoveryForestScene(Game, EmigrantParty);
                    // Returning here skips the skunk countdown once a switch has been set.
                    return;
                }
            }

            // Skunks
            if (skunks && skunkCounter!=0) {
                // Counts down once per CheckForWin call. The counter then stays at zero, so the
                // skunks are added only once.
                skunkCounter--;
                if (skunkCounter==0) {
                    Components.Add(new Skunks(this, SKUNK_P));
                    string message = EmigrantParty.FormatMessage(SKUNKS_MESSAGE);
                    // Passing this scene as the follow-up resumes the current battle after the
                    // message, with the Skunks component now in place.
                    SwitchTo = new MessageScreen(Game, message, this);
                }
            }

        }

    }
}
