/*
 * Root model item offering commit, delete, validation mode, item locking and folder settings.
 */
using System;
using FenteNor.Cafe.Model.Validation;

namespace FenteNor.Cafe.Model
{
    /// <summary>
    /// Root item of an object hierarchy.
    /// </summary>
    public interface IModel : IModelItem
    {
        void Commit();
        bool Delete();
        ValidationMode ValidationMode { get; set; }
        bool AutoLockItems { get; set; }
        IListMapModelItem<IModelItem> LockedItems { get; }
        IListMapModelItem<IModelItem> LockFailedItems { get; }
        bool RoundModificationDatesToSeconds { get; set; }
        string FolderFullName { get; }
        /// <summary>
        /// Takes an Action to run and decides how to run it; it is settable like the flags above.
        /// </summary>
        Action<Action> PropertyChangedInvoker { get; set; }
        string CreateGuid();
    }
}
