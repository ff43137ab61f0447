using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;
using FenteNor.Cafe.DataTypes;
using FenteNor.Cafe.Platform;

namespace FenteNor.Cafe.Logging
{
    /// <summary>
    /// Class LogWriter.
    /// </summary>
    public class LogWriter
        : ILogWriter
    {
        /// <summary>
        /// The log thread infos
        /// </summary>
        private IDictionary<int, LogThreadInfo> logThreadInfos = new Dictionary<int, LogThreadInfo>();

        /// <summary>
        /// The platform provider
        /// </summary>
        private IPlatformProvider platformProvider;

        /// <summary>
        /// The file stream
        /// </summary>
        private FileStream fileStream;

        /// <summary>
        /// The stream writer
        /// </summary>
        private StreamWriter streamWriter;

        /// <summary>
        /// The insert empty line for new session
        /// </summary>
        private bool insertEmptyLineForNewSession;

        /// <summary>
        /// Initializes a new instance of the <see cref="LogWriter" /> class.
        /// </summary>
        /// <param name="moduleName">Name of the module.</param>
        /// <param name="folderBaseFullName">Full name of the folder base.</param>
        /// <param name="platformProvider">The platform provider.</param>
        public LogWriter(
            string moduleName,
            string folderBaseFullName,
            IPlatformProvider platformProvider
        )
        {
            this.ModuleName = moduleName;

            // With a base folder C:\App and module Orders the log is
            // C:\App\Logging\Orders.log.txt. The name is fixed here, so a later change to
            // ModuleName does not move the file.
            FileFullName = Path.Combine(folderBaseFullName, LogConstants.LogFolderName, (moduleName + LogConstants.LogFileNameEnding));
            this.platformProvider = platformProvider;

            // The limit is 10,000,000 bytes in decimal, not 10,485,760. Rotation happens only once
            // the file is strictly larger than this.
            MaxLogFileSize = LogConstants.DefaultMaxLogFileSize;
            // This class sets the counter only here and never reads it.
            LogChangeCounter = -1;
            // This is the zero value of the enum. Each importance is tested with HasFlag, so until
            // ReadLogSettings assigns a level, only an importance mapped to a zero-valued flag
            // passes. Enabled also starts false, so nothing is written until the settings turn it
            // on.
            this.LogLevel = default(LogLevel);
        }

        /// <summary>
        /// Dispose.
        /// </summary>
        public void Dispose()
        {
            // CloseLogFile does nothing when no writer is open, so a second Dispose has no effect.
            CloseLogFile();
        }

        /// <summary>
        /// Gets or sets the file full name.
        /// </summary>
        /// <value>The file full name.</value>
        public String FileFullName { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="FenteNor.Cafe.Logging.ILogWriter" /> is enabled.
        /// </summary>
        /// <value><c>true</c> if enabled; otherwise, <c>false</c>.</value>
        public bool Enabled { get; set; }

        /// <summary>
        /// Writes the specified message.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="logImportance">The log importance.</param>
        /// <param name="logIndentChangeKind">Kind of the log indent change.</param>
        /// <param name="indentLevel">The indent level.</param>
        /// <param name="exception">The exception.</param>
        /// <param name="logMessageFormat">The log message format.</param>
        /// <returns>The LogIndentLevel just before changing the LogIndentLevel according the specified LogIndentChangeKind.</returns>
        [DebuggerStepThrough()]
        public Int32 Write(
            String message,
            LogImportance logImportance = LogImportance.Info,
            LogIndentChangeKind logIndentChangeKind = LogIndentChangeKind.Unchanged,
            Int32 indentLevel = -1,
            Exception exception = null,
            LogMessageFormat logMessageFormat = LogMessageFormat.OptionDefault
        )
        {
            // Stays 0 when the entry is filtered out, so the return value equals the thread's
            // indent only for entries that were written.
            Int32 oldIndentLevel = 0;

            // logThreadInfos is a plain Dictionary, so Write serializes its use under this lock.
            // The lock also keeps settings read, rotation, open and the write of one entry
            // together, so entries from different threads do not interleave.
            lock (this)
            {
                // We always read the log settings to know if we are suppose to log
                ReadLogSettings();

                // We only do logging if the log settings say we are Enabled and the concerning log importance is enabled
                if (Enabled && IsLogImportanceEnabled(logImportance))
                {
                    // Rotation must run before OpenLogFile. When the file is too large,
                    // BackUpLogFile closes the writer, and OpenLogFile then creates a fresh file
                    // under the same name.
                    BackUpLogFile();

                    // Yes, we do probably open the correct file, because the settings could have changed.
                    OpenLogFile();

                    // A file that could not be opened drops the entry; the next Write tries again.
                    if (streamWriter == null)
                    {
                        return oldIndentLevel;
                    }

                    // Looking up an existing entry also refreshes its LastUsedTimeUtc, which
                    // decides eviction.
                    LogThreadInfo logThreadInfo = CurrentLogThreadInfo;

                    // If indent is changed we first see if we are suppose to specify one, and if yes, do this before anything else.
                    oldIndentLevel = logThreadInfo.IndentLevel;
                    // An indentLevel of -1 means none was given, and Set is then ignored. The
                    // level returned is read before this step, so callers get the level from
                    // before Set, Increment and Decrement.
                    if (logIndentChangeKind.HasFlag(LogIndentChangeKind.Set) && (-1 != indentLevel))
                    {
                        // Only these two importances apply a specified level; any other importance
                        // ignores Set.
                        if (logImportance == LogImportance.ExceptionCaught)
                        {
                            // A caught exception is logged one level deeper than the given level.
                            // For example, a given level of 3 is written at 4.
                            CurrentLogThreadInfo.IndentLevel = indentLevel + 1;
                        }
                        else if (logImportance == LogImportance.Leave)
                        {
                            CurrentLogThreadInfo.IndentLevel = indentLevel;
                        }
                    }

                    // If this is the first write for this session we insert an empty line for clarity.
                    if (insertEmptyLineForNewSession)
                    {
                        // insertEmptyLineForNewSession is set only when OpenLogFile found an
                        // existing file. A brand-new file therefore does not start with a blank
                        // line.
                        AppendText("\r\n");
                        insertEmptyLineForNewSession = false;
                    }

                    // Write out according the log message format
                    Boolean prependSpace = false;
                    // Each helper returns true once anything has been written, so later fields get
                    // a leading space, and the flag never goes back to false. With Thread,
                    // LogImportance, MessageSeparator and Message on thread 7, the line reads "07
                    // INFO; Saved".
                    prependSpace = AppendDateAndTime(logThreadInfo, logMessageFormat, prependSpace);
                    prependSpace = AppendThread(logThreadInfo, logMessageFormat, prependSpace);
                    prependSpace = AppendIndent(logThreadInfo, logMessageFormat, prependSpace);
                    prependSpace = AppendLogImportance(logImportance, logMessageFormat, prependSpace);
                    prependSpace = AppendMessageSeparator(logMessageFormat, prependSpace);
                    prependSpace = AppendMessage(message, logMessageFormat, prependSpace);
                    prependSpace = AppendException(exception, logMessageFormat, prependSpace);
                    // The stack trace always begins on a new line, whatever was written before it.
                    AppendStackTrace(exception, logMessageFormat);

                    // Add a new line if format command
                    if (logMessageFormat.HasFlag(LogMessageFormat.NewLine))
                    {
                        // Without the NewLine flag the next entry continues on the same line.
                        AppendText("\r\n");
                    }

                    // Flush so if we crash the log file contains the log writing we just made.
                    streamWriter.Flush();

                    // Changing indent level according the LogIndentChangeKind
                    if (logIndentChangeKind.HasFlag(LogIndentChangeKind.Increment))
                    {
                        // Indent changes take effect after the entry is written. An entry with
                        // Increment stays at the outer level and only the following entries are
                        // nested. If both Increment and Decrement are set, they cancel out.
                        logThreadInfo.IndentLevel = logThreadInfo.IndentLevel + 1;
                    }
                    if (logIndentChangeKind.HasFlag(LogIndentChangeKind.Decrement))
                    {
                        logThreadInfo.IndentLevel = logThreadInfo.IndentLevel - 1;
                    }
                }

                // Return the indent
                return oldIndentLevel;
            }
        }

        /// <summary>
        /// Gets or sets the name of the module.
        /// </summary>
        /// <value>The name of the module.</value>
        public String ModuleName { get; set; }

        /// <summary>
        /// Gets or sets the log level. This is what we last read from the log settings.
        /// </summary>
        /// <value>The log level.</value>
        public LogLevel LogLevel { get; set; }

        /// <summary>
        /// Gets or sets the size of the max log file.
        /// </summary>
        /// <value>The size of the max log file.</value>
        public Int32 MaxLogFileSize { get; set; }

        /// <summary>
        /// Reads the log settings.
        /// </summary>
        protected virtual void ReadLogSettings()
        {
        }

        /// <summary>
        /// Opens the log file.
        /// </summary>
        protected void OpenLogFile()
        {
            // The writer stays open across calls until rotation or Dispose closes it, so the file
            // is opened once per session rather than once per entry.
            if (streamWriter == null)
            {
                try
                {
                    var fi = platformProvider.CreateFileInfo(FileFullName);
                    // The existence check must come before opening, because opening can create the
                    // file.
                    if (fi.Exists)
                    {
                        insertEmptyLineForNewSession = true;
                    }

                    fileStream = fi.OpenWrite(true);
                    streamWriter = new StreamWriter(fileStream);
                }
                catch (Exception)
                {
                    // A failed open leaves streamWriter null, so the next Write tries to open the
                    // file again.
                    ;
                }
            }
        }

        /// <summary>
        /// Closes the log file.
        /// </summary>
        protected void CloseLogFile()
        {
            if (null != streamWriter)
            {
                try
                {
                    // The StreamWriter is flushed first so its buffered text reaches the
                    // FileStream before either is closed.
                    streamWriter.Flush();
                    fileStream.Flush();
                    streamWriter.Close();
                    fileStream.Close();

                    // Clearing both fields is what makes the next OpenLogFile create a new writer.
                    streamWriter = null;
                    fileStream = null;
                }
                catch (Exception)
                {
                    // A failed flush still releases the file, so rotation can move it.
                    try
                    {
                        fileStream.Close();
                    }
                    catch (Exception)
                    {
                        ;
                    }
                    streamWriter = null;
                    fileStream = null;
                }
            }
        }

        /// <summary>
        /// Backs up log file.
        /// </summary>
        protected void BackUpLogFile()
        {
            // This runs on every enabled write, so the file size on disk is checked each time.
            // Because Write flushes every entry, that size includes everything written so far.
            var fi = platformProvider.CreateFileInfo(FileFullName);
            if (fi.Exists)
            {
                // The check runs before the entry is appended, so the file can exceed the limit by
                // at most one entry. For example, a file of exactly 10,000,000 bytes is kept.
                if (MaxLogFileSize < fi.Length)
                {
                    // The writer holds the file open, so it must be closed before the file can be
                    // moved.
                    CloseLogFile();

                    // Only one backup is kept, for example Orders.log.txt.old. An older backup is
                    // deleted to make room for the move.
                    var fiBackup = platformProvider.CreateFileInfo(FileFullName + ".old");
                    if (fiBackup.Exists)
                    {
                        fiBackup.Delete();
                    }
                    // After the move no file exists under FileFullName, so OpenLogFile creates a
                    // new file and does not request the session blank line.
                    fi.MoveTo(FileFullName + ".old");
                }
            }
        }

        /// <summary>
        /// Appends the text.
        /// </summary>
        /// <param name="text">The text.</param>
        protected void AppendText(String text)
        {
            // This requires an open writer. Every caller in this class first goes through
            // OpenLogFile.
            streamWriter.Write(text);
        }

        /// <summary>
        /// Appends the date and time.
        /// </summary>
        /// <param name="logThreadInfo">The log thread information.</param>
        /// <param name="logMessageFormat">The log message format.</param>
        /// <param name="prependSpace">if set to <c>true</c> [prepend space].</param>
        /// <returns>System.Boolean.</returns>
        protected Boolean AppendDateAndTime(LogThreadInfo logThreadInfo, LogMessageFormat logMessageFormat, Boolean prependSpace)
        {
            // The returned flag is the incoming one, or true if this field was written. Every
            // Append helper follows the same pattern.
            Boolean alreadyPrepended = prependSpace;

            if (logMessageFormat.HasFlag(LogMessageFormat.DateTime))
            {
                if (prependSpace)
                {
                    streamWriter.Write(" ");
                }
                // One clock read gives both, so an entry at midnight keeps its date and time together.
                DateTime now = DateTime.Now;
                streamWriter.Write(DateUtil.ToDisplayText(now.Date, DateFormat.Sortable, null));
                streamWriter.Write(" ");
                streamWriter.Write(TimeUtil.ToDisplayText(now, TimeFormat.OptionFull));

                alreadyPrepended = true;
            }
            return alreadyPrepended;
        }

        /// <summary>
        /// Appends the thread.
        /// </summary>
        /// <param name="logThreadInfo">The log thread information.</param>
        /// <param name="logMessageFormat">The log message format.</param>
        /// <param name="prependSpace">if set to <c>true</c> [prepend space].</param>
        /// <returns>System.Boolean.</returns>
        protected Boolean AppendThread(LogThreadInfo logThreadInfo, LogMessageFormat logMessageFormat, Boolean prependSpace)
        {
            Boolean alreadyPrepended = prependSpace;

            if (logMessageFormat.HasFlag(LogMessageFormat.ThreadId))
            {
                if (prependSpace)
                {
                    streamWriter.Write(" ");
                }
                // The format pads to at least two digits: thread 7 becomes "07", and thread 123
                // stays "123".
                streamWriter.Write(logThreadInfo.ThreadId.ToString("00"));

                alreadyPrepended = true;
            }
            return alreadyPrepended;
        }

        /// <summary>
        /// Appends the indent.
        /// </summary>
        /// <param name="logThreadInfo">The log thread information.</param>
        /// <param name="logMessageFormat">The log message format.</param>
        /// <param name="prependSpace">if set to <c>true</c> [prepend space].</param>
        /// <returns>System.Boolean.</returns>
        protected Boolean AppendIndent(LogThreadInfo logThreadInfo, LogMessageFormat logMessageFormat, Boolean prependSpace)
        {
            Boolean alreadyPrepended = prependSpace;

            if (logMessageFormat.HasFlag(LogMessageFormat.Indentation))
            {
                if (prependSpace)
                {
                    streamWriter.Write(" ");
                }
                streamWriter.Write(logThreadInfo.IndentText);

                alreadyPrepended = true;
            }
            return alreadyPrepended;
        }

        /// <summary>
        /// Appends the log importance.
        /// </summary>
        /// <param name="logImportance">The log importance.</param>
        /// <param name="logMessageFormat">The log message format.</param>
        /// <param name="prependSpace">if set to <c>true</c> [prepend space].</param>
        /// <returns>System.Boolean.</returns>
        protected Boolean AppendLogImportance(LogImportance logImportance, LogMessageFormat logMessageFormat, Boolean prependSpace)
        {
            Boolean alreadyPrepended = prependSpace;

            if (logMessageFormat.HasFlag(LogMessageFormat.Importance))
            {
                if (prependSpace)
                {
                    streamWriter.Write(" ");
                }
                switch (logImportance)
                {
                    case LogImportance.Protocol:
                        streamWriter.Write("PROTOCOL");
                        break;
                    case LogImportance.ExceptionCaught:
                        streamWriter.Write("ERROR (EXCEPTION CAUGHT)");
                        break;
                    case LogImportance.ExceptionRethrown:
                        streamWriter.Write("ERROR (EXCEPTION RETHROWN)");
                        break;
                    case LogImportance.Error:
                        streamWriter.Write("ERROR (INTERNAL)");
                        break;
                    case LogImportance.UserError:
                        streamWriter.Write("ERROR");
                        break;
                    case LogImportance.Warning:
                        streamWriter.Write("WARNING (INTERNAL)");
                        break;
                    case LogImportance.UserWarning:
                        streamWriter.Write("WARNING");
                        break;
                    case LogImportance.Enter:
                        streamWriter.Write("ENTER");
                        break;
                    case LogImportance.Leave:
                        streamWriter.Write("LEAVE");
                        break;
                    case LogImportance.Input:
                        streamWriter.Write("INPUT");
                        break;
                    case LogImportance.Output:
                        streamWriter.Write("OUTPUT");
                        break;
                    case LogImportance.Info:
                        streamWriter.Write("INFO");
                        break;
                    case LogImportance.Verbose:
                        streamWriter.Write("VERBOSE");
                        break;
                }

                alreadyPrepended = true;
            }
            return alreadyPrepended;
        }

        /// <summary>
        /// Appends the message separator.
        /// </summary>
        /// <param name="logMessageFormat">The log message format.</param>
        /// <param name="prependSpace">if set to <c>true</c> [prepend space].</param>
        /// <returns>System.Boolean.</returns>
        protected Boolean AppendMessageSeparator(LogMessageFormat logMessageFormat, Boolean prependSpace)
        {
            Boolean alreadyPrepended = prependSpace;

            if (logMessageFormat.HasFlag(LogMessageFormat.MessageSeparator))
            {
                // The separator is written with no space before it, even when prependSpace is set.
                // It sets the flag, so the message after it gets a space, as in "INFO; text".
                streamWriter.Write(";");

                alreadyPrepended = true;
            }
            return alreadyPrepended;
        }

        /// <summary>
        /// Appends the message.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="logMessageFormat">The log message format.</param>
        /// <param name="prependSpace">if set to <c>true</c> [prepend space].</param>
        /// <returns>System.Boolean.</returns>
        protected Boolean AppendMessage(String message, LogMessageFormat logMessageFormat, Boolean prependSpace)
        {
            Boolean alreadyPrepended = prependSpace;

            // A null message writes nothing and leaves the flag unchanged. An empty message still
            // writes its leading space.
            if (null != message && logMessageFormat.HasFlag(LogMessageFormat.Message))
            {
                if (prependSpace)
                {
                    streamWriter.Write(" ");
                }
                streamWriter.Write(message);

                alreadyPrepended = true;
            }
            return alreadyPrepended;
        }

        /// <summary>
        /// Appends the exception.
        /// </summary>
        /// <param name="exception">The exception.</param>
        /// <param name="logMessageFormat">The log message format.</param>
        /// <param name="prependSpace">if set to <c>true</c> [prepend space].</param>
        /// <returns>System.Boolean.</returns>
        protected Boolean AppendException(Exception exception, LogMessageFormat logMessageFormat, Boolean prependSpace)
        {
            Boolean alreadyPrepended = prependSpace;

            // The exception message stays on the same line as the entry text.
            if (null != exception && (null != exception.Message) && logMessageFormat.HasFlag(LogMessageFormat.Exception))
            {
                if (prependSpace)
                {
                    streamWriter.Write(" ");
                }
                streamWriter.Write(exception.Message);

                alreadyPrepended = true;
            }
            return alreadyPrepended;
        }

        /// <summary>
        /// Appends the stack trace of the exception.
        /// </summary>
        /// <param name="exception">The exception.</param>
        /// <param name="logMessageFormat">The log message format.</param>
        /// <returns>System.Boolean.</returns>
        protected Boolean AppendStackTrace(Exception exception, LogMessageFormat logMessageFormat)
        {
            Boolean alreadyPrepended = false;

            if (null != exception && (null != exception.StackTrace) && logMessageFormat.HasFlag(LogMessageFormat.StackTrace))
            {
                streamWriter.Write("\r\n"); // We always want a newline for the stack trace
                streamWriter.Write(exception.StackTrace);

                alreadyPrepended = true;
            }
            return alreadyPrepended;
        }

        /// <summary>
        /// Gets or sets the log change counter.
        /// </summary>
        /// <value>The log change counter.</value>
        protected int LogChangeCounter { get; set; }

        /// <summary>
        /// Determines whether [is log importance enabled] [the specified log importance].
        /// </summary>
        /// <param name="logImportance">The log importance.</param>
        /// <returns><c>true</c> if [is log importance enabled] [the specified log importance]; otherwise, <c>false</c>.</returns>
        protected Boolean IsLogImportanceEnabled(LogImportance logImportance)
        {
            Boolean enabled = false;

            // Each importance tests a single flag of LogLevel. Whether enabling one level also
            // enables another depends only on the bit values of the LogLevel members. An
            // importance not listed here is never written.
            switch (logImportance)
            {
                case LogImportance.Protocol:
                    enabled = this.LogLevel.HasFlag(LogLevel.Protocol);
                    break;
                case LogImportance.ExceptionCaught:
                case LogImportance.ExceptionRethrown:
                case LogImportance.Error:
                case LogImportance.UserError:
                    enabled = this.LogLevel.HasFlag(LogLevel.Errors);
                    break;
                case LogImportance.Warning:
                case LogImportance.UserWarning:
                    enabled = this.LogLevel.HasFlag(LogLevel.Warnings);
                    break;
                case LogImportance.Enter:
                case LogImportance.Leave:
                case LogImportance.Input:
                case LogImportance.Output:
                    enabled = this.LogLevel.HasFlag(LogLevel.EnterLeave);
                    break;
                case LogImportance.Info:
                    enabled = this.LogLevel.HasFlag(LogLevel.Info);
                    break;
                case LogImportance.Verbose:
                    enabled = this.LogLevel.HasFlag(LogLevel.Verbose);
                    break;
            }

            return enabled;
        }

        /// <summary>
        /// Gets the current log thread information.
        /// </summary>
        /// <value>The current log thread information.</value>
        protected LogThreadInfo CurrentLogThreadInfo
        {
            get
            {
                return GetLogThreadInfo(Thread.CurrentThread.ManagedThreadId);
            }
        }

        /// <summary>
        /// Gets the log thread information.
        /// </summary>
        /// <param name="threadId">The thread id.</param>
        /// <returns>LogThreadInfo.</returns>
        private LogThreadInfo GetLogThreadInfo(int threadId)
        {
            LogThreadInfo logThreadInfo = null;

            // Try to find the LogThreadInfo for the given thread id
            if (!logThreadInfos.TryGetValue(threadId, out logThreadInfo))
            {
                // We didn't find a LogThreadInfo, so we create it, and store it
                logThreadInfo = new LogThreadInfo(threadId);
                // The entry is stored before the size check. The count can therefore reach 101,
                // and one eviction brings it back to 100.
                logThreadInfos[threadId] = logThreadInfo;

                // We limit the number of LogThreadInfos we have in memory to 100
                if (100 < logThreadInfos.Count)
                {
                    // Remove  the least used
                    var leastUsedTimeUtc = DateTime.MaxValue;
                    // The linear scan over at most 101 entries runs only when a thread id is seen
                    // for the first time. On equal times, the first entry found in enumeration
                    // order is removed.
                    Int32 leastUsedThreadId = 0;
                    foreach (var keyValue in logThreadInfos)
                    {
                        if (keyValue.Value.LastUsedTimeUtc < leastUsedTimeUtc)
                        {
                            leastUsedTimeUtc = keyValue.Value.LastUsedTimeUtc;
                            leastUsedThreadId = keyValue.Key;
                        }
                    }
                    logThreadInfos.Remove(leastUsedThreadId);
                }
            }
            else
            {
                // Only lookups of existing entries refresh the time. A new entry keeps whatever
                // time its constructor gave it.
                logThreadInfo.LastUsedTimeUtc = DateTime.UtcNow;
            }

            return logThreadInfo;
        }
    }
}
