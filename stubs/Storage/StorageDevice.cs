// Stand-in for XNA 4.0's Microsoft.Xna.Framework.Storage, which MonoGame 3.8.3 does not have:
// a small working replacement written from the game's calls. The device is this machine's disk,
// and each container is a per-user folder named after the container.
using System;
using System.IO;
using System.Threading;
using Microsoft.Xna.Framework;

namespace Microsoft.Xna.Framework.Storage
{
    public sealed class StorageDevice
    {
        /// <summary>
        /// The folder that holds the containers: the user's local application data folder
        /// ($XDG_DATA_HOME, else ~/.local/share).
        /// </summary>
        private static string RootPath
        {
            get { return Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create); }
        }

        public bool IsConnected
        {
            get { return Directory.Exists(RootPath); }
        }

        public static IAsyncResult BeginShowSelector(AsyncCallback callback, object state)
        {
            return CompletedResult.Complete(new StorageDevice(), callback, state);
        }

        public static IAsyncResult BeginShowSelector(PlayerIndex player, AsyncCallback callback, object state)
        {
            return BeginShowSelector(callback, state);
        }

        public static StorageDevice EndShowSelector(IAsyncResult result)
        {
            return (StorageDevice)((CompletedResult)result).Value;
        }

        public IAsyncResult BeginOpenContainer(string displayName, AsyncCallback callback, object state)
        {
            string path = Path.Combine(RootPath, displayName);
            Directory.CreateDirectory(path);
            return CompletedResult.Complete(new StorageContainer(path), callback, state);
        }

        public StorageContainer EndOpenContainer(IAsyncResult result)
        {
            return (StorageContainer)((CompletedResult)result).Value;
        }

        /// <summary>
        /// The storage calls finish before they return, so each result is already completed.
        /// </summary>
        private sealed class CompletedResult : IAsyncResult
        {
            private readonly ManualResetEvent waitHandle = new ManualResetEvent(true);

            public object Value { get; private set; }
            public object AsyncState { get; private set; }
            public WaitHandle AsyncWaitHandle { get { return waitHandle; } }
            public bool CompletedSynchronously { get { return true; } }
            public bool IsCompleted { get { return true; } }

            public static IAsyncResult Complete(object value, AsyncCallback callback, object state)
            {
                CompletedResult result = new CompletedResult { Value = value, AsyncState = state };
                if (callback != null)
                    callback(result);
                return result;
            }
        }
    }
}
