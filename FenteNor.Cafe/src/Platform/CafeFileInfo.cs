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

        /// <summary>
        /// Reading is allowed while another opener holds the file's lock.
        /// </summary>
        public FileStream OpenRead()
        {
            return new FileStream(FullName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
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
        /// The lock is a stream open for reading and writing that others may only read through,
        /// so no other opener can lock or write the file until it is closed. Null when the file
        /// is locked already.
        /// </summary>
        public FileStream OpenLock()
        {
            try
            {
                return new FileStream(FullName, FileMode.Open, FileAccess.ReadWrite, FileShare.Read);
            }
            catch (IOException)
            {
                return null;
            }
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
