using System;
namespace FenteNor.Cafe.Logging {
    /// <summary>
    /// Maximum level of a log message.
    /// Usage as threshold for logging, the messages of LogLevel lower than threshold are archived.
    /// </summary>
    [Flags]
    public enum LogLevel {
        /// <summary>
        /// Bit values grow with verbosity, so a threshold compares levels numerically.
        /// </summary>
        Unspecified = 0,
        Protocol = 0x0001,
        Errors = 0x0002,
        Warnings = 0x0004,
        EnterLeave = 0x0008,
        Info = 0x0010,
        Verbose = 0x0020,
    }
}
