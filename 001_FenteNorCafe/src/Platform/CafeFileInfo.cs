using System.IO;

namespace FenteNor.Cafe.Platform
{
    /// <summary>
    /// A file of the file system, through System.IO.
    /// </summary>
    public class CafeFileInfo : ICafeFileInfo
    {
        private readonly FileInfo fileInfo;

        public CafeFileInfo(string fullName)
        {
            this.fileInfo = new FileInfo(fullName);
        }

        public string FullName { get { return this.fileInfo.FullName; } }
        public long Length { get { return this.fileInfo.Length; } }
        public bool Exists { get { return this.fileInfo.Exists; } }

        public FileStream Create()
        {
            return this.fileInfo.Create();
        }

        public FileStream OpenRead()
        {
            return this.fileInfo.OpenRead();
        }

        /// <summary>
        /// A missing file, and its folder, are created.
        /// </summary>
        public FileStream OpenWrite(bool append)
        {
            Directory.CreateDirectory(this.fileInfo.DirectoryName);
            return new FileStream(FullName, append ? FileMode.Append : FileMode.Create, FileAccess.Write, FileShare.Read);
        }

        /// <summary>
        /// The file stays open with no sharing, so no other opener can read or write it until the
        /// stream is closed.
        /// </summary>
        public FileStream OpenLock()
        {
            return new FileStream(FullName, FileMode.Open, FileAccess.Read, FileShare.None);
        }

        public void Close(FileStream fileStream)
        {
            if (fileStream != null)
            {
                fileStream.Close();
            }
        }

        public void MoveTo(string destinationFileFullName)
        {
            this.fileInfo.MoveTo(destinationFileFullName);
        }

        public void Delete()
        {
            this.fileInfo.Delete();
        }

        public void Refresh()
        {
            this.fileInfo.Refresh();
        }

        /// <summary>
        /// Any public property of System.IO.FileInfo by its name, such as "LastWriteTimeUtc"; null
        /// for an unknown name.
        /// </summary>
        public object GetPropertyValue(string name)
        {
            this.fileInfo.Refresh();
            System.Reflection.PropertyInfo property = typeof(FileInfo).GetProperty(name);
            return property != null ? property.GetValue(this.fileInfo, null) : null;
        }
    }
}
