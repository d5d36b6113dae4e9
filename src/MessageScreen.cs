using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure
{
    /// <summary>
    /// A scene that's just a blank screen with a message.  Goes to another scene after a few seconds.
    /// </summary>
    public class MessageScreen : Scene
    {
        private TextBox textBox;
        private Scene next;
        private int countdown;

        public MessageScreen(Game game, string message, Scene next)
            : base(game)
        {
            this.textBox = new TextBox(
                this.Game,
                this.Game.TitleSafeArea,
                message);

            this.next = next;

            // 60 frames per second.
            // Base speed is 3 words per second.
            this.countdown = message.Split(' ').Length * Game.TICKS_PER_SECOND / this.Game.SaveState.TextSpeed;
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            base.Draw(spriteBatch);

            this.textBox.Draw(spriteBatch);
        }

        public override void Update(ControlState state)
        {
            // Clamped at zero so SwitchTo keeps being set on every later frame instead of the
            // counter going negative.
            this.countdown = System.Math.Max(this.countdown - 1, 0);
            if (this.countdown == 0)
            {
                this.SwitchTo = this.next;
            }

            base.Update(state);
        }
    }
}
