/*
 * A state machine that gets a storage device through XNA's StorageDevice selector, while drawing
 * the previous scene underneath. In Waiting, a missing or disconnected device starts the selector
 * and moves to SelectingStorage. Otherwise the state becomes ReadytoSaveOrLoad. In SigningIn, no
 * signed-in gamer returns to Waiting with a confirmation dialog. A signed-in gamer gets the
 * selector opened for that player. SelectingStorage polls the async result and handles the chosen
 * device. SigningIn is never entered in this class, only through the public State setter.
 */
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Storage;
using Microsoft.Xna.Framework.Graphics;

using System;
using System.Collections.Generic;

namespace WagonAdventure
{
    /// <summary>
    /// Shows storage devices.  Obtained at runtime
    /// </summary>
    public class StorageSelectionScreen : Scene
    {
        public const string SAVE_FILE = "save.xml";

        /// <summary>
        /// Container that save is stored at
        /// </summary>
        public const string CONTAINER_NAME = "WagonAdventure";
        
 
        /// <summary>
        /// Scene before this storage device scene
        /// </summary>
        private Scene previous;

        /// <summary>
        /// Scene after this storage device scene
        /// </summary>
        private Scene next;

        /// <summary>
        /// State of storage selection process
        /// </summary>
        private StorageSelectionScreenState state;

        /// <summary>
        /// Waiting for device async
        /// </summary>
        private IAsyncResult result;
        

        /// <summary>
        /// Game comes from the previous scene, so previous must not be null.
        /// </summary>
        public StorageSelectionScreen(Scene previous, Scene next)
            : base(previous.Game)
        {
            state = StorageSelectionScreenState.Waiting;
            this.previous = previous;
            this.next = next;
        }

        public StorageSelectionScreenState State
        {
            get { return state; }
            set { state = value; }
        }

        public Scene Previous
        {
            get { return previous; }
        }

        public Scene Next
        {
            get { return next; }
        }

        /// <summary>
        /// Draws only the previous scene, so this screen adds no visuals of its own.
        /// </summary>
        public override void Draw(SpriteBatch spriteBatch)
        {
            previous.Draw(spriteBatch);
        }

        /// <summary>
        /// Update
        /// </summary>
        /// <param name="controlState"></param>
        public override void Update(ControlState controlState)
        {
            bool gamerSignedOut = false;

            // if not yet selecting or ready to save/load
            if (state == StorageSelectionScreenState.Waiting &&
                !gamerSignedOut)
            {
                if (Game.SelectedDevice == null || !Game.SelectedDevice.IsConnected)
                {
                    // A stale, disconnected device is cleared before the selector is shown again.
                    Game.SelectedDevice = null;
                    try
                    {
                        // Null callback and state: the result is polled in SelectingStorage
                        // instead. If this throws, the state stays Waiting and the next Update
                        // tries again.
                        result = StorageDevice.BeginShowSelector(null, null);
                        state = StorageSelectionScreenState.SelectingStorage;
                    }
                    catch (Exception)
                    {
                        // Do nothing
                    }
                }
                else
                    State = StorageSelectionScreenState.ReadytoSaveOrLoad;
            }


                // if signing in
            else if (state == StorageSelectionScreenState.SigningIn &&
                     !gamerSignedOut)
            {
                // No gamer signed in at the selected player index means there is no profile to
                // store against.
                if (Gamer.SignedInGamers[Game.SelectedPlayerIndex] == null)
                {
                    // Reset before the dialog so that Cancel, which returns to this screen, starts
                    // over from Waiting.
                    state = StorageSelectionScreenState.Waiting;

                    String message = "If you do not sign in to a profile then saving and loading will be disabled.";
                    // Scenes and options are paired by index: OK goes on to next without storage,
                    // and Cancel comes back here to retry.
                    List<Scene> scenes = new List<Scene>();
                    List<String> options = new List<String>();
                    scenes.Add(next);
                    options.Add("OK");
                    scenes.Add(this);
                    options.Add("Cancel");
                    SwitchTo = new ConfirmationDialogScreen(Game, message, options, scenes);
                }
                else
                {
                    try
                    {
                        result = StorageDevice.BeginShowSelector(Game.SelectedPlayerIndex, null, null);
                        state = StorageSelectionScreenState.SelectingStorage;
                    }
                    catch (Exception)
                    {
                        // Do nothing
                    }
                }
            }

                // if selecting storage
            else if (state == StorageSelectionScreenState.SelectingStorage)
            {
                // Polled on each Update. Only a completed result is passed to EndShowSelector.
                if (result.IsCompleted)
                {
                    Game.SelectedDevice = StorageDevice.EndShowSelector(result);

                    // if there's no selected device or device was disconnected
                    if (Game.SelectedDevice == null || !Game.SelectedDevice.IsConnected)
                    {
                        // A null or disconnected result clears the device, returns to Waiting and
                        // offers the same OK/Cancel choice as the sign-in case.
                        Game.SelectedDevice = null;
                        state = StorageSelectionScreenState.Waiting;

                        String message = "If you do not select a connected storage device then saving and loading will be disabled.";
                        List<Scene> scenes = new List<Scene>();
                        List<String> options = new List<String>();
                        scenes.Add(next);
                        options.Add("OK");
                        scenes.Add(this);
                        options.Add("Cancel");
                        SwitchTo = new ConfirmationDialogScreen(Game, message, options, scenes);
                    }
                    else
                        state = StorageSelectionScreenState.ReadytoSaveOrLoad;
                }
            }
        }
    }
}
