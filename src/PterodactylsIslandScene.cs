/*
 * An island scene on foot for one party member, with pterodactyls and three power-ups. After
 * fifteen seconds, it moves the same member on to the raptor island scene. If the member dies
 * while others live, the party leaves that member behind, gets the wagon type's weapon back, and
 * goes on to the mountain-pass transition. If everyone is dead, the game-over screen follows.
 */
using Microsoft.Xna.Framework;

namespace WagonAdventure
{
    public class PterodactylsIslandScene : OnFootScene
    {
        public const string     TRANSITION_MESSAGE = "It seemed the island had an isolated ecosystem in which dinosaurs never went extinct.";
        public const string     GAME_OVER_MESSAGE = "Their journey ended there.";
        public const string     MEMBER_LOST_MESSAGE = "When * did not return to the wagon they left the island without him, swimming on to the shore of the river.";
        public const int        TIME = 15;
        /// <summary>
        /// The chance handed to the pterodactyl component.
        /// </summary>
        public const double     PTERODACTYL_P = 0.0175;

        // === State ===
        private int             counter;

        // === Constructors ===
        public PterodactylsIslandScene(Game game, EmigrantParty emigrantParty, PartyMember partyMember) : base(game, emigrantParty, partyMember)
        {
            Backdrop = new IslandBackdrop(this);

            // Center the player character
            PlayerCharacter.MoveCenterTo(PlayArea.Center);

            // Add components to the scene.
            Components.Add(new Pterodactyls(this, PTERODACTYL_P));
            Components.Add(new Powerups(this, 3));
            counter = TIME * Game.TICKS_PER_SECOND;
        }

        // === Methods
        public override void GameOver()
        {
            // Chooses between a full game over and carrying on without this member.
            if (this.EmigrantParty.AllDead)
            {
                string gameOverMessage = this.PartyMember.FormatMessage(GAME_OVER_MESSAGE);
                SwitchTo = new MessageScreen(this.Game, gameOverMessage, new GameOverScreen(this.Game));
            }
            else
            {
                // Someone is still in the wagon
                string message = EmigrantParty.FormatMessage(MEMBER_LOST_MESSAGE);
                // Fills in party details first, then the lost member's details.
                message = this.PartyMember.FormatMessage(message);
                // Gives back the wagon type's weapon, because the party returns to wagon travel.
                this.EmigrantParty.Weapon = this.EmigrantParty.WagonType.Weapon;
                SwitchTo = new MessageScreen(this.Game, message, new MountainPassTransitionScene(this.Game, this.EmigrantParty));
            }
        }

        public override void CheckForWin()
        {
            // Counts down once per call, clamped at zero.
            counter = System.Math.Max(counter - 1, 0);
            if (counter == 0)
            {
                string message = EmigrantParty.FormatMessage(TRANSITION_MESSAGE);
                message = this.PartyMember.FormatMessage(message);
                // The same party member carries on into the next island scene.
                SwitchTo = new MessageScreen(this.Game, message, new RaptorIslandScene(this.Game, this.EmigrantParty, this.PartyMember));
            }
        }
    }
}
