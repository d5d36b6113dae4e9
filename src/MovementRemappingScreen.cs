/*
 * Lets the player rebind the four movement keys through a vertical menu of key-mapping buttons,
 * plus entries for the shooting controls and for finishing. While any key button is capturing a
 * new key, input goes only to that button; otherwise the menu handles navigation. Leaving copies
 * the buttons' keys into the save state and goes through a SaveScreen. If the save state reports
 * conflicting keys, a confirmation dialog comes first.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace WagonAdventure
{
    public class MovementRemappingScreen : Scene
    {
        private VerticalMenu menu;

        private KeyMappingButton moveUpButton;
        private KeyMappingButton moveDownButton;
        private KeyMappingButton moveLeftButton;
        private KeyMappingButton moveRightButton;

        private TextButton shootingButton;
        
        private TextButton backButton;

        private Scene returnScene;

        public MovementRemappingScreen(Game game, Scene returnScene) : base(game)
        {
            this.returnScene = returnScene;
            
            menu = new VerticalMenu(game, Game.TitleSafeArea);

            // Each button starts from the key currently stored in the save state.
            moveUpButton = new KeyMappingButton(game, Vector2.Zero, "Move Up", game.SaveState.MoveUpKey);
            menu.Items.Add(moveUpButton);

            moveDownButton = new KeyMappingButton(game, Vector2.Zero, "Move Down", game.SaveState.MoveDownKey);
            menu.Items.Add(moveDownButton);

            moveLeftButton = new KeyMappingButton(game, Vector2.Zero, "Move Left", game.SaveState.MoveLeftKey);
            menu.Items.Add(moveLeftButton);

            moveRightButton = new KeyMappingButton(game, Vector2.Zero, "Move Right", game.SaveState.MoveRightKey);
            menu.Items.Add(moveRightButton);

            shootingButton = new TextButton(game, Vector2.Zero, "Shooting...");
            menu.Items.Add(shootingButton);

            backButton = new TextButton(game, Vector2.Zero, "Done Editing");
            menu.Items.Add(backButton);
                        
            menu.Selected = true;
            menu.SelectedIndex = 0;
        }        

        /// <summary>
        /// Writes the current keys of all four buttons into the save state. Both exits call this
        /// before any conflict check or save, so the check sees the new mapping.
        /// </summary>
        public void CopyMappingToSaveState()
        {
            Game.SaveState.MoveUpKey = moveUpButton.Key;
            Game.SaveState.MoveDownKey = moveDownButton.Key;
            Game.SaveState.MoveLeftKey = moveLeftButton.Key;
            Game.SaveState.MoveRightKey = moveRightButton.Key;
        }

        public override void Update(ControlState state)
        {
            base.Update(state);

            // At most one key button takes input per tick, and the menu itself is not updated
            // during capture, so the cursor cannot move away mid-capture. The layout is recomputed
            // on each tick of a capture.
            if (moveUpButton.Remapping)
            {
                moveUpButton.Update(state);
                menu.UpdateLayout();
            }
            else if (moveDownButton.Remapping)
            {
                moveDownButton.Update(state);
                menu.UpdateLayout();
            }
            else if (moveLeftButton.Remapping)
            {
                moveLeftButton.Update(state);
                menu.UpdateLayout();
            }
            else if (moveRightButton.Remapping)
            {
                moveRightButton.Update(state);
                menu.UpdateLayout();
            }
            else
            {
                menu.Update(state);
            }

            // Back is checked before Shooting, so only one exit is taken per tick.
            if (backButton.ButtonPressed)
            {
                CopyMappingToSaveState();
                if (Game.SaveState.ConflictingMapping())
                {
                    List<string> options = new List<string>();
                    options.Add("OK");
                    options.Add("Cancel");
                    // Pairs with options by index: OK saves and returns to returnScene, while
                    // Cancel comes back to this same screen instance with its buttons unchanged.
                    // The new keys are already in the save state either way.
                    List<Scene> results = new List<Scene>();
                    results.Add(new SaveScreen(this, returnScene));
                    results.Add(this);
                    SwitchTo = new ConfirmationDialogScreen(Game, 
                        KeyMappingButton.CONFLICT_MESSAGE, options, results);
                }
                else
                {
                    SwitchTo = new SaveScreen(this, returnScene);
                }
            }
            else if (shootingButton.ButtonPressed)
            {
                CopyMappingToSaveState();
                // Saves first, then opens the shooting screen and passes on the original
                // returnScene.
                SwitchTo = new SaveScreen(this, new ShootingRemappingScreen(Game, returnScene));
            }
        }
                        
        public override void Draw(SpriteBatch spriteBatch)
        {
            menu.Draw(spriteBatch);

            DrawCursor(spriteBatch);
        }
    }
}
