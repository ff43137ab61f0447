/*
 * Supplies the model's platform services: file and folder wrappers over System.IO, new GUID texts,
 * and the version number of the assembly holding this code, parsed into a given version number
 * object.
 */
using System;
using System.Reflection;

using FenteNor.Cafe.Model;

namespace FenteNor.Cafe.Platform
{
    /// <summary>
    /// Platform services on the local file system and the running assembly.
    /// </summary>
    public class PlatformProvider : IPlatformProvider
    {
        public ICafeFileInfo CreateFileInfo(string fullName)
        {
            return new CafeFileInfo(fullName);
        }

        public ICafeDirectoryInfo CreateDirectoryInfo(string fullName)
        {
            return new CafeDirectoryInfo(fullName);
        }

        /// <summary>
        /// The same form as the ids that the model makes without a platform.
        /// </summary>
        public string CreateGuid()
        {
            // The default Guid text: 32 lower-case hex digits in groups of 8-4-4-4-12, joined by
            // hyphens.
            return Guid.NewGuid().ToString();
        }

        public void ReadVersionNumberFromExecutingAssembly(AssemblyVersionKind assemblyVersionKind, IModelVersionNumber versionNumber)
        {
            // GetExecutingAssembly is the assembly that contains this code, not the application
            // that started the process.
            Assembly assembly = Assembly.GetExecutingAssembly();
            // The assembly version is used for any other kind and is the fallback when the
            // requested attribute is missing.
            string version = assembly.GetName().Version.ToString();
            if (assemblyVersionKind == AssemblyVersionKind.FileVersion)
            {
                AssemblyFileVersionAttribute attribute = Attribute.GetCustomAttribute(assembly, typeof(AssemblyFileVersionAttribute)) as AssemblyFileVersionAttribute;
                version = attribute != null ? attribute.Version : version;
            }
            else if (assemblyVersionKind == AssemblyVersionKind.InformationalVersion)
            {
                AssemblyInformationalVersionAttribute attribute = Attribute.GetCustomAttribute(assembly, typeof(AssemblyInformationalVersionAttribute)) as AssemblyInformationalVersionAttribute;
                version = attribute != null ? attribute.InformationalVersion : version;
            }
            versionNumber.Parse(version);
        }
    }
}
