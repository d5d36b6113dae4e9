/*
 * Runs a river level in which the raft faces eight waves of bandits on rafts, plus sharks or
 * alligators, boulders and three powerups. Update starts a new wave only when no BanditOnRaft is
 * left among the enemies and no BanditCorpse is left in the background, and then advances waveNum.
 * CheckForWin moves on once waveNum has reached NUM_WAVES and every bandit is gone. It passes the
 * alligators flag to the boat scene, so that scene gets the same hazard. GameOver ends the run
 * behind a message screen.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace WagonAdventure {
    public class BanditAttackRaftingScene : RaftingScene {

        public const string GAME_OVER_MESSAGE = "Their journey ended there.  The bandits looted the remains of the wagon and left the rest to sink.";
        public const string TRANSITION_MESSAGE = "The bandits had stolen some kind of river boat.";

        /// <summary>
        /// Chances handed to the hazard components. Only one of sharks or alligators is added,
        /// chosen by the constructor flag.
        /// </summary>
        public const double SHARK_P = 0.25e-2;
        public const double ALLIGATOR_P = 0.25e-2;
        public const double BOULDER_P = 0.5e-2;

        public const int NUM_WAVES = 8;
        /// <summary>
        /// Caps how many bandits GenerateWave is asked for in one wave.
        /// </summary>
        public const int MAX_BANDITS_AT_ONCE = 3;

        /// <summary>
        /// Limits how many times each bandit is re-placed, so a crowded screen cannot loop forever.
        /// A bandit that still overlaps after ten tries is not added.
        /// </summary>
        public const int MAX_PLACEMENT_TRIES = 10;

        private bool alligators;
        private int waveNum;

        public BanditAttackRaftingScene(Game game, EmigrantParty emigrantParty) : this(game, emigrantParty, false) { }
        public BanditAttackRaftingScene(Game game, EmigrantParty emigrantParty, bool alligators) : base(game, emigrantParty) {

            // Create the backdrop
            this.alligators = alligators;
            // The backdrop constructor sets PlayArea, so the player placement below depends on
            // this line coming first.
            Backdrop = new RaftingBackdrop(this);

            // Create the player
            PlayerCharacter.MoveCenterTo(new Vector2((PlayArea.Min.X*2/3f)+(PlayArea.Max.X*1/3f),
                                                     (PlayArea.Min.Y*1/2f)+(PlayArea.Max.Y*1/2f)));

            // Create the components
            if (alligators)
                Components.Add(new Alligators(this, ALLIGATOR_P));
            else
                Components.Add(new Sharks(this, SHARK_P));
            Components.Add(new RaftingBoulders(this, BOULDER_P));
            // Three powerups are handed out over the level. Powerups marks itself for removal once
            // all three are in the scene.
            Components.Add(new Powerups(this, 3));

            // Create the initial scrolling velocity
            ScrollingVelocity = new Vector2(-1f, 0f);

            // Create the first wave of bandits
            waveNum = 0;

        }

        public override void GameOver() {

            // Move to the next levels
            SwitchTo = new MessageScreen(Game, GAME_OVER_MESSAGE, new GameOverScreen(Game));

        }

        /// <summary>
        /// Both conditions are needed because waveNum reaches NUM_WAVES only after the last wave is
        /// generated. Without it, the empty enemy list between waves would end the level early.
        /// </summary>
        public override void CheckForWin() {

            // Move to the next level
            if (EnemyCharacters.Count(ec => ec is BanditOnRaft)==0 && waveNum==NUM_WAVES) {
                string message = EmigrantParty.FormatMessage(TRANSITION_MESSAGE);
                // Passing alligators keeps the boat scene's hazard the same as this one's.
                SwitchTo = new MessageScreen(Game, message, new BanditBoatAttackRaftingScene(Game, EmigrantParty, alligators));
            }

        }

        /// <summary>
        /// Bandits added earlier in this loop are already in EnemyCharacters, so later ones are
        /// also kept off them. Because a bandit that still overlaps after the last try is skipped,
        /// fewer than numBandits may appear.
        /// </summary>
        private void GenerateWave(int numBandits) {
            for (int i = 0; i < numBandits; i++) {

                // Generate the bandit
                BanditOnRaft bandit = new BanditOnRaft(this, Vector2.Zero);

                // Try to do it a set number of tries
                int j = 0;
                do {
                    PlaceRightOfSafePlayArea(bandit);
                    j++;
                } while (EnemyCharacters.Any(ob => ob.Bounds.Intersects(bandit.Bounds)) && j<MAX_PLACEMENT_TRIES);

                // Add it if we found a place
                if (!EnemyCharacters.Any(ob => ob.Bounds.Intersects(bandit.Bounds)))
                    EnemyCharacters.Add(bandit);

            }
        }

        /// <summary>
        /// The next wave waits for both the bandits and every BanditCorpse to be gone. waveNum is
        /// incremented after GenerateWave, so the first wave is sized with waveNum 0.
        /// </summary>
        public override void Update(ControlState state) {

            // Generate more bandits if the wave is over
            if (waveNum < NUM_WAVES) {
                if (EnemyCharacters.Count(a => a is BanditOnRaft)==0) {
                    if (BackgroundObjects.Count(a => a is BanditCorpse)==0) {
                        // min(waveNum/2+1, 3) with integer division gives waves 0 to 7 sizes of 1,
                        // 1, 2, 2, 3, 3, 3, 3. For example, waveNum 5 gives 5/2+1 = 3.
                        GenerateWave(Math.Min((waveNum/2)+1, MAX_BANDITS_AT_ONCE));
                        waveNum++;
                    }
                }
            }

            base.Update(state);

        }

    }
}
