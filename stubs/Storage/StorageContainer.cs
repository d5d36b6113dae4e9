// Stand-in for XNA 4.0's Microsoft.Xna.Framework.Storage.StorageContainer: a folder on this
// machine's disk whose files are real files.
using System;
using System.IO;

namespace Microsoft.Xna.Framework.Storage
{
    public sealed class StorageContainer : IDisposable
    {
        private readonly string path;

        internal StorageContainer(string path)
        {
            this.path = path;
        }

        public bool FileExists(string file)
        {
            return File.Exists(Path.Combine(path, file));
        }

        public Stream OpenFile(string file, FileMode mode)
        {
            return File.Open(Path.Combine(path, file), mode);
        }

        public Stream CreateFile(string file)
        {
            return File.Create(Path.Combine(path, file));
        }

        public void DeleteFile(string file)
        {
            File.Delete(Path.Combine(path, file));
        }

        /// <summary>
        /// Does nothing in this stub, so the container stays usable after disposal, unlike XNA's,
        /// which closes it.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
