using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Xml;
using FenteNor.Cafe.DataTypes;
using FenteNor.Cafe.Logging;
using FenteNor.Cafe.Model.Serialize;
using FenteNor.Cafe.Model.Validation;
using FenteNor.Cafe.Platform;
using FenteNor.Cafe.Model.Constants;

namespace FenteNor.Cafe.Model
{
    /// <summary>
    /// Class ModelItem.
    /// </summary>
    public abstract class ModelItem
        : IModelItemInternal
    {
        /// <summary>
        /// The properties
        /// </summary>
        private IDictionary<String, IModelPropertyInternal> properties = new Dictionary<String, IModelPropertyInternal>();

        /// <summary>
        /// The parent object
        /// </summary>
        private INamedModelObjectInternal parentObject;

        /// <summary>
        /// The loaded
        /// </summary>
        private Boolean loaded;

        /// <summary>
        /// The modified
        /// </summary>
        private Boolean modified;

        /// <summary>
        /// The never committed
        /// </summary>
        private Boolean neverCommitted;

        /// <summary>
        /// The marked for commit
        /// </summary>
        private Boolean markedForCommit;

        /// <summary>
        /// The marked for delete
        /// </summary>
        private Boolean markedForDelete;

        /// <summary>
        /// The marked for mass delete
        /// </summary>
        private Boolean markedForMassDelete;

        /// <summary>
        /// The item type
        /// </summary>
        private IModelItemType itemType;

        /// <summary>
        /// The connected
        /// </summary>
        private Boolean connected;

        /// <summary>
        /// The copy kind
        /// </summary>
        private CopyKind copyKind;

        /// <summary>
        /// The persistence object
        /// </summary>
        private Object persistenceObject;

        /// <summary>
        /// The lock object
        /// </summary>
        private Object lockObject;

        /// <summary>
        /// The loading
        /// </summary>
        private Boolean loading;

        /// <summary>
        /// Initializes a new instance of the <see cref="ModelItem"/> class.
        /// </summary>
        /// <param name="parentProperty">The parent property.</param>
        /// <param name="itemType">Type of the item.</param>
        public ModelItem(
            IModelProperty parentProperty,
            IModelItemType itemType
            )
        {
            // A parent property that does not implement INamedModelObjectInternal leaves the
            // parent null.
            this.parentObject = parentProperty as INamedModelObjectInternal;
            this.itemType = itemType;
            // All state flags start false. A new item is therefore neither loaded nor connected,
            // and EnsureLoaded does nothing until Connected is set.
            this.modified = false;
        }

        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Gets or sets the Id.
        /// </summary>
        /// <value>The Id.</value>
        public virtual String Id
        {
            get
            {
                // The first access creates the property if the item type defines it, and runs
                // EnsureLoaded. The stored value must be a String or null for this cast to
                // succeed.
                return (String)GetPropertyValue(CafeModelConstants.IdId);
            }
            set
            {
                // Passing false leaves the property's Modified flag as the property setter leaves
                // it.
                SetPropertyValue(CafeModelConstants.IdId, value, false);
            }
        }

        /// <summary>
        /// Gets a value indicating whether [modified recursive].
        /// </summary>
        /// <value><c>true</c> if [modified recursive]; otherwise, <c>false</c>.</value>
        public virtual Boolean ModifiedRecursive
        {
            get
            {
                // If the item itself is modified, no property is inspected. Only properties
                // already in the dictionary are checked, and none are created by this check.
                Boolean collectionModified = this.Modified;

                if (false == collectionModified)
                {
                    // We check if any of the properties accessed are collections with modified items
                    foreach (var keyValue in Properties)
                    {
                        var property = keyValue.Value;
                        var propertyType = property.PropertyType;

                        // Only lists needs extra checking, items are handled in IModelItem.Modified
                        if (propertyType.PersistenceMode == PersistenceMode.Owned
                            && keyValue.Value.ModifiedRecursive)
                        {
                            collectionModified = true;
                            break;
                        }
                    }
                }

                return collectionModified;
            }
        }

        /// <summary>
        /// Creates a copy of <see cref="IModelObject" />
        /// </summary>
        /// <param name="copyMode">The copy mode.</param>
        /// <returns>IModelObject.</returns>
        public virtual IModelObject CreateCopy(CopyMode copyMode)
        {
            // Only a working copy keeps the source's NeverCommitted value. Copy and Duplicate
            // always produce items treated as never committed.
            Boolean neverCommitted = copyMode == CopyMode.OptionWorkingCopy ? this.NeverCommitted : true;

            // First we create a new instance of the item type 
            ModelItem item = ItemType.CreateInstance(neverCommitted) as ModelItem;

            // Next we loop through all the properties creating a copy of them and storing them in the new object.
            foreach (var keyValue in Properties)
            {
                var property = keyValue.Value;
                // Each property is copied with the same mode and then re-parented to the new item,
                // so copied properties do not point back to the source.
                var propertyCopy = property.CreateCopy(copyMode) as IModelPropertyInternal;
                propertyCopy.ParentObject = item;
                // Filling the dictionary directly bypasses GetProperty, so copying does not
                // trigger EnsureLoaded on the new item.
                item.Properties[propertyCopy.Id] = propertyCopy;
            }

            // Without IncludeInternalAttributes, Connected stays false. Together with Loaded set true, this
            // means EnsureLoaded never tries to load the copy.
            if (copyMode.HasFlag(CopyMode.IncludeInternalAttributes))
            {
                // We copy the parent object
                item.ParentObject = this.ParentObject;

                // Assigning values to the new object
                item.Loaded = this.Loaded;
                item.Modified = this.Modified;
                item.NeverCommitted = this.NeverCommitted;
                item.MarkedForCommit = this.MarkedForCommit;
                item.MarkedForDelete = this.MarkedForDelete;
                item.MarkedForMassDelete = this.MarkedForMassDelete;
                item.Connected = this.Connected;
                // The persistence object is shared by reference between source and copy.
                item.PersistenceObject = this.PersistenceObject;
            }
            else
            {
                // If we copy the object without including stats set Loaded to true
                item.Loaded = true;
            }

            // From the copy mode we determine the CopyKind
            if (copyMode == CopyMode.OptionCopy)
            {
                // These tests compare the whole mode value with ==. If CopyMode values are
                // combined, for example OptionWorkingCopy with PerformNewDefiningIds, none of them matches and
                // CopyKind keeps the value from CreateInstance.
                item.CopyKind = CopyKind.Copy;
            }
            else if (copyMode == CopyMode.OptionDuplicate)
            {
                item.CopyKind = CopyKind.Duplicate;
            }
            else if (copyMode == CopyMode.OptionWorkingCopy)
            {
                item.CopyKind = CopyKind.WorkingCopy;
            }

            return item;
        }

        /// <summary>
        /// Determines whether the specified <see cref="IModelObject" /> is equal to this instance.
        /// </summary>
        /// <param name="modelObject">The model object.</param>
        /// <param name="compareMode">The compare mode.</param>
        /// <returns><c>true</c> if the specified <see cref="IModelObject" /> is equal to this instance; otherwise, <c>false</c>.</returns>
        public bool CompareTo(IModelObject modelObject, CompareMode compareMode)
        {
            Boolean equal = false;

            // A null object, or one that is not an IModelItemInternal, is never equal, and the
            // state check below is then skipped.
            if ((null != modelObject) && (modelObject is IModelItemInternal))
            {
                var modelItem = modelObject as IModelItemInternal;

                // An object can only be the same as another object if both objects have the same item type and properties
                equal = ItemType.GetType().FullName == modelItem.ItemType.GetType().FullName
                        && Properties.Count == modelItem.Properties.Count;

                // Item types are matched by the full name of their runtime class, so two distinct
                // item types of one class pass. The count covers only properties created so far,
                // including those the filters below skip.
                if (equal)
                {
                    // We check if any of the properties value differs
                    foreach (var keyValue in Properties)
                    {
                        var property = keyValue.Value;

                        // CompareMode.ExcludeTechnicalProperties: Only check properties which are not technical
                        // CompareMode.ExcludeNonSynchronizableProperties: Only check properties which are marked to be Synchronizable
                        // CompareMode.ExcludeNonLoadedProperties: Only check Loaded properties
                        Boolean compareTechnical = !compareMode.HasFlag(CompareMode.ExcludeTechnicalProperties);
                        Boolean compareNonSynchronizable = !compareMode.HasFlag(CompareMode.ExcludeNonSynchronizableProperties);
                        Boolean compareNonLoaded = !compareMode.HasFlag(CompareMode.ExcludeNonLoadedProperties);
                        // The Loaded filter looks at this item's property. UpdateFrom looks at the
                        // source's property instead.
                        Boolean isNotTechnical = !property.PropertyType.IsTechnical;
                        Boolean isSynchronizable = property.PropertyType.IsSynchronizable;
                        Boolean isLoaded = property.Loaded;

                        // Do we need to compare
                        if (isNotTechnical || compareTechnical)
                        {
                            // The filters combine as AND. With ExcludeTechnicalProperties and ExcludeNonSynchronizableProperties
                            // set, only properties that are both non-technical and synchronizable
                            // are compared.
                            if (isSynchronizable || compareNonSynchronizable)
                            {
                                if (isLoaded || compareNonLoaded)
                                {
                                    // Maps and cache properties are not used for comparison
                                    if (property.PropertyType.PersistenceMode != PersistenceMode.Derived &&
                                        property.PropertyType.PersistenceMode != PersistenceMode.Transient)
                                    {
                                        // Get the compare object property; a missing property means the objects differ
                                        IModelPropertyInternal compareObjectProperty = null;
                                        // Map and Cache properties are skipped entirely. A
                                        // property present here but absent on the other item still
                                        // makes them unequal, even if the counts match.
                                        if (!modelItem.Properties.TryGetValue(keyValue.Key, out compareObjectProperty)
                                            || !property.CompareTo(compareObjectProperty, compareMode))
                                        {
                                            equal = false;
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            if (equal)
            {
                // Only do this check if specified to do so
                if (compareMode.HasFlag(CompareMode.IncludeInternalAttributes))
                {
                    // The State flag requires modelObject to be a ModelItem. Loaded, CopyKind,
                    // ParentObject and PersistenceObject are not part of this comparison.
                    var modelItem = modelObject as ModelItem;
                    equal = (this.Modified == modelItem.Modified) &&
                            (this.NeverCommitted == modelItem.NeverCommitted) &&
                            (this.MarkedForCommit == modelItem.MarkedForCommit) &&
                            (this.MarkedForDelete == modelItem.MarkedForDelete) &&
                            (this.MarkedForMassDelete == modelItem.MarkedForMassDelete) &&
                            (this.Connected == modelItem.Connected);
                }
            }

            return equal;
        }

        /// <summary>
        /// Updates this object from another object
        /// </summary>
        /// <param name="modelObject">The model object.</param>
        /// <param name="updateMode">The update mode.</param>
        public virtual void UpdateFrom(IModelObject modelObject, UpdateMode updateMode)
        {
            // Only properties that already exist on this item are updated. Properties found only
            // on the source are not added.
            if ((null != modelObject) && (modelObject is IModelItemInternal))
            {
                var modelItem = modelObject as IModelItemInternal;

                // First we updateFrom all properties
                foreach (var keyValue in Properties)
                {
                    var property = keyValue.Value;

                    // Get the compare object property
                    IModelPropertyInternal compareObjectProperty = null;
                    modelItem.Properties.TryGetValue(keyValue.Key, out compareObjectProperty);

                    if (null != compareObjectProperty)
                    {
                        // UpdateMode.ExcludeTechnicalProperties: Only update properties which are not technical
                        // UpdateMode.ExcludeNonSynchronizableProperties: Only update properties which are marked to be Synchronizable
                        // UpdateMode.ExcludeNonLoadedProperties: Only update Loaded properties
                        Boolean updateTechnical = !updateMode.HasFlag(UpdateMode.ExcludeTechnicalProperties);
                        Boolean updateNonSynchronizable = !updateMode.HasFlag(UpdateMode.ExcludeNonSynchronizableProperties);
                        Boolean updateNonLoaded = !updateMode.HasFlag(UpdateMode.ExcludeNonLoadedProperties);
                        Boolean isNotTechnical = !property.PropertyType.IsTechnical;
                        Boolean isSynchronizable = property.PropertyType.IsSynchronizable;
                        // The Loaded filter uses the source's property. Only values the source has
                        // actually loaded are taken over.
                        Boolean isLoaded = compareObjectProperty.Loaded;

                        // We have different Use Cases here. Some use cases ask for updating all properties, and others only to update
                        // certain properties - like for example only updating items which are Synchronizable
                        if (isNotTechnical || updateTechnical)
                        {
                            if (isSynchronizable || updateNonSynchronizable)
                            {
                                if (isLoaded || updateNonLoaded)
                                {
                                    // The three filters combine as AND, in the same way as in
                                    // CompareTo.
                                    property.UpdateFrom(compareObjectProperty, updateMode);
                                }
                            }
                        }
                    }
                }
            }

            // Then we update the item state
            {
                // State is copied even when the properties were skipped above. The State flag
                // requires modelObject to be a ModelItem. Loaded, CopyKind, ParentObject and
                // PersistenceObject are not copied.
                var atomicItemUpdate = updateMode.HasFlag(UpdateMode.IncludeInternalAttributes);
                if (null != modelObject)
                {
                    if (atomicItemUpdate)
                    {
                        var item = modelObject as ModelItem;

                        this.Modified = item.Modified;
                        this.NeverCommitted = item.NeverCommitted;
                        this.MarkedForCommit = item.MarkedForCommit;
                        this.MarkedForDelete = item.MarkedForDelete;
                        this.MarkedForMassDelete = item.MarkedForMassDelete;
                        this.Connected = item.Connected;
                    }
                }
            }
        }

        /// <summary>
        /// Unloads this object.
        /// </summary>
        public virtual Boolean Unload()
        {
            Boolean unloaded = false;

            // First we unload the properties
            foreach (var keyValue in Properties)
            {
                var property = keyValue.Value;
                // Properties are unloaded before Loaded is cleared. A later GetProperty on a
                // connected item then triggers a fresh load through EnsureLoaded.
                property.Unload();
            }

            // Then we unload this object
            this.Loaded = false;
            unloaded = true;

            return unloaded;
        }

        /// <summary>
        /// Gets or sets the parent object.
        /// </summary>
        /// <value>The parent object.</value>
        public virtual INamedModelObjectInternal ParentObject
        {
            get
            {
                return parentObject;
            }

            set
            {
                parentObject = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="IModelItem"/> is loaded.
        /// </summary>
        /// <value><c>true</c> if loaded; otherwise, <c>false</c>.</value>
        public virtual bool Loaded
        {
            get
            {
                return loaded;
            }
            set
            {
                loaded = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="IModelItem"/> is modified.
        /// </summary>
        /// <value><c>true</c> if modified; otherwise, <c>false</c>.</value>
        public virtual bool Modified
        {
            get
            {
                return modified;
            }
            set
            {
                modified = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="ModelItem"/> has never been committed.
        /// </summary>
        /// <value><c>true</c> if never committed; otherwise, <c>false</c>.</value>
        public virtual bool NeverCommitted
        {
            get
            {
                return neverCommitted;
            }
            set
            {
                neverCommitted = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="ModelItem"/> is marked for commit.
        /// </summary>
        /// <value><c>true</c> if marked for commit; otherwise, <c>false</c>.</value>
        public virtual bool MarkedForCommit
        {
            get
            {
                return markedForCommit;
            }
            set
            {
                markedForCommit = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="ModelItem"/> is marked for delete.
        /// </summary>
        /// <value><c>true</c> if marked for delete; otherwise, <c>false</c>.</value>
        public virtual bool MarkedForDelete
        {
            get
            {
                return markedForDelete;
            }
            set
            {
                markedForDelete = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="ModelItem"/> is marked for mass delete.
        /// </summary>
        /// <value><c>true</c> if marked for mass delete; otherwise, <c>false</c>.</value>
        public virtual bool MarkedForMassDelete
        {
            get
            {
                return markedForMassDelete;
            }
            set
            {
                markedForMassDelete = value;
            }
        }

        /// <summary>
        /// Gets or sets the type of the item.
        /// </summary>
        /// <value>The type of the item.</value>
        public virtual IModelItemType ItemType
        {
            get
            {
                return itemType;
            }
            set
            {
                itemType = value;
            }
        }

        /// <summary>
        /// Get the property with the specified id
        /// </summary>
        /// <param name="propertyId">The property id</param>
        /// <param name="propertyTypeId">The property type id</param>
        /// <param name="createIfNull">if set to <c>true</c> [create if null].</param>
        /// <returns>The property with the specified id</returns>
        public IModelProperty GetProperty(string propertyId, string propertyTypeId = null, bool createIfNull = true)
        {
            IModelPropertyInternal property = null;

            // An existing property is returned even when createIfNull is false. A missing one with
            // createIfNull false returns null.
            if (!Properties.TryGetValue(propertyId, out property))
            {
                if (createIfNull)
                {
                    // Default should be to use the property id for the property type id - this is because we allow properties with the same property type id, but different properties ids.
                    if (string.IsNullOrEmpty(propertyTypeId))
                    {
                        // For example, propertyId Title2 with type id Title shares the Title type
                        // but is stored under Title2. Without a type id, the property id itself
                        // names the type.
                        propertyTypeId = propertyId;
                    }

                    // If we did not find we create a property of the required type
                    IModelPropertyType propertyType = ItemType.GetPropertyType(propertyTypeId);
                    // An id unknown to the item type returns null and stores nothing. A new
                    // property takes this item's NeverCommitted value.
                    if (null != propertyType)
                    {
                        // Now we create the property
                        property = propertyType.CreateInstance(this, NeverCommitted) as IModelPropertyInternal;

                        // And we store the created item
                        Properties[propertyId] = property;

                        // If we have a specific property id we need to update the Id
                        if (propertyId != propertyTypeId)
                        {
                            // The key is already propertyId. This makes the property's own Id
                            // match the key under which it is stored.
                            property.Id = propertyId;
                        }
                    }
                }
            }

            // This runs on every call, whether the property was found, created or null. During a
            // load the loading flag stops it re-entering, so the serializer can call GetProperty
            // while loading.
            EnsureLoaded();

            return property;
        }

        /// <summary>
        /// Creates a copy of <see cref="IModelObject" />
        /// </summary>
        /// <param name="copyMode">The copy mode.</param>
        /// <param name="targetParentItem">The target parent item.</param>
        /// <returns>IModelObject.</returns>
        public IModelObject CreateCopy(CopyMode copyMode, IModelItem targetParentItem)
        {
            // First we create a copy of the item
            ModelItem item = CreateCopy(copyMode) as ModelItem;

            // Next we set the new item type
            if (null != targetParentItem)
            {
                // With a null target, the copy keeps the source item type.
                IModelItemPropertyType propertyType = null;

                // If item is a ListMapModelItem we only need to check if property type id IdItemListMap exists on target
                if (targetParentItem is IListMapModelItem)
                {
                    propertyType = targetParentItem.ItemType.PropertyTypes[CafeModelConstants.IdItemListMap] as IModelItemPropertyType;
                }
                else
                {
                    // If item is an ordinary ModelItem we check if there is a property type with the same name
                    IModelPropertyType originalPropertyType = (item.ParentProperty).PropertyType;
                    propertyType = targetParentItem.ItemType.PropertyTypes[originalPropertyType.Id] as IModelItemPropertyType;
                }
                // Only the item's type changes. The copied properties keep the property types they
                // had in the source.
                item.ItemType = propertyType.ItemType;
            }

            return item;
        }

        /// <summary>
        /// Gets the property validator.
        /// </summary>
        /// <param name="propertyId">The property id.</param>
        /// <returns>IModelPropertyValidator.</returns>
        public IModelPropertyValidator GetPropertyValidator(string propertyId)
        {
            IModelPropertyValidator propertyValidator = null;

            IModelPropertyInternal property = null;
            // Unlike GetProperty, this never creates a property, so a property that has not been
            // accessed yet has no validator here.
            if (Properties.TryGetValue(propertyId, out property) && null != property.PropertyType)
            {
                propertyValidator = property.PropertyType.Validator;
            }

            return propertyValidator;
        }

        /// <summary>
        /// Gets a value indicating whether this <see cref="IModelItem"/> is lockable.
        /// </summary>
        /// <value><c>true</c> if this instance is lockable; otherwise, <c>false</c>.</value>
        public bool IsLockable
        {
            get
            {
                return (ItemType.ItemSerializer is ILockableModelItemSerializer);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="IModelItem"/> is locked.
        /// </summary>
        /// <value><c>true</c> if locked; otherwise, <c>false</c>.</value>
        public bool Locked
        {
            get
            {
                bool locked = false;
                // Without a lockable serializer, Locked always reads false and setting it does
                // nothing.
                if (ItemType.ItemSerializer is ILockableModelItemSerializer)
                {
                    var serializer = ItemType.ItemSerializer as ILockableModelItemSerializer;
                    locked = serializer.IsLocked(this);
                }
                return locked;
            }

            set
            {
                if (ItemType.ItemSerializer is ILockableModelItemSerializer)
                {
                    var serializer = ItemType.ItemSerializer as ILockableModelItemSerializer;
                    if (value)
                    {
                        serializer.LockItem(this);
                    }
                    else
                    {
                        serializer.UnlockItem(this);
                    }
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is file based.
        /// </summary>
        /// <value><c>true</c> if this instance is file based; otherwise, <c>false</c>.</value>
        public bool IsFileBased
        {
            get
            {
                return ItemType.ItemSerializer is IFileModelItemSerializerInternal;
            }
        }

        /// <summary>
        /// Gets the full path of the Xml file related to this item.
        /// </summary>
        /// <value>The full name of the root folder in path.</value>
        public string FileFullName
        {
            get
            {
                string folderInFullName = null;

                // Null unless the parent is an item property that has a FileInfo.
                if (ParentObject is IModelItemPropertyInternal)
                {
                    var itemProperty = ParentObject as IModelItemPropertyInternal;
                    var fi = itemProperty.FileInfo;
                    if (null != fi)
                    {
                        folderInFullName = fi.FullName;
                    }
                }

                return folderInFullName;
            }
        }

        /// <summary>
        /// Gets the full name of the root folder in path.
        /// </summary>
        /// <value>The full name of the root folder in path.</value>
        public string RootFolderFullName
        {
            get
            {
                string folderInFullName = null;

                if (ParentObject is IModelItemPropertyInternal)
                {
                    var itemProperty = ParentObject as IModelItemPropertyInternal;
                    var fi = itemProperty.RootFolderInfo;
                    if (null != fi)
                    {
                        folderInFullName = fi.FullName;
                    }
                }

                return folderInFullName;
            }
        }

        /// <summary>
        /// Gets the properties.
        /// </summary>
        /// <value>The properties.</value>
        public IDictionary<String, IModelPropertyInternal> Properties
        {
            get
            {
                // This returns the live dictionary. CreateCopy writes into it directly, so entries
                // added this way skip the creation logic in GetProperty.
                return properties;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="IModelItem" /> is connected.
        /// </summary>
        /// <value><c>true</c> if connected; otherwise, <c>false</c>.</value>
        public virtual Boolean Connected
        {
            get
            {
                return connected;
            }
            set
            {
                connected = value;
            }
        }

        /// <summary>
        ///  Gets or sets the kind of the copy in terms of <see cref="IModelItem" />
        /// </summary>
        /// <value>The kind of the copy.</value>
        public virtual CopyKind CopyKind
        {
            get
            {
                return copyKind;
            }
            set
            {
                copyKind = value;
            }
        }

        /// <summary>
        ///  Gets or sets the copy persistence object in terms of <see cref="IModelItem" />
        /// </summary>
        /// <value>The persistence object.</value>
        public virtual object PersistenceObject
        {
            get
            {
                return persistenceObject;
            }
            set
            {
                persistenceObject = value;
            }
        }

        /// <summary>
        /// Gets or sets the lock object.
        /// </summary>
        /// <value>The lock object.</value>
        public object LockObject
        {
            get
            {
                return lockObject;
            }
            set
            {
                lockObject = value;
            }
        }

        /// <summary>
        /// This will make sure that the item has been loaded from serialized form - if not it will.
        /// </summary>
        public void EnsureLoaded()
        {
            // If we allready are loaded we do not reload
            // If we are already in the process of loading we do not do it again allowing recursive loading
            if (!Loaded && !loading && Connected)
            {
                // The loading flag is set before Load so that nested EnsureLoaded calls made
                // during the load return at once, and cleared even when the load throws. A
                // connected item needs a ParentProperty whose type is an IModelItemPropertyType.
                // The serializer is taken from that parent type, not from this.ItemType. This
                // method does not set Loaded; unless the serializer sets it, the next call loads
                // again.
                loading = true;
                try
                {
                    // Get the item property type
                    var itemPropertyType = ParentProperty.PropertyType.PropertySerializer;

                    // Get the item type
                    var itemType = ((IModelItemPropertyType)ParentProperty.PropertyType).ItemType;

                    // Get the item serializer
                    var serializer = (itemType.ItemSerializer as IModelItemSerializerInternal);

                    // Load the item
                    serializer.Load(this);
                }
                finally
                {
                    loading = false;
                }
            }
        }

        /// <summary>
        /// Notify a property has been changed
        /// </summary>
        /// <param name="property">The property</param>
        public virtual void NotifyPropertyChanged(IModelPropertyInternal property)
        {
            // The event carries the property type's Name, not the property id. Properties that
            // share a type raise the same name.
            if (null != property && null != property.PropertyType)
            {
                FirePropertyChanged(property.PropertyType.Name);
            }
        }

        /// <summary>
        /// Handles the list map model item sort. Implemented in deriving classes.
        /// </summary>
        /// <param name="listMapModelItem">The list map model item.</param>
        /// <exception cref="System.NotImplementedException">HandleListMapModelItemSort not implemented, should be implemented in sub-class.</exception>
        public virtual void HandleListMapModelItemSort(IListMapModelItemInternal listMapModelItem)
        {
            // Any sort on a list map fails unless a subclass overrides this.
            throw new NotImplementedException("HandleListMapModelItemSort not implemented, should be implemented in sub-class.");
        }

        /// <summary>
        /// Gets the parent property.
        /// </summary>
        /// <value>The parent property.</value>
        public virtual IModelPropertyInternal ParentProperty
        {
            get
            {
                // ParentObject and ParentProperty share one field. This returns null when the
                // parent is not a property, and setting either one replaces the other.
                return parentObject as IModelPropertyInternal;
            }
            set
            {
                parentObject = value;
            }
        }

        /// <summary>
        /// Returns the property value for the property with the specified id.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <returns>System.Object.</returns>
        public Object GetPropertyValue(String id)
        {
            var property = GetProperty(id);
            return property.Value;
        }

        /// <summary>
        /// Sets the property value with the specified id.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <param name="value">The value.</param>
        /// <param name="isInitialValue">if set to <c>true</c> [is initial value].</param>
        public void SetPropertyValue(String id, Object value, Boolean isInitialValue = false)
        {
            // GetProperty returns null for an id unknown to the item type, so the id must name a
            // defined property type.
            var property = GetProperty(id) as IModelPropertyInternal;
            // Modified is read before the assignment. This lets an initial value on an untouched
            // property end up unmodified, while a property already modified keeps the flag as the
            // setter leaves it.
            var isModified = property.Modified;

            // Set the actual value
            property.Value = value;

            // If this is an initial value and nothing else allready changed the property then we make sure this is not marked modified
            // This makes a difference in how items gets committed.
            if (isInitialValue && !isModified)
            {
                property.Modified = false;
            }
        }

        /// <summary>
        /// Creates the item.
        /// </summary>
        /// <param name="propertyId">The property id.</param>
        /// <returns>System.Object.</returns>
        protected IModelItem CreateItem(String propertyId)
        {
            IModelItemInternal item = null;

            var property = GetProperty(propertyId) as IModelPropertyInternal;

            if (null != property)
            {
                ModelItemPropertyType itemPropertyType = property.PropertyType as ModelItemPropertyType;
                // Only SingleModelItem and MapModelItem properties produce an item; any other data
                // type returns null.
                Boolean isItemProperty = itemPropertyType.DataType == DataType.ModelItem;
                Boolean isItemMapProperty = itemPropertyType.DataType == DataType.ListMapModelItem;

                if (isItemProperty || isItemMapProperty)
                {
                    if (isItemMapProperty)
                    {
                        // As we create a ListMapModelItem
                        itemPropertyType = itemPropertyType.ItemType.PropertyTypes[CafeModelConstants.IdItemListMap] as ModelItemPropertyType;
                    }

                    // Get the item type
                    IModelItemType itemType = itemPropertyType.ItemType;

                    // Create instance
                    item = itemType.CreateInstance(true) as IModelItemInternal;
                    // The new item is never committed and marked loaded, but not connected, so it
                    // is never lazily loaded. It is not attached to the property here.
                    item.Loaded = true;
                }
            }

            return item;
        }

        /// <summary>
        /// Processings after initializing the item.
        /// </summary>
        public virtual void PostInitialize()
        {

        }

        /// <summary>
        /// Processings before commit.
        /// </summary>
        public virtual void PreprocessCommit()
        {

        }

        /// <summary>
        /// Processing after preprocess commit.
        /// </summary>
        public virtual void PostprocessCommit()
        {

        }

        /// <summary>
        /// Gets the derived property value. Default is no derived property value.
        /// </summary>
        /// <param name="property">The property.</param>
        /// <returns>System.Object.</returns>
        public virtual object GetDerivedPropertyValue(IModelProperty property)
        {
            return null;
        }

        /// <summary>
        /// Sets the derived property value. Default is no derived property value.
        /// </summary>
        /// <param name="property">The property.</param>
        /// <param name="value">The value.</param>
        public virtual void SetDerivedPropertyValue(IModelProperty property, object value) { }

        /// <summary>
        /// Fires the property changed.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        protected void FirePropertyChanged(string propertyName)
        {
            // With no subscribers, nothing is built or invoked.
            if (null != PropertyChanged)
            {
                PropertyChangedEventArgs eventArgs = new PropertyChangedEventArgs(propertyName);

                Action<Action> modelPropertyChangedInvoker = null;
                if (ItemType != null)
                {
                    var itemTypeInternal = ItemType as IModelItemTypeInternal;
                    var model = itemTypeInternal.Model;
                    if (null != model)
                    {
                        modelPropertyChangedInvoker = model.PropertyChangedInvoker;
                    }
                }

                if (null != modelPropertyChangedInvoker)
                {
                    // The args are created once and captured. Subscribers are checked again inside
                    // the action, so handlers removed before the invoker runs it are not called.
                    modelPropertyChangedInvoker(() => { if (null != PropertyChanged) { PropertyChanged(this, eventArgs); } });
                }
                else
                {
                    // Without a model invoker, handlers run synchronously on the calling thread.
                    PropertyChanged(this, eventArgs);
                }
            }
        }

        /// <summary>
        /// Creates the unique Guid.
        /// </summary>
        /// <returns>System.String.</returns>
        public virtual string CreateGuid()
        {
            string guid = null;

            var modelItemType = ItemType as IModelItemTypeInternal;
            if (null != modelItemType)
            {
                var model = modelItemType.Model as IModelInternal;
                if (null != model)
                {
                    // Ask model to create Guid
                    guid = model.CreateGuid();
                }
            }

            // A model that returns null falls back to Guid.NewGuid(). Its default ToString form is
            // 36 lowercase characters with hyphens, which may differ from what the model produces.
            if (null == guid)
            {
                // Generic fall back on GUID
                guid = Guid.NewGuid().ToString();
            }

            return guid;
        }
    }
}
