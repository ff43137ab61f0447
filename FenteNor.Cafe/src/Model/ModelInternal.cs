using System.Collections.Generic;
using FenteNor.Cafe.DataTypes;
using System.ComponentModel;
using FenteNor.Cafe.Commands;
using System.Collections;
using System.Xml.Serialization;
using FenteNor.Cafe.Model.Serialize;
using FenteNor.Cafe.Platform;

namespace FenteNor.Cafe.Model
{
    /// <summary>
    /// Declares the capabilities of an <b>ModelItem</b>, i.e. <b>ModelItemType</b> and <b>ModelItem</b>.
    /// </summary>
    public interface IModelItemInternal : IModelItem, INamedModelObjectInternal
    {
        /// <summary>
        /// Property state of the item, keyed by string.
        /// </summary>
        IDictionary<string, IModelPropertyInternal> Properties { get; }
        /// <summary>
        /// Indicates whether the item is attached to a parent property; see Connect and Disconnect.
        /// </summary>
        bool Connected { get; set; }
        /// <summary>
        /// Current lifecycle state; see CopyKind for the allowed transitions.
        /// </summary>
        CopyKind CopyKind { get; set; }
        /// <summary>
        /// Storage-side object for the item; its concrete type depends on the serializer.
        /// </summary>
        object PersistenceObject { get; set; }
        object LockObject { get; set; }
        /// <summary>
        /// Loads the item on demand, using Loaded to avoid repeating the work.
        /// </summary>
        void EnsureLoaded();
        /// <summary>
        /// Maintaining operation to ensure the the Model view is appropriate mapped the the model.
        /// </summary>
        void NotifyPropertyChanged(IModelPropertyInternal property);

        /// <summary>
        /// Called when a list map owned by this item is re-sorted.
        /// </summary>
        void HandleListMapModelItemSort(IListMapModelItemInternal listMapModelItem);
    }

    /// <summary>
    /// Internal view of a list map model item, as its owning item and property handle it.
    /// </summary>
    public interface IListMapModelItemInternal : IListMapModelItem, IModelItemInternal
    {
    }

    /// <summary>
    /// Marks an item that lives inside an <see cref="ISimpleContainerModelItem"/>.
    /// </summary>
    public interface ISimpleSubModelItem : IModelItem
    {
    }

    public interface IModelItemListMapInternal
    {
        IEnumerable<IModelItem> ListAsEnumeration { get; }
        void Add(IModelItem item);
    }

    /// <summary>
    /// Declares the capabilities of an IModelItemProperty connect and disconnect operation.
    /// </summary>
    public interface IModelItemPropertyInternal : IModelPropertyInternal
    {
        /// <summary>
        /// An index of -1 is the default and means no explicit position is given.
        /// </summary>
        void Connect(IModelItemInternal item, int index = -1);
        /// <summary>
        /// Returns an int, presumably the position the item was removed from.
        /// </summary>
        int Disconnect(IModelItemInternal item, int index = -1);
        /// <summary>
        /// Deletion is deferred: items are collected in ItemsMarkedForDelete until
        /// ClearItemsMarkedForDelete is called. massDelete presumably sets MarkedForMassDelete.
        /// </summary>
        void MarkForDelete(IModelItemInternal item, bool massDelete = false);
        void UnmarkForDelete(IModelItemInternal item);
        IEnumerable<IModelItemInternal> ItemsMarkedForDelete { get; }
        void ClearItemsMarkedForDelete();
        /// <summary>
        /// File-based properties expose FileInfo and RootFolderInfo for their storage location.
        /// </summary>
        bool IsFileBased { get; }
        ICafeFileInfo FileInfo { get; }
        ICafeDirectoryInfo RootFolderInfo { get; }
    }

    /// <summary>
    /// Declares the capabilities of a ModelItemPropertyType.
    /// </summary>
    public interface IModelItemPropertyType : IModelPropertyType
    {
        IModelItemType ItemType { get; set; }
    }

    /// <summary>
    /// ModelItemType exposes access to the Model property of the type.
    /// </summary>
    public interface IModelItemTypeInternal : IModelItemInternal, IModelItemType
    {
        /// <summary>
        /// Lets the root item type reach the model it belongs to; ModelCreator sets the matching
        /// link on the property type.
        /// </summary>
        IModel Model { get; set; }
    }

    /// <summary>
    /// data structure for managing temporary state for a model object and its subordinate objects.
    /// </summary>
    public interface IModelObjectInternal : IModelObject
    {
        /// <summary>
        /// These flags hold transient edit and commit state, not persisted data.
        /// </summary>
        bool Loaded { get; set; }
        bool Modified { get; set; }
        bool MarkedForCommit { get; set; }
        bool MarkedForDelete { get; set; }
        bool MarkedForMassDelete { get; set; }
    }

    public interface IModelPropertyInternal : IModelProperty, INamedModelObjectInternal
    {
        /// <summary>
        /// Raw value storage that serializers write to directly.
        /// </summary>
        object ValueInternal { get; set; }
        /// <summary>
        /// When false, the property is excluded from persisting.
        /// </summary>
        bool AllowPersist { get; set; }
        void EnsureLoaded();
    }

    public interface IModelPropertyTypeInternal : IModelPropertyType, IModelPropertyInternal
    {
        /// <summary>
        /// ModelCreator assigns this after the serializer's Create call.
        /// </summary>
        IModel Model { get; set; }
    }

    /// <summary>
    /// the ParentObject scheme is needed for management of the temporary ModelObject state.
    /// </summary>
    public interface INamedModelObjectInternal : INamedModelObject, IModelObjectInternal
    {
        /// <summary>
        /// Links an object to its parent so that the state flags can be managed up the tree.
        /// </summary>
        INamedModelObjectInternal ParentObject { get; set; }
    }
    #region Container ModelItem
    /// <summary>
    /// This interface is required for a Model item so the item can be owned and enumerated by another model item.
    /// </summary>
    public interface ISimpleContainerModelItem : IModelItem
    {
        IModelItemType SimpleSubModelItemType { get; }
        /// <summary>
        /// idValues identify the sub-item. When createIfNull is false, the call may return null
        /// instead of creating a missing item.
        /// </summary>
        IModelItem CreateOrGetSimpleSubModelItem(IList<object> idValues, bool createIfNull = false);
        void RemoveSimpleSubModelItem(IModelItem subModelItem);
        /// <summary>
        /// Returns whether the cached sub-item was released.
        /// </summary>
        bool UnloadSimpleSubModelItem(IModelItem subModelItem);
        IEnumerable<IModelItem> CachedSimpleSubModelItems { get; }
    }

    public interface ISimpleContainerModelItemType : IModelItemType
    {
        string SimpleSubModelItemPropertyTypeId { get; set; }
        /// <summary>
        /// Maps id values to a property id; ParseSimpleSubModelItemPropertyId should reverse it.
        /// </summary>
        string CreateSimpleSubModelItemPropertyId(IList<object> idValues);
        IList<object> ParseSimpleSubModelItemPropertyId(string propertyId);
    }
    #endregion
}
