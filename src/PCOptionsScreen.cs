/*
 * Options menu drawn over a rafting scene with a random party, which serves as an animated
 * backdrop behind a black panel. Each tick the backdrop gets an empty ControlState, the menu is
 * updated, and the pressed button is handled. Controls and Graphics open sub-screens that receive
 * this screen as their return target. Go Back, or the menu-back input, goes through a SaveScreen
 * to the return scene.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace WagonAdventure
{
    public class PCOptionsScreen : Scene
    {
        private ActionScene backdropScene;

        private VerticalMenu menu;
        private TextButton controlsButton;
        private TextButton graphicsButton;
        private MusicVolumeSlider volumeSlider;
        private TextSpeedSelector textSpeedSelector;
        private TextButton backButton;

        private Scene returnScene;

        public PCOptionsScreen(Game game, Scene returnScene)
            : base(game)
        {
            this.returnScene = returnScene;

            // Uses a random party, not the player's, for the backdrop.
            this.backdropScene = new IntroRaftingScene(this.Game, EmigrantParty.Random(this.Game));

            this.menu = new VerticalMenu(this.Game, this.Game.TitleSafeArea);

            this.controlsButton = new TextButton(this.Game, Vector2.Zero, "Controls");
            this.menu.Items.Add(this.controlsButton);

            this.graphicsButton = new TextButton(this.Game, Vector2.Zero, "Graphics");
            this.menu.Items.Add(this.graphicsButton);

            this.volumeSlider = new MusicVolumeSlider(this.Game, Vector2.Zero);
            this.menu.Items.Add(volumeSlider);

            this.textSpeedSelector = new TextSpeedSelector(this.Game, Vector2.Zero);
            this.menu.Items.Add(this.textSpeedSelector);

            this.backButton = new TextButton(this.Game, Vector2.Zero, "Go Back");
            this.menu.Items.Add(this.backButton);

            menu.Selected = true;
            menu.SelectedIndex = 0;
        }

        public override void Update(ControlState state)
        {
            base.Update(state);

            // An empty ControlState lets the backdrop keep animating without reacting to the
            // player's input.
            this.backdropScene.Update(new ControlState());

            this.menu.Update(state);

            // Leaving takes priority over the other buttons when several register in the same
            // tick.
            if (this.backButton.ButtonPressed || 
                state.MenuBackPressed)
            {
                // When the exit comes from the back input rather than the button, the button's
                // sound is played here.
                if (!this.backButton.ButtonPressed)
                    this.Game.PlaySound(this.backButton.Sound);

                // Goes to a SaveScreen built from this screen and the return scene rather than
                // straight back.
                this.SwitchTo = new SaveScreen(this, this.returnScene);
            }
            else if (this.controlsButton.ButtonPressed)
            {
                this.SwitchTo = new PCControlsOptionsScreen(this.Game, this);
            }
            else if (this.graphicsButton.ButtonPressed)
            {
                this.SwitchTo = new PCGraphicsOptionsScreen(this.Game, this);
            }
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            this.backdropScene.DrawObjects(spriteBatch);

            // overlay for readability
            spriteBatch.Draw(this.Game.SingleWhitePixel, new Rectangle((int)this.Game.TitleSafeArea.Min.X, (int)this.Game.TitleSafeArea.Min.Y,
                (int)this.Game.TitleSafeArea.Width, (int)this.Game.TitleSafeArea.Height), Color.Black);

            this.menu.Draw(spriteBatch);

            DrawCursor(spriteBatch);
        }
    }
}
