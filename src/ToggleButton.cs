using Microsoft.Xna.Framework;

namespace WagonAdventure {
    /// <summary>
    /// A text button that flips labels between ON and OFF.
    /// </summary>
    public class ToggleButton : TextButton {
        #region Fields
        /// <summary>
        /// If true, then the on label should be displayed.
        /// </summary>
        private bool on;

        /// <summary>
        /// The label shown before ON or OFF.
        /// </summary>
        private string label;
        #endregion

        #region Constructors
        /// <summary>
        /// A toggling text button.
        /// </summary>
        /// <param name="game">The game.</param>
        /// <param name="position">Left center position.</param>
        /// <param name="label">The label.</param>
        public ToggleButton(Game game, Vector2 position, string label)
            : base(game, position, label + "  ON") {
            // This starts on to match the "  ON" label passed to the base.
            on = true;
            this.label = label;
        }
        #endregion

        #region Properties
        /// <summary>
        /// True if on.
        /// </summary>
        public bool On {
            get {
                return on;
            }
            set {
                on = value;
                // "  ON" has two spaces and " OFF" has one, so both labels are the same length and
                // the text does not shift when it flips.
                Message = label + (on ? "  ON" : " OFF");
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// If pressed, flip the value. 
        /// </summary>
        /// <param name="state">The control state.</param>
        public override void Update(ControlState state) {
            base.Update(state);
            if (ButtonPressed) {
                // This goes through the property and not the field, so the label is refreshed as
                // well.
                On = !On;
            }
        }
        #endregion
    }
}
