namespace FenteNor.Cafe.Logging
{
    public static class LogConstants
    {
        /// <summary>
        /// Folder name of log folder within application folder.
        /// </summary>
        public const string LogFolderName = "Logging";
        /// <summary>
        /// File name ending of log files. Completed with time to create log file name.
        /// </summary>
        public const string LogFileNameEnding = ".log.txt";
        /// <summary>
        /// Maximum size of log file: 10 MB
        /// </summary>
        public const int DefaultMaxLogFileSize = 10000000;
    }
}
