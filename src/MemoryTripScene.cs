/*
 * An on-foot scene that lasts a fixed number of ticks. The constructor sets the backdrop, centres
 * the player, adds a powerups component and loads the counter. Each Update may spawn a Memory
 * enemy outside the play area before the base update runs, and CheckForWin counts the counter
 * down. At zero the scene moves to a message, then an unlock screen for InvisibleWagonType, then
 * the forest scene. A lost member leads straight to the forest, and a fully dead party leads to
 * game over.
 */
using System;
using System.Linq;

namespace WagonAdventure
{
    /// <summary>
    /// The medium mushroom trip scene - where the emigrant explores his memories
    /// </summary>
    public class MemoryTripScene : OnFootScene
    {
        public const string TRANSITION_MESSAGE = "Hours later * returned to reality and the wagon.";
        public const string GAME_OVER_MESSAGE = "Their journey ended there.  * cried and cried and never regained sanity.";
        public const string MEMBER_LOST_MESSAGE = "* never returned to the wagon, so they decided to carry on without him.";
        public const double MEMORY_P = 0.025;
        /// <summary>
        /// Length of the trip in seconds.
        /// </summary>
        public const int TIME = 20;

        /// <summary>
        /// Ticks left before the trip ends, decremented once per CheckForWin call.
        /// </summary>
        int counter;

        public MemoryTripScene(Game game, EmigrantParty emigrantParty, PartyMember partyMember)
            : base(game, emigrantParty, partyMember)
        {
            Backdrop = new MushroomTripBackdrop(this);
            PlayerCharacter.MoveCenterTo(PlayArea.Center);

            // Some physical shooting powerups too
            Components.Add(new Powerups(this, 3));

            // The seconds are turned into ticks here, so changing TIME changes the trip length
            // with no other edits.
            counter = TIME * Game.TICKS_PER_SECOND;
        }

        public override void GameOver()
        {
            if (EmigrantParty.AllDead)
            {
                string message = PartyMember.FormatMessage(GAME_OVER_MESSAGE);
                SwitchTo = new MessageScreen(Game, message, new GameOverScreen(Game));
                return;
            }
            else
            {
                // The text gets a formatting pass from the party first and from the member second.
                string message = EmigrantParty.FormatMessage(MEMBER_LOST_MESSAGE);
                message = PartyMember.FormatMessage(message);

                // Resets the party to the wagon type's default weapon, dropping whatever the lost
                // member carried.
                EmigrantParty.Weapon = EmigrantParty.WagonType.Weapon;
                SwitchTo = new MessageScreen(Game, message, new GoodDayForestScene(Game, EmigrantParty));
            }
        }

        public override void CheckForWin()
        {
            // Clamped so calls after expiry hold the counter at 0 instead of going negative; each
            // such call sets SwitchTo again.
            counter = Math.Max(counter - 1, 0);
            if (counter == 0)
            {
                string message = EmigrantParty.FormatMessage(TRANSITION_MESSAGE);
                message = PartyMember.FormatMessage(message);
                SwitchTo = new MessageScreen(Game,message,
                    new WagonUnlockScreen(Game, new InvisibleWagonType(Game), new GoodDayForestScene(Game,EmigrantParty)));
            }
        }

        public override void Update(ControlState state)
        {
            // Make memories
            if (Game.Random.NextDouble() > 0.975)
            {
                // Reached on about 2.5% of updates, since NextDouble is above 0.975 roughly one
                // time in 40. The memory is built at the origin and then moved outside the play
                // area.
                Memory memory = new Memory(this, Microsoft.Xna.Framework.Vector2.Zero);
                PlaceOutsidePlayArea(memory);
                EnemyCharacters.Add(memory);
            }

            base.Update(state);
        }
    }
}
