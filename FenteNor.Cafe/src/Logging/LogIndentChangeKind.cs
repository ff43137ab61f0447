/*
 * Flags telling the writer how to change indentation; Log combines Set with Decrement.
 */
using System;

namespace FenteNor.Cafe.Logging
{
    [Flags]
    public enum LogIndentChangeKind
    {
        Unspecified = 0,
        Unchanged = 0x0001,
        Increment = 0x0002,
        Decrement = 0x0004,
        Set = 0x0008,
    }
}
