/*
 * Flags for CreateCopy selecting which attributes and properties a copy takes and whether new
 * defining ids are made.
 */
using System;

namespace FenteNor.Cafe.Model
{
    /// <summary>
    /// Determines behaviour upon CopyTo.
    /// </summary>
    [Flags]
    public enum CopyMode
    {
        Unspecified = 0,
        PerformNewDefiningIds = 0x0001,
        IncludeInternalAttributes = 0x0002,
        ExcludeTechnicalProperties = 0x0004,
        ExcludeNonSynchronizableProperties = 0x0008,
        ExcludeNonLoadedProperties = 0x0010,
        /// <summary>
        /// OptionCopy (0x5) differs from OptionDuplicate (0x4) only by PerformNewDefiningIds. Bit
        /// values differ from UpdateMode, e.g. IncludeInternalAttributes is 2 here and 1 there, so
        /// values can't be cast between them.
        /// </summary>
        OptionCopy = ExcludeTechnicalProperties | PerformNewDefiningIds,
        OptionDuplicate = ExcludeTechnicalProperties,
        OptionWorkingCopy = IncludeInternalAttributes | ExcludeNonLoadedProperties,
        OptionSynchronize = ExcludeNonSynchronizableProperties
    }
}
