/*
 * Wraps one System.IO.DirectoryInfo for a folder path. The existence check refreshes it each time,
 * and the listing members return nothing, rather than throwing, for a folder that does not exist.
 */
using System.IO;

namespace FenteNor.Cafe.Platform
{
    /// <summary>
    /// A folder of the file system, through System.IO.
    /// </summary>
    public class CafeDirectoryInfo : ICafeDirectoryInfo
    {
        private readonly DirectoryInfo directoryInfo;

        public CafeDirectoryInfo(string fullName)
        {
            this.directoryInfo = new DirectoryInfo(fullName);
        }

        public string FullName { get { return this.directoryInfo.FullName; } }

        public bool Exists
        {
            get
            {
                // DirectoryInfo caches Exists, so without Refresh a folder created or removed
                // after construction would report its old state.
                this.directoryInfo.Refresh();
                return this.directoryInfo.Exists;
            }
        }

        public void Create()
        {
            this.directoryInfo.Create();
        }

        public void Delete(bool recursive = false)
        {
            this.directoryInfo.Delete(recursive);
        }

        public bool IsEmpty { get { return !Exists || this.directoryInfo.GetFileSystemInfos().Length == 0; } }

        public string[] FileFullNames { get { return Exists ? Directory.GetFiles(FullName) : new string[0]; } }

        public string[] DirectoryFullNames { get { return Exists ? Directory.GetDirectories(FullName) : new string[0]; } }
    }
}
