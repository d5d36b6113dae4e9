/*
 * Shows a wagon without wheels that sits still for three seconds. CheckForWin then builds a list
 * of three scene factories: two different randomly chosen wheel-fetching scenarios, followed by a
 * return to GoodDayPlainsScene. Every wheel scene gets the same list and its own index, 0 or 1.
 * Only the first factory is called here, with a random living member, and the rest of the list is
 * left for those scenes to use.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace WagonAdventure
{
    /// <summary>
    /// The wagon has lost both of its wheels.
    /// A party member fetches the wheels through two different scenarios, then returns to the wagon.
    /// Winning goes to good day scene.
    /// </summary>
    public class WheellessWagonPlainsScene
        : ActionScene
    {
        public const string TRANSITION_MESSAGE = "* left the wagon to fetch the wheels.";

        public const string FINISHED_MESSAGE = "* returned to the wagon and put the wheels back in place.";

        public const string GAME_OVER_MESSAGE = "Their journey ended there.";

        /// <summary>
        /// Random.Next(4) gives 0 to 3. Cases 0, 1 and 2 are matched explicitly, and 3 lands on the
        /// default buffalo case.
        /// </summary>
        public const int NUMBER_SCENARIOS = 4;

        public const int TIME = 3;

        private int counter;

        /// <summary>
        /// No scrolling velocity is set, so the wheelless wagon stays where it is placed.
        /// </summary>
        public WheellessWagonPlainsScene(Game game, EmigrantParty emigrantParty)
            : base(game, emigrantParty)
        {
            // Replaces the base player character with the wheelless wagon before it is centred on
            // the play area.
            this.PlayerCharacter = new WheellessWagon(
                this,
                Vector2.Zero);

            this.Backdrop = new PlainsBackdrop(this);

            // Initial player character position (in middle of the backdrop).
            this.PlayerCharacter.MoveCenterTo(this.PlayArea.Center);

            // Wait three seconds, then start.
            this.counter = TIME * Game.TICKS_PER_SECOND;
        }

        public override void GameOver()
        {
            // Formats the ending message through the party even though no member is singled out.
            string message = this.EmigrantParty.FormatMessage(GAME_OVER_MESSAGE);
            this.SwitchTo = new MessageScreen(this.Game, message, new GameOverScreen(this.Game));
        }

        /// <summary>
        /// Wait three seconds, then continue.
        /// </summary>
        public override void CheckForWin()
        {
            this.counter = System.Math.Max(this.counter - 1, 0);
            if (this.counter == 0)
            {
                // Every lambda captures this same list, so entries added after a lambda is created
                // are still visible when it runs.
                List<System.Func<PartyMember, Scene>> sequence = new List<System.Func<PartyMember, Scene>>();

                // Pick a scenario.
                int x = this.Game.Random.Next(NUMBER_SCENARIOS);
                switch (x)
                {
                    case 0:
                        sequence.Add((p) => { return new MessageScreen(this.Game, "The first wheel rolled near a coyote den.", new WagonWheelCoyotesPlainsScene(this.Game, this.EmigrantParty, p, sequence, 0)); });
                        break;

                    case 1:
                        sequence.Add((p) => { return new MessageScreen(this.Game, "The first wheel rolled into a haunted burial site.", new WagonWheelGhostsPlainsScene(this.Game, this.EmigrantParty, p, sequence, 0)); });
                        break;

                    case 2:
                        sequence.Add((p) => { return new MessageScreen(this.Game, "The first wheel rolled into a camp filled with bandits.", new WagonWheelBanditCampPlainsScene(this.Game, this.EmigrantParty, p, sequence, 0)); });
                        break;

                    default:
                        sequence.Add((p) => { return new MessageScreen(this.Game, "The first wheel rolled into a herd of buffalos.", new WagonWheelBuffaloPlainsScene(this.Game, this.EmigrantParty, p, sequence, 0)); });
                        break;
                }

                // Pick a scenario.
                int y = this.Game.Random.Next(NUMBER_SCENARIOS);
                // Rerolls until the second scenario differs from the first. With four options each
                // draw succeeds with probability 3/4, about 4/3 draws on average.
                while (x == y)
                {
                    y = this.Game.Random.Next(NUMBER_SCENARIOS);
                }

                switch (y)
                {
                    case 0:
                        sequence.Add((p) => { return new MessageScreen(this.Game, "The second wheel rolled near a coyote den.", new WagonWheelCoyotesPlainsScene(this.Game, this.EmigrantParty, p, sequence, 1)); });
                        break;

                    case 1:
                        sequence.Add((p) => { return new MessageScreen(this.Game, "The second wheel rolled into a haunted burial site.", new WagonWheelGhostsPlainsScene(this.Game, this.EmigrantParty, p, sequence, 1)); });
                        break;

                    case 2:
                        sequence.Add((p) => { return new MessageScreen(this.Game, "The second wheel rolled into a camp filled with bandits.", new WagonWheelBanditCampPlainsScene(this.Game, this.EmigrantParty, p, sequence, 1)); });
                        break;

                    default:
                        sequence.Add((p) => { return new MessageScreen(this.Game, "The second wheel rolled into a herd of buffalos.", new WagonWheelBuffaloPlainsScene(this.Game, this.EmigrantParty, p, sequence, 1)); });
                        break;
                }

                // The third entry, at index 2, formats the finishing message with the member that
                // is passed in and returns to the good day scene.
                sequence.Add((p) => { return new MessageScreen(this.Game, p.FormatMessage(FINISHED_MESSAGE), new GoodDayPlainsScene(this.Game, this.EmigrantParty)); });

                // Pick party member who will go fetch the wheels.
                PartyMember partyMember = this.EmigrantParty.RandomAliveMember();
                // Invoking sequence[0] right away creates the first wheel scene now, with the
                // chosen member and the complete list.
                this.SwitchTo = new MessageScreen(this.Game, partyMember.FormatMessage(TRANSITION_MESSAGE), sequence[0](partyMember));
            }
        }

    }
}
