using System;

namespace FenteNor.Cafe.Platform
{
    /// <summary>
    /// Selects which of the assembly's three version strings is read.
    /// </summary>
    public enum AssemblyVersionKind
    {
        Unspecified = 0,
        /// <summary>
        /// Internal version number when assembly was built.
        /// Is also used in the file names in the FileVersion copy function list.
        /// Typical sample: "1.3.98.0", compare <see cref="System.Reflection.AssemblyName.Version"/>.
        /// </summary>
        Version = 1,
        /// <summary>
        /// External version number set at the time when the assembly was built.
        /// This version number is saved in the .dll header.
        /// Typical sample: "1.3.98.0", compare <see cref="System.Reflection.AssemblyFileVersionAttribute.Version"/>.
        /// </summary>
        FileVersion = 2,
        /// <summary>
        /// External version number set at the time when the assembly was built.
        /// This version number is saved in the .dll header.
        /// Typical sample: "1.3.98.0 (2019-01-17 16:39:41)", compare <see cref="System.Reflection.AssemblyInformationalVersionAttribute.InformationalVersion"/>.
        /// </summary>
        InformationalVersion = 3
    }
}
