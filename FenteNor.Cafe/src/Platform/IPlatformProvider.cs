using FenteNor.Cafe.Model;

namespace FenteNor.Cafe.Platform
{
    /// <summary>
    /// provides file interface, etc. as it is not contained within .net cafe
    /// </summary>
    public interface IPlatformProvider
    {
        /// <summary>
        /// All file, folder and id creation goes through this provider, so it can be replaced per
        /// platform.
        /// </summary>
        ICafeFileInfo CreateFileInfo(string fullName);
        ICafeDirectoryInfo CreateDirectoryInfo(string fullName);
        /// <summary>
        /// Same signature as IModel.CreateGuid.
        /// </summary>
        string CreateGuid();
        /// <summary>
        /// Fills the given object instead of returning a new one.
        /// </summary>
        void ReadVersionNumberFromExecutingAssembly(AssemblyVersionKind assemblyVersionKind, IModelVersionNumber versionNumber);
    }
}
