using System.Linq;
using System.ComponentModel;
using FenteNor.Cafe.Model.Validation;

namespace FenteNor.Cafe.Model
{
    /// <summary>
    /// Interface for any type that represents an instance of a type (which e.g. inherits from EnityObject).
    /// </summary>
    public interface IModelItem : INamedModelObject, INotifyPropertyChanged
    {
        IModelItemType ItemType { get; }
        /// <summary>
        /// By default, createIfNull creates a missing property instead of returning null.
        /// </summary>
        IModelProperty GetProperty(string propertyId, string propertyTypeId = null, bool createIfNull = true);

        /// <summary>
        /// The copy is attached below targetParentItem.
        /// </summary>
        IModelObject CreateCopy(CopyMode copyMode , IModelItem targetParentItem);
        IModelPropertyValidator GetPropertyValidator(string propertyId);
        bool IsLockable { get; }
        bool Locked { get; set; }
        /// <summary>
        /// File-based items are backed by FileFullName below RootFolderFullName.
        /// </summary>
        bool IsFileBased { get; }
        string FileFullName { get; }
        string RootFolderFullName { get; }
    }
}
