/*
 * Builds the game with sanitized default settings, then tries to load saved settings before
 * running it. It blocks on the storage device selector and opens the save container. If no save
 * file exists, it defaults to fullscreen at the desktop resolution; otherwise it reads a SaveState
 * from XML with DTDs prohibited and no resolver, then sanitizes it. Any exception in this lookup
 * is swallowed, so the game runs with whatever state was reached. The state is given to the game
 * just before Run, inside a using block.
 */
using System;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure
{
    /// <summary>
    /// The main class.
    /// </summary>
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        static void Main(string[] args)
        {
            SaveState state = new SaveState();
            // Just to be safe, sanitize the settings right away.
            state.Sanitize();
            // MonoGame reads the desktop display mode from the game's window, so the game is made
            // before the settings are read, and is handed them before it runs.
            Game game = new Game(state);

            // Any failure in device, container or file handling falls into the empty catch, and
            // startup carries on.
            try
            {
                IAsyncResult result = Microsoft.Xna.Framework.Storage.StorageDevice.BeginShowSelector(null, null);
                // Each Begin/End pair is made synchronous by waiting on its handle, which is
                // closed once the result has been taken.
                result.AsyncWaitHandle.WaitOne();

                Microsoft.Xna.Framework.Storage.StorageDevice device =
                    Microsoft.Xna.Framework.Storage.StorageDevice.EndShowSelector(result);

                result.AsyncWaitHandle.Close();

                // A null or disconnected device skips loading and keeps the sanitized defaults.
                if(device != null && device.IsConnected)
                {
                    result = device.BeginOpenContainer(StorageSelectionScreen.CONTAINER_NAME, null, null);
                    result.AsyncWaitHandle.WaitOne();
                    // Storage container
                    Microsoft.Xna.Framework.Storage.StorageContainer container = device.EndOpenContainer(result);

                    result.AsyncWaitHandle.Close();

                    if(container != null)
                    {
                        // Check if the file exists
                        if (!container.FileExists(StorageSelectionScreen.SAVE_FILE))
                        {
                            container.Dispose();
                            // Only a first run with no save file gets the desktop resolution and
                            // full screen; a loaded save keeps its own values.
                            state.Resolution = new Resolution(GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Width, GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Height);
                            state.FullScreen = true;
                        }
                        else
                        {
                            System.IO.Stream stream = container.OpenFile(StorageSelectionScreen.SAVE_FILE, System.IO.FileMode.Open);
                            System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(typeof(SaveState));
                            System.Xml.XmlReaderSettings settings = new System.Xml.XmlReaderSettings();
                            // Prohibiting DTDs and clearing the resolver stop the reader from
                            // processing document type definitions or fetching external resources
                            // while it reads the save.
                            settings.DtdProcessing = System.Xml.DtdProcessing.Prohibit;
                            settings.XmlResolver = null;
                            using (System.Xml.XmlReader reader = System.Xml.XmlReader.Create(stream, settings))
                            {
                                // The deserialized object replaces the defaults entirely, so
                                // nothing from the earlier state carries over.
                                state = (SaveState)serializer.Deserialize(reader);
                            }

                            stream.Close();
                            container.Dispose();

                            if (state != null)
                            {
                                // Sanitize runs again on loaded data, since the file can hold any
                                // values.
                                state.Sanitize();
                            }
                        }
                    }
                }

            }
            catch (Exception)
            {
            }

            // The using block disposes the game once Run returns.
            using (game)
            {
                game.SaveState = state;
                game.Run();
            }
        }
    }
}
