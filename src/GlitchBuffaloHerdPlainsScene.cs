/*
 * A timed plains scene with a glitched buffalo herd and three power-ups. It counts down for
 * fifteen seconds, then queues its message, followed by the giant angry buffalo scene.
 */
using Microsoft.Xna.Framework;

namespace WagonAdventure
{
    public class GlitchBuffaloHerdPlainsScene : WagonScene
    {
        public const string           TRANSITION_MESSAGE = "Day [Day Number] [Scene Description]";
        public const string           GAME_OVER_MESSAGE = "buffalo wreckage once wagon. party's there as the The played journey ended with the that was a";
        /// <summary>
        /// This chance is handed to the herd component.
        /// </summary>
        public const float            BUFFALO_P = 0.10f;
        public const int              TIME = 15;

        // === State ===
        private int                   counter;

        // === Constructors ===
        public GlitchBuffaloHerdPlainsScene(Game game, EmigrantParty emigrantParty) : base(game, emigrantParty)
        {
            Backdrop = new PlainsBackdrop(this);

            // Places the wagon a third of the way across and at mid-height in the play area.
            PlayerCharacter.MoveCenterTo(new Vector2(PlayArea.Min.X * 2 / 3 + PlayArea.Max.X * 1 / 3, PlayArea.Min.Y * 1 / 2 + PlayArea.Max.Y * 1 / 2));

            // Add components to the scene.
            Components.Add(new GlitchBuffaloHerd(this, BUFFALO_P));
            // Adds the power-ups component with an argument of 3.
            Components.Add(new Powerups(this, 3));

            // Setup the scroll speed
            ScrollingVelocity = new Vector2(-1, 0);

            // Fifteen seconds converted to ticks.
            counter = TIME * Game.TICKS_PER_SECOND;
        }

        // === Methods ===
        public override void GameOver()
        {
            // Shows the fixed closing text unformatted, then the game-over screen.
            SwitchTo = new MessageScreen(this.Game, GAME_OVER_MESSAGE, new GameOverScreen(this.Game));
        }

        public override void CheckForWin()
        {
            // Counts down once per call, clamped at zero; at zero the switch is set on every call.
            counter = System.Math.Max(counter - 1, 0);
            if (counter == 0)
            {
                string message = this.EmigrantParty.FormatMessage(TRANSITION_MESSAGE);
                SwitchTo = new MessageScreen(this.Game, message, new GiantAngryBuffaloPlainsScene(this.Game, this.EmigrantParty));
            }
        }
    }
}
