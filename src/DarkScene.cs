/*
 * Shows a dark on-foot stage in two timed phases driven by CheckForWin. After the first phase it
 * shows a message screen that returns to this same scene. When the second phase's countdown ends,
 * it calls the subclass's Transition. Drawing skips everything except the backdrop and HUD.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure
{
    public abstract class DarkScene : OnFootScene
    {
        public const string DARK_MESSAGE = "It was very dark inside.";
        public const int PHASE_A_TIME = 2;
        public const int PHASE_B_TIME = 1;

        /// <summary>
        /// Countdown in ticks for the current phase, clamped at zero.
        /// </summary>
        private int counter;
        /// <summary>
        /// True during the first phase, before the darkness message is shown.
        /// </summary>
        private bool phaseA;

        public DarkScene(Game game, EmigrantParty emigrantParty, PartyMember partyMember)
            : base(game, emigrantParty, partyMember)
        {
            Backdrop = new DarkBackdrop(this);
            counter = PHASE_A_TIME * Game.TICKS_PER_SECOND;
            phaseA = true;
        }

        public override void CheckForWin()
        {
            counter = System.Math.Max(counter - 1, 0);
            if (counter == 0 && phaseA)
            {
                phaseA = false;
                // Resetting the counter before switching lets the second phase start fresh when
                // the message screen returns here.
                counter = PHASE_B_TIME * Game.TICKS_PER_SECOND;

                string message = EmigrantParty.FormatMessage(DARK_MESSAGE);
                message = PartyMember.FormatMessage(message);

                // The message screen continues to this scene, so its state, including phaseA =
                // false, carries on.
                SwitchTo = new MessageScreen(Game, message, this);
                
            }
            else if (counter == 0)
            {
                Transition();
            }
        }

        public abstract void Transition();

        /// <summary>
        /// Only the backdrop and HUD are drawn, so characters on screen are not rendered.
        /// </summary>
        public override void Draw(SpriteBatch spriteBatch)
        {
            Backdrop.Draw(spriteBatch);
            DrawHUD(spriteBatch);
        }
    }
}
