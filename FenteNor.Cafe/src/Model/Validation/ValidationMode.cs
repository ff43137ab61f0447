/*
 * Unspecified is -1, which has every bit set; OptionFull is 3.
 */
using System;

namespace FenteNor.Cafe.Model.Validation
{
    [Flags]
    public enum ValidationMode
    {
        Unspecified = -1,
        None = 0,
        CheckAssignments = 1,
        ThrowExceptions = 2,
        OptionFull = CheckAssignments | ThrowExceptions
    }
}
