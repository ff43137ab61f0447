/*
 * Directory handle covering existence, create, delete, emptiness and the full paths of the files
 * and folders it contains.
 */
namespace FenteNor.Cafe.Platform
{
    public interface ICafeDirectoryInfo
    {
        string FullName { get; }
        bool Exists { get; }
        void Create();
        void Delete(bool recursive = false);
        bool IsEmpty { get; }
        string[] FileFullNames { get; }
        string[] DirectoryFullNames { get; }
    }
}
