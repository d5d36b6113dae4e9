using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace WagonAdventure
{
  public class LoadScreen : StorageSelectionScreen
  {
    public LoadScreen(Scene previous, Scene next)
      : base(previous, next)
    {
      // Nothing to do
    }

    /// <summary>
    /// Returns true when the save was read or the slot is empty; false for no device, no container,
    /// a null result or any exception.
    /// </summary>
    private bool Load()
    {
      if (Game.SelectedDevice != null && Game.SelectedDevice.IsConnected)
      {
        try
        {
          // Load from a file stream
          IAsyncResult result = Game.SelectedDevice.BeginOpenContainer(
            CONTAINER_NAME,
            null,
            null
          );

          // Wait for the IO operation to complete
          result.AsyncWaitHandle.WaitOne();

          // Get the game save container.
          StorageContainer container = Game.SelectedDevice.EndOpenContainer(result);

          // Close the wait handle.
          result.AsyncWaitHandle.Close();

          if (container != null)
          {
            // Only deserialize from the file if it exists.
            // An unoccupied slot has no save file.
            if (!container.FileExists(SAVE_FILE))
            {
              container.Dispose();
              return true;
            }
            else
            {
              Stream stream = container.OpenFile(SAVE_FILE, FileMode.Open);

              XmlSerializer serializer = new XmlSerializer(typeof(SaveState));
              Game.SaveState = (SaveState)serializer.Deserialize(stream);

              stream.Close();
              container.Dispose();

              // A null result is replaced by a fresh, sanitized state, and still reports failure.
              if (Game.SaveState == null)
              {
                // Can't load the file -- the file format has probably changed.
                Game.SaveState = new SaveState();
                Game.SaveState.Sanitize();
                Game.MusicVolumeChanged();
                return false;
              }
              else
              {
                // Sanitized before the music volume is applied, so the volume read comes from the
                // cleaned state.
                Game.SaveState.Sanitize();
                Game.MusicVolumeChanged();
                return true;
              }
            }
          }
          else
          {
            // Unable to open container
            return false;
          }
        }
        catch (Exception)
        {
          // Unable to load file
          return false;
        }
      }
      else
      {
        // No selected device.  Can't load.
        return false;
      }
    }

    public override void Update(ControlState controlState)
    {
      base.Update(controlState);

      if (State == StorageSelectionScreenState.ReadytoSaveOrLoad)
      {
        // Load the game
        bool success = Load();
        // Resets elapsed time after the blocking load, since time spent waiting here would
        // otherwise count towards the next update.
        Game.ResetElapsedTime();

        if (success)
        {
          // Loaded.  Move on with the flow.
          SwitchTo = Next;
        }
        else
        {
          // Unable to load.  Disable saving and loading.

          // Show a wait screen with a message about being unable to load.
          Game.SelectedDevice = null;
          // Leaves the ready state so this screen does not try to load again before the dialog
          // runs.
          State = StorageSelectionScreenState.Waiting;
          string message = "Error loading save file.  Saving and loading will be disabled.";

          // Show the message, then move on
          List<Scene> nextScenes = new List<Scene>();
          List<string> options = new List<string>();
          nextScenes.Add(Next);
          options.Add("OK");
          nextScenes.Add(this);
          options.Add("Retry");
          // The option lists pair by index: OK goes to Next, Retry comes back to this screen.
          SwitchTo = new WaitScreen(1, Previous, new ConfirmationDialogScreen(Game, message, options, nextScenes));
        }
      }
    }
  }
}
