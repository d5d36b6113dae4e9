/*
 * Lists key bindings for shooting and the four shoot directions, plus buttons to go to movement
 * remapping and to finish. While one binding button is capturing a key, only that button gets
 * input and the menu layout is refreshed after it. Otherwise the whole menu handles input. Both
 * exit buttons first copy every button's key into SaveState. Done Editing then checks for
 * conflicts and either saves and returns or asks for confirmation, while the movement button saves
 * and opens MovementRemappingScreen.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System.Collections.Generic;

namespace WagonAdventure
{
    /// <summary>
    /// A screen for remapping shooting controls.
    /// </summary>
    public class ShootingRemappingScreen : Scene
    {
        private VerticalMenu menu;
        private KeyMappingButton shootUpButton;
        private KeyMappingButton shootDownButton;
        private KeyMappingButton shootLeftButton;
        private KeyMappingButton shootRightButton;
        private KeyMappingButton shootButton;
        private TextButton movementButton;
        private TextButton backButton;
        private Scene returnScene;

        public ShootingRemappingScreen(Game game, Scene returnScene)
            : base(game)
        {
            this.returnScene = returnScene;
            menu = new VerticalMenu(Game, Game.TitleSafeArea);
            // Each button starts from the key currently stored in SaveState.
            shootButton = new KeyMappingButton(Game, Vector2.Zero, "Shoot", Game.SaveState.ShootKey);
            menu.Items.Add(shootButton);
            shootUpButton = new KeyMappingButton(Game, Vector2.Zero, "Shoot Up", Game.SaveState.ShootUpKey);
            menu.Items.Add(shootUpButton);
            shootDownButton = new KeyMappingButton(Game, Vector2.Zero, "Shoot Down", Game.SaveState.ShootDownKey);
            menu.Items.Add(shootDownButton);
            shootLeftButton = new KeyMappingButton(Game, Vector2.Zero, "Shoot Left", Game.SaveState.ShootLeftKey);
            menu.Items.Add(shootLeftButton);
            shootRightButton = new KeyMappingButton(Game, Vector2.Zero, "Shoot Right", Game.SaveState.ShootRightKey);
            menu.Items.Add(shootRightButton);
            movementButton = new TextButton(Game, Vector2.Zero, "Movement...");
            menu.Items.Add(movementButton);
            backButton = new TextButton(Game, Vector2.Zero, "Done Editing");
            menu.Items.Add(backButton);
            menu.Selected = true;
            menu.SelectedIndex = 0;
        }

        /// <summary>
        /// Writes all five keys at once. In this screen SaveState changes only here, never while a
        /// key is being captured.
        /// </summary>
        public void CopyMappingToSaveState()
        {
            Game.SaveState.ShootKey = shootButton.Key;
            Game.SaveState.ShootUpKey = shootUpButton.Key;
            Game.SaveState.ShootDownKey = shootDownButton.Key;
            Game.SaveState.ShootLeftKey = shootLeftButton.Key;
            Game.SaveState.ShootRightKey = shootRightButton.Key;
        }

        public override void Update(ControlState state)
        {
            base.Update(state);
            // Input goes only to the capturing button, so the menu cannot move the selection or
            // press another item while a key is being captured.
            if (shootButton.Remapping)
            {
                shootButton.Update(state);
                menu.UpdateLayout();
            }
            else if (shootUpButton.Remapping)
            {
                shootUpButton.Update(state);
                menu.UpdateLayout();
            }
            else if (shootDownButton.Remapping)
            {
                shootDownButton.Update(state);
                menu.UpdateLayout();
            }
            else if (shootLeftButton.Remapping)
            {
                shootLeftButton.Update(state);
                menu.UpdateLayout();
            }
            else if (shootRightButton.Remapping)
            {
                shootRightButton.Update(state);
                menu.UpdateLayout();
            }
            else
            {
                menu.Update(state);
            }

            if (backButton.ButtonPressed)
            {
                CopyMappingToSaveState();
                // ConflictingMapping runs after the copy, so it checks the keys currently shown on
                // the buttons.
                if (Game.SaveState.ConflictingMapping())
                {
                    //We should warn the player.
                    List<string> options = new List<string>();
                    // Options and targets pair by index: OK leads to a SaveScreen that returns to
                    // returnScene, and Cancel comes back to this same screen instance.
                    options.Add("OK");
                    options.Add("Cancel");
                    List<Scene> targets = new List<Scene>();
                    targets.Add(new SaveScreen(this, returnScene));
                    targets.Add(this);
                    SwitchTo = new ConfirmationDialogScreen(Game, KeyMappingButton.CONFLICT_MESSAGE, options, targets);
                    return;
                }
                else
                {
                    SwitchTo = new SaveScreen(this, returnScene);
                    return;
                }
            }

            if (movementButton.ButtonPressed)
            {
                CopyMappingToSaveState();
                // Movement remapping is given returnScene rather than this screen, so finishing
                // there goes straight back past this one.
                SwitchTo = new SaveScreen(this, new MovementRemappingScreen(Game, returnScene));
            }
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            // No backdrop or black panel is drawn here, unlike the other option screens.
            menu.Draw(spriteBatch);
            DrawCursor(spriteBatch);
        }
    }
}
