/*
 * A night scene on foot built around a choice. The member stands still beside a camp of three
 * sleeping travelers and three scattered powerups, and after a few seconds a decision screen
 * offers to steal or to leave. Leaving goes straight to the trading post. Stealing swaps in a
 * walking character and resumes this same scene. Once every powerup is gone and no awake traveler
 * or enemy remains, the outcome is recorded as stole or murdered, depending on whether all three
 * travelers still sleep. Losing ends the game or sends another member on from a later day.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;

namespace WagonAdventure
{
    public class StealingPlainsScene : OnFootScene
    {
        public const string DONT_TRANSITION_MESSAGE = "* left the travelers sleeping peacefully.";
        public const string STEAL_TRANSITION_MESSAGE = "* decided to steal the supplies.";
        public const string STOLE_TRANSITION_MESSAGE = "* felt bad for stealing the supplies but knew he'd need all that he could get.";
        public const string MURDERED_TRANSITION_MESSAGE = "* felt no remorse for stealing the supplies and murdering the travelers in cold blood.";
        
        public const string MESSAGE = "* noticed the travelers had left supplies sitting out in the camp.  He was tempted to steal the supplies.";
        
        public const string GAME_OVER_MESSAGE = "Their journey ended there in murder.";
        
        public const string MEMBER_LOST_MESSAGE = "* did not return to the wagon, so @ left for the trading post.";

        public const int MESSAGE_TIME = 3;
        public const int MAX_DAYS = 3;

        public const int NUM_POWERUPS = 3;
        public const int NUM_TRAVELERS = 3;

        private int messageCounter;

        public StealingPlainsScene(Game game, EmigrantParty emigrantParty, PartyMember partyMember)
            : base(game, emigrantParty, partyMember)
        {
            Backdrop = new NightPlainsBackdrop(this);

            // A stopped walker is used until the player chooses to steal, when the decision
            // callback replaces it.
            PlayerCharacter = new StoppedEmigrantOnFoot(this, Vector2.Zero, PartyMember);
            (PlayerCharacter as EmigrantOnFoot).Peaceful = true; // don't need weapon

            PlayerCharacter.MoveCenterTo(new Vector2(PlayArea.Center.X, PlayArea.Min.Y * 1.0f / 3 + PlayArea.Max.Y * 2.0f / 3));

            var fire = new CampFire(this, Vector2.Zero);
            fire.MoveCenterTo(new Vector2(PlayArea.Center.X, PlayArea.Min.Y * 2.0f / 3 + PlayArea.Max.Y * 1.0f / 3));
            EnemyBullets.Add(fire);

            // All three travelers are offset by multiples of trav1's size, so the camp layout
            // scales with that sprite. The last argument differs per traveler (0, 1, 2).
            var trav1 = new SleepingTraveler(this, Vector2.Zero, 0);
            trav1.MoveCenterTo(new Vector2(PlayArea.Center.X - trav1.Bounds.Width * 2, PlayArea.Min.Y * 2.0f / 3 + PlayArea.Max.Y * 1.0f / 3 - trav1.Bounds.Height));
            BackgroundObjects.Add(trav1);

            var trav2 = new SleepingTraveler(this, Vector2.Zero, 1);
            trav2.MoveCenterTo(new Vector2(PlayArea.Center.X + trav1.Bounds.Width * 2, PlayArea.Min.Y * 2.0f / 3 + PlayArea.Max.Y * 1.0f / 3));
            BackgroundObjects.Add(trav2);

            var trav3 = new SleepingTraveler(this, Vector2.Zero, 2);
            trav3.MoveCenterTo(new Vector2(PlayArea.Center.X - trav1.Bounds.Width, PlayArea.Min.Y * 2.0f / 3 + PlayArea.Max.Y * 1.0f / 3 + trav1.Bounds.Height * 2));
            BackgroundObjects.Add(trav3);


            var powerups = new List<Powerup>();
            powerups.Add(new HealthPowerup(this, Vector2.Zero));
            powerups.Add(new HealthPowerup(this, Vector2.Zero));
            powerups.Add(Powerup.Random(this, Vector2.Zero));

            // The shuffle decides which of the three spots gets the random powerup, and the other
            // two spots hold health powerups.
            Game.Random.Shuffle<Powerup>(powerups);

            powerups[0].MoveCenterTo(new Vector2(PlayArea.Center.X - trav1.Bounds.Width * 3, PlayArea.Min.Y * 2.0f / 3 + PlayArea.Max.Y * 1.0f / 3 + trav1.Bounds.Height));
            Powerups.Add(powerups[0]);

            powerups[1].MoveCenterTo(new Vector2(PlayArea.Center.X + trav1.Bounds.Width, PlayArea.Min.Y * 2.0f / 3 + PlayArea.Max.Y * 1.0f / 3 - trav1.Bounds.Height * 3));
            Powerups.Add(powerups[1]);

            powerups[2].MoveCenterTo(new Vector2(PlayArea.Center.X + trav1.Bounds.Width * 3, PlayArea.Min.Y * 2.0f / 3 + PlayArea.Max.Y * 1.0f / 3 + trav1.Bounds.Height * 2));
            Powerups.Add(powerups[2]);
            

            // The delay before the prompt, in ticks. At 60 ticks per second, MESSAGE_TIME of 3
            // gives 180.
            messageCounter = Game.TICKS_PER_SECOND * MESSAGE_TIME;
        }

        public override void Update(ControlState state)
        {
            // Once any of the three powerups has been taken, every awake traveler is angered on
            // each tick, before the base update runs.
            if (Powerups.Count != NUM_POWERUPS)
            {
                foreach (var obj in BackgroundObjects)
                {
                    var awakeTraveler = obj as AwakeTraveler;

                    if (awakeTraveler != null)
                    {
                        awakeTraveler.Anger();
                    }
                }
            }

            base.Update(state);
        }

        public override void GameOver()
        {
            if (EmigrantParty.AllDead)
            {
                var message = PartyMember.FormatMessage(GAME_OVER_MESSAGE);
                SwitchTo = new MessageScreen(Game, message, new GameOverScreen(Game));
            }
            else
            {
                // Next(3) gives 0 to 2, so one to three days pass; day 10 becomes 11, 12 or 13.
                EmigrantParty.Day += Game.Random.Next(MAX_DAYS) + 1;

                var message = "Day " + EmigrantParty.Day + "\n ";
                message += EmigrantParty.FormatMessage(MEMBER_LOST_MESSAGE);
                message = PartyMember.FormatMessage(message);
                // The survivor named in place of @ is also the one who walks into the next scene,
                // so the message and the scene agree.
                var aliveMember = EmigrantParty.RandomAliveMember();
                message = message.Replace("@", aliveMember.Name);
                EmigrantParty.Weapon = EmigrantParty.WagonType.Weapon;
                SwitchTo = new MessageScreen(Game, message, new WalkingIntroPlainsScene(Game, EmigrantParty, aliveMember));
            }
        }

        public override void CheckForWin()
        {
            // The counter is not clamped. The prompt below fires only on the tick it equals zero,
            // and when the steal choice resumes this scene the counter is already below zero, so
            // the question is not asked again.
            messageCounter--;

            if (Powerups.Count == 0)
            {
                if (BackgroundObjects.Count(o => o is AwakeTraveler) == 0 &&
                    EnemyCharacters.Count == 0)
                {
                    // If all three are still asleep, the supplies were taken without a fight. Any
                    // other count means some traveler is no longer a sleeping one, which is
                    // recorded as murder.
                    if (BackgroundObjects.Count(o => o is SleepingTraveler) == NUM_TRAVELERS)
                    {
                        EmigrantParty.DecisionResults.StealingPlainsDecisionResult = StealingPlainsDecisionResult.Stole;

                        var message = EmigrantParty.FormatMessage(STOLE_TRANSITION_MESSAGE);
                        message = PartyMember.FormatMessage(message);
                        SwitchTo = new MessageScreen(Game, message, new TradingPostPlainsTransitionScene(Game, EmigrantParty, PartyMember));
                    }
                    else
                    {
                        EmigrantParty.DecisionResults.StealingPlainsDecisionResult = StealingPlainsDecisionResult.Murdered;

                        var message = EmigrantParty.FormatMessage(MURDERED_TRANSITION_MESSAGE);
                        message = PartyMember.FormatMessage(message);
                        SwitchTo = new MessageScreen(Game, message, new TradingPostPlainsTransitionScene(Game, EmigrantParty, PartyMember));
                    }

                    // Returning here keeps the decision prompt below from overwriting the switch
                    // on the same tick.
                    return;
                }
            }

            if (messageCounter == 0)
            {
                var message = EmigrantParty.FormatMessage(MESSAGE);
                message = PartyMember.FormatMessage(message);

                var stealMessage = EmigrantParty.FormatMessage(STEAL_TRANSITION_MESSAGE);
                stealMessage = PartyMember.FormatMessage(stealMessage);

                Func<Scene> stealScene =
                    () =>
                    {
                        // This runs only when Steal is chosen. A walking character replaces the
                        // stopped one at the same top-left corner, and the message screen leads
                        // back into this same scene object rather than a new one.
                        PlayerCharacter = new EmigrantOnFoot(this, PlayerCharacter.Bounds.Min, PartyMember);

                        return new MessageScreen(Game, stealMessage, this);
                    };

                var dontMessage = EmigrantParty.FormatMessage(DONT_TRANSITION_MESSAGE);
                dontMessage = PartyMember.FormatMessage(dontMessage);

                Func<Scene> dontStealScene =
                    () =>
                    {
                        return new MessageScreen(Game, dontMessage, new TradingPostPlainsTransitionScene(Game, EmigrantParty, PartyMember));
                    };

                // The onDone entries line up with options by index: Steal runs stealScene and
                // Don't runs dontStealScene.
                var onDone = new List<Func<Scene>>();
                onDone.Add(stealScene);
                onDone.Add(dontStealScene);

                var options = new List<string>();
                options.Add("Steal");
                options.Add("Don't");

                var decisionScene = new DecisionScreen(Game, this, options, onDone);

                SwitchTo = new MessageScreen(Game, message, decisionScene);
            }
        }
    }
}
