/*
 * Flags choosing which parts of a log line the writer emits.
 */
using System;

namespace FenteNor.Cafe.Logging
{
    [Flags]
    public enum LogMessageFormat
    {
        Unspecified = 0,

        /// <summary>
        /// None is a real bit (1), not zero; Log ORs it in when a line must not end.
        /// </summary>
        None = 0x0001,
        DateTime = 0x0002,
        ThreadId = 0x0004,
        Indentation = 0x0008,
        Importance = 0x0010,
        MessageSeparator = 0x0020,
        Message = 0x0040,
        Exception = 0x0080,
        StackTrace = 0x0100,
        NewLine = 0x0200,

        Header = (DateTime | ThreadId | Indentation | Importance),
        Content = (Message | Exception | StackTrace),
        /// <summary>
        /// OptionDefault is 0x03DE: every bit except None and MessageSeparator.
        /// </summary>
        OptionDefault = (Header | Content | NewLine)
    }
}
