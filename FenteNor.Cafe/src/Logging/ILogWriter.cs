using System;

namespace FenteNor.Cafe.Logging
{
    /// <summary>
    /// A generic log writer.
    /// Implementations is for documentation, writing to file or database, viewing, etc.
    /// </summary>
    public interface ILogWriter : IDisposable
    {
        string FileFullName { get; }
        bool Enabled { get; }
        /// <summary>
        /// Optional parameters let Log call it with only a message; an indentLevel of -1 means none
        /// given.
        /// </summary>
        int Write(string message, LogImportance logImportance = LogImportance.Info,
            LogIndentChangeKind logIndentChangeKind = LogIndentChangeKind.Unchanged,
            int indentLevel = -1, Exception exception = null,
            LogMessageFormat logMessageFormat = LogMessageFormat.OptionDefault);
    }
}
