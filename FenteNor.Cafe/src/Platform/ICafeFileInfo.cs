using System.IO;

namespace FenteNor.Cafe.Platform
{
    /// <summary>
    /// File abstraction supplied by IPlatformProvider; the streams it opens should be released
    /// through Close.
    /// </summary>
    public interface ICafeFileInfo
    {
        /// <summary>
        /// gets the complete path and name of the file
        /// e.g. C:\myFolder\data.xml
        /// </summary>
        string FullName { get; }
        /// <summary>
        /// gets the length in bytes of the file
        /// </summary>
        long Length { get; }
        /// <summary>
        /// determines if a file exists
        /// </summary>
        bool Exists { get; }

        /// <summary>
        /// creates a new file or opens an existing file (truncate) for writing
        /// </summary>
        FileStream Create();
        /// <summary>
        /// open an existing file for reading
        /// </summary>
        FileStream OpenRead();
        /// <summary>
        /// open an existing file for writing
        /// </summary>
        /// <param name="append">if true, start writing at the end of the file, otherwise truncate file</param>
        FileStream OpenWrite(bool append);
        /// <summary>
        /// open an existing file for locking (no permissions for read or write)
        /// </summary>
        FileStream OpenLock();
        /// <summary>
        /// close a file's file stream
        /// </summary>
        void Close(FileStream fileStream);
        /// <summary>
        /// renames this file and its contents
        /// </summary>
        void MoveTo(string destinationFileFullName);
        /// <summary>
        /// deletes a single existing file
        /// </summary>
        void Delete();
        /// <summary>
        /// updates ICafeFileInfo to reflect state of file system
        /// </summary>
        void Refresh();
        /// <summary>
        /// gets a named property value of the file, provided by the platform
        /// </summary>
        /// <returns>property value of file</returns>
        object GetPropertyValue(string name);
    }
}
