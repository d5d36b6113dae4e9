/*
 * Storage screen that writes Game.SaveState as XML to the save file once the base selection
 * reports it is ready, replacing any existing file. Success moves on to the next scene. Failure
 * clears the selected device and returns to waiting. It then shows, after a one-second wait over
 * the previous scene, a dialog whose OK leads to the next scene and whose Retry returns here. With
 * no device selected, the constructor skips straight to the next scene.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Storage;
using System.IO;
using System.Xml.Serialization;

namespace WagonAdventure
{
	public class SaveScreen : StorageSelectionScreen
	{
		public SaveScreen(Scene previous, Scene next)
			: base(previous, next)
		{
			if (Game.SelectedDevice == null)
				SwitchTo = next;
		}

		/// <summary>
		/// Returns false when there is no device, the device is disconnected, the container is null
		/// or any exception is thrown. It returns true only after the file is written and the
		/// container is disposed.
		/// </summary>
		private bool Save()
		{
			if (Game.SelectedDevice != null && Game.SelectedDevice.IsConnected)
			{
				try
				{
					// The asynchronous open is waited on at once, so this method blocks until the
					// container is available.
					IAsyncResult opener = Game.SelectedDevice.BeginOpenContainer(CONTAINER_NAME, null, null);
					opener.AsyncWaitHandle.WaitOne();
					StorageContainer container = Game.SelectedDevice.EndOpenContainer(opener);
					opener.AsyncWaitHandle.Close();

					if (container != null)
					{
						// An existing save is deleted first, so CreateFile starts from an empty
						// file.
						if (container.FileExists(SAVE_FILE))
							container.DeleteFile(SAVE_FILE);
						Stream stream = container.CreateFile(SAVE_FILE);

						XmlSerializer serializer = new XmlSerializer(typeof(SaveState));
						serializer.Serialize(stream, Game.SaveState);

						stream.Close();
						container.Dispose();
						return true;
					}
					else
						return false;
				}
				catch (Exception)
				{
					return false;
				}
			}
			else
				return false;
		}

		public override void Update(ControlState controlState)
		{
			base.Update(controlState);

			if (State == StorageSelectionScreenState.ReadytoSaveOrLoad)
			{
				bool result = Save();
				// Resetting elapsed time keeps the blocking save from being treated as a long
				// frame.
				Game.ResetElapsedTime();
				if (result)
					SwitchTo = Next;
				else
				{
					Game.SelectedDevice = null;
					// Leaving the ready state stops Update from trying to save again on every
					// frame.
					State = StorageSelectionScreenState.Waiting;

					string saveErrorMessage = "Error writing save file.  Saving and loading will be disabled.";
					List<Scene> saveErrorScenesAsList = new List<Scene>();
					List<string> saveErrorButtonsAsList = new List<string>();
					saveErrorScenesAsList.Add(Next);
					saveErrorButtonsAsList.Add("OK");
					saveErrorScenesAsList.Add(this);
					saveErrorButtonsAsList.Add("Retry");

					SwitchTo = new WaitScreen(1.0, Previous, new ConfirmationDialogScreen(Game, saveErrorMessage, saveErrorButtonsAsList, saveErrorScenesAsList));
				}
			}
		}
	}
}
