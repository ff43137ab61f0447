using System;

namespace FenteNor.Cafe.Model
{
    /// <summary>
    /// Determines how items are compared.
    /// </summary>
    [Flags]
    public enum CompareMode
    {
        Unspecified = 0,
        /// <summary>
        /// Includes IdDefiningIdDefined and IdDefinedIn.
        /// </summary>
        IncludeInternalAttributes = 0x0001,
        /// <summary>
        /// The Exclude options narrow which properties take part in the comparison.
        /// </summary>
        ExcludeTechnicalProperties = 0x0002,
        ExcludeNonSynchronizableProperties = 0x0004,
        ExcludeNonLoadedProperties = 0x0008,
        /// <summary>
        /// Excludes IdDefiningIdDefined and IdDefinedIn.
        /// </summary>
        ExcludeDefiningIds = 0x0010,
        /// <summary>
        /// The data type of variant values is compared too.
        /// </summary>
        DataType = 0x0020,
        /// <summary>
        /// Copy options with defaulting of IdDefiningIdDefined and IdDefinedIn.
        /// </summary>
        OptionCopy = ExcludeTechnicalProperties | ExcludeDefiningIds,
        /// <summary>
        /// Duplication options with defaulting of Id and IdDefining.
        /// </summary>
        OptionDuplicate = ExcludeTechnicalProperties,
        /// <summary>
        /// A working copy includes the internal attributes and skips properties that have not been
        /// loaded.
        /// </summary>
        OptionWorkingCopy = IncludeInternalAttributes | ExcludeNonLoadedProperties,
        OptionSynchronize = ExcludeNonSynchronizableProperties
    }
}
