namespace FenteNor.Cafe.Model
{
    /// <summary>
    /// Common base for items, properties and values; supports copy, compare, update and unload.
    /// </summary>
    public interface IModelObject
    {
        bool ModifiedRecursive { get; }
        bool NeverCommitted { get; set; }
        IModelObject CreateCopy(CopyMode copyMode);
        /// <summary>
        /// compares another item against itself and returns true for equality, the parameter CompareMode specifies how comparison actaully takes place:
        /// e.g. include Id and ParentId into comparison, or take modification dates into account.
        /// </summary>
        /// <param name="modelObject">another model object to compare to this</param>
        /// <param name="compareMode">comparison mode</param>
        /// <returns>true of objects are equal, false otherwise</returns>
        bool CompareTo(IModelObject modelObject, CompareMode compareMode);
        /// <summary>
        /// The options match CompareMode and CopyMode but are numbered separately; see UpdateMode.
        /// </summary>
        void UpdateFrom(IModelObject modelObject, UpdateMode updateMode);
        bool Unload();
    }
}
