/*
 * Flags for UpdateFrom selecting which attributes and properties are taken from the source object.
 */
using System;

namespace FenteNor.Cafe.Model
{
    /// <summary>
    /// Determines behaviour upon UpdateFrom().
    /// </summary>
    [Flags]
    public enum UpdateMode
    {
        Unspecified = 0,
        IncludeInternalAttributes = 0x0001,
        ExcludeTechnicalProperties = 0x0002,
        ExcludeNonSynchronizableProperties = 0x0004,
        ExcludeNonLoadedProperties = 0x0008,
        ExcludeDefiningIds = 0x0010,
        OptionCopy = ExcludeTechnicalProperties | ExcludeDefiningIds,
        OptionDuplicate = ExcludeTechnicalProperties,
        OptionWorkingCopy = IncludeInternalAttributes | ExcludeNonLoadedProperties,
        /// <summary>
        /// OptionSynchronize is 0x14 and, unlike CopyMode's, also excludes defining ids; OptionCopy
        /// is 0x12.
        /// </summary>
        OptionSynchronize = ExcludeNonSynchronizableProperties | ExcludeDefiningIds
    }
}
