/*
 * Sets up a river rafting stage in which the party scrolls left past boulders and either sharks or
 * alligators while a bandit boat starts at the right edge. The constructor adds the hazard
 * spawners and the boat to the scene. CheckForWin watches EnemyCharacters, and once no BanditBoat
 * is left it counts transitionCounter down before switching to a message screen that leads into
 * EndingTransitionScene. GameOver shows a loss message followed by the game-over screen.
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
    public class BanditBoatAttackRaftingScene : RaftingScene
    {
        public const string GAME_OVER_MESSAGE =
            "Their journey ended there.  The bandits took their ammunition and food and left the remains of the wagon floating down river.";

        public const string TRANSITION_MESSAGE =
            "Following the attack the river became calm.";

        /// <summary>
        /// Chances handed to the Sharks, Alligators and RaftingBoulders components; how each chance
        /// is applied is decided inside those components.
        /// </summary>
        public const double SHARK_P = .0025;
        public const double ALLIGATOR_P = .0025;
        public const double BOULDER_P = .005;

        /// <summary>
        /// Number of CheckForWin calls made after the last bandit boat is gone before the scene
        /// switches.
        /// </summary>
        public const int TRANSITION_TICKS = 60;

        /// <summary>
        /// Starts at TRANSITION_TICKS, drops by one per CheckForWin call once no bandit boat
        /// remains, and is clamped so it never goes below zero.
        /// </summary>
        private int transitionCounter;

        /// <summary>
        /// Two-argument form passes false, so this scene gets sharks rather than alligators.
        /// </summary>
        public BanditBoatAttackRaftingScene(Game game,  EmigrantParty party) : this(game, party, false)
        {
        }
        public BanditBoatAttackRaftingScene(Game game, EmigrantParty emigrantParty,
                                            bool alligators)
            : base(game, emigrantParty)
        {
            Backdrop = new RaftingBackdrop(this);

            // One third of the way from the left edge of the play area and halfway down; for
            // example, Min.X 0 and Max.X 300 give x = 100.
            PlayerCharacter.MoveCenterTo(new Vector2(PlayArea.Min.X * 2 / 3 + PlayArea.Max.X * 1 / 3,
                                                     PlayArea.Min.Y * 1 / 2 + PlayArea.Max.Y * 1 / 2));

            Components.Add(new Powerups(this, 3));

            // Exactly one of the two predator spawners is added, chosen by the flag.
            if (alligators)
            {
                Components.Add(new Alligators(this, ALLIGATOR_P));
            }
            else
            {
                Components.Add(new Sharks(this, SHARK_P));
            }

            Components.Add(new RaftingBoulders(this, BOULDER_P));

            ScrollingVelocity = new Vector2(-1, 0);

            // The boat is created at the origin, then centred on the right edge at mid-height;
            // adding it to EnemyCharacters is what lets CheckForWin count it.
            BanditBoat boat = new BanditBoat(this, Vector2.Zero);
            boat.MoveCenterTo(new Vector2(PlayArea.Max.X, PlayArea.Center.Y));
            EnemyCharacters.Add(boat);

            transitionCounter = TRANSITION_TICKS;
        }

        public override void GameOver()
        {
            SwitchTo = new MessageScreen(Game, GAME_OVER_MESSAGE,
                         new GameOverScreen(Game));
        }

        public override void CheckForWin()
        {
            // Only BanditBoat instances are counted, so any other entries in EnemyCharacters do
            // not hold back the win.
            int bandits = EnemyCharacters.Count(e => e is BanditBoat);
            if (bandits == 0)
            {
                // Math.Max keeps the counter at zero once it gets there; with TRANSITION_TICKS at
                // 60, the switch happens on the 60th call after the boat disappears.
                transitionCounter = Math.Max(0, transitionCounter - 1);
                if (transitionCounter == 0)
                {
                    // The party's FormatMessage is applied before the text goes to the message
                    // screen.
                    string formattedTransitionMessage = EmigrantParty.FormatMessage(TRANSITION_MESSAGE);
                    SwitchTo = new MessageScreen(Game, formattedTransitionMessage, new EndingTransitionScene(Game, EmigrantParty));
                }
            }
        }
    }
}
