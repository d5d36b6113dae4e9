/*
 * A timed plains scene that counts down while the party's wagon is set up to do nothing. When the
 * count runs out, it picks a living party member and formats a message with both the party's and
 * that member's details. It then queues that message, followed by an on-foot plains scene for the
 * chosen member.
 */
using Microsoft.Xna.Framework;

namespace WagonAdventure
{
    /// <summary>
    /// A scene on the plains in which the broken wagon cannot fight, after which a party member leaves on foot.
    /// </summary>
    public class BrokenWagonPlainsScene : ActionScene
    {
        public const string   TRANSITION_MESSAGE = "* left the wagon to walk to the nearest trading post, miles away.";
        public const string   GAME_OVER_MESSAGE = "Their journey ended there.";
        /// <summary>
        /// The wait in seconds, converted to ticks in the constructor.
        /// </summary>
        public const int      TIME = 3;

        // === State ===
        private int           counter;

        // === Constructors ===
        public BrokenWagonPlainsScene(Game game, EmigrantParty emigrantParty) : base(game, emigrantParty)
        {
            PlayerCharacter = new PeacefulWagon(this, Vector2.Zero);
            Backdrop = new PlainsBackdrop(this);

            // Center the player character
            PlayerCharacter.MoveCenterTo(PlayArea.Center);

            // With 3 seconds, this is three times the tick rate; CheckForWin spends one tick per
            // call.
            counter = TIME * Game.TICKS_PER_SECOND;
        }

        /// <summary>
        /// On a loss, it shows the party-formatted closing line and then the game-over screen.
        /// </summary>
        public override void GameOver()
        {
            string message = this.EmigrantParty.FormatMessage(GAME_OVER_MESSAGE);
            SwitchTo = new MessageScreen(this.Game, message, new GameOverScreen(this.Game));
        }

        public override void CheckForWin()
        {
            // Clamping at zero keeps the counter from going negative, so the switch below is set
            // again on every later call.
            counter = System.Math.Max(counter - 1, 0);
            if (counter == 0)
            {
                PartyMember member = this.EmigrantParty.RandomAliveMember();
                // The message is formatted twice: first with party details, then with the chosen
                // member's details for the * placeholder.
                string message = EmigrantParty.FormatMessage(TRANSITION_MESSAGE);
                message = member.FormatMessage(message);
                SwitchTo = new MessageScreen(this.Game, message, new WalkingIntroPlainsScene(this.Game, this.EmigrantParty, member));
            }
        }
    }
}
