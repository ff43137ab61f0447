/*
 * Holds a single model item as a property value and manages its life cycle. It connects the item
 * to this property as its parent, marks a replaced item for delete and loads the item on demand
 * through the item type's serializer. It also copies, compares and updates the held item along
 * with the property. Assigning through Value runs the mark, unmark and connect steps in that order
 * and then notifies the parent item. Connect and Disconnect change the held item without delete
 * marks or notification. The property remembers at most one item marked for delete.
 */
namespace FenteNor.Cafe.Model {
    using System;
    using System.Collections.Generic;
    using DataTypes;
    using Serialize;
    using Platform;

    public class ModelItemProperty : AbstractModelProperty, IModelItemPropertyInternal {
        #region Fields

        /// <summary>
        /// The one item this property has marked for delete, or null. UnmarkForDelete clears it
        /// only for this same item, and ClearItemsMarkedForDelete resets it.
        /// </summary>
        private IModelItemInternal itemMarkedForDelete = null;

        #endregion

        #region Initialization

        public ModelItemProperty(IModelPropertyType propertyType, IModelItemInternal parentItem, bool neverCommitted) : base(propertyType, parentItem, neverCommitted) {
        }

        #endregion

        #region IModelObject

        public override IModelObject CreateCopy(CopyMode copyMode) {
            ModelItemProperty copy = base.CreateCopy(copyMode) as ModelItemProperty;
            // Unless the mode excludes non-loaded properties, an unloaded item is read from
            // storage before it is copied. With that flag set, the copy takes whatever
            // ValueInternal already holds.
            bool copyIfLoaded = !copyMode.HasFlag(CopyMode.ExcludeNonLoadedProperties);

            if(copyIfLoaded) {
                EnsureLoaded();
            }

            IModelItem valueAsModelItem = ValueInternal as IModelItem;

            if(valueAsModelItem != null) {
                // The item is copied deeply with the same mode and re-parented to the copy, so the
                // copied item belongs to the copy and not to this property.
                IModelItemInternal itemCopy = valueAsModelItem.CreateCopy(copyMode) as IModelItemInternal;
                ((INamedModelObjectInternal)itemCopy).ParentObject = copy;
                copy.ValueInternal = itemCopy;
            }

            return copy;
        }

        public override bool CompareTo(IModelObject modelObject, CompareMode compareMode) {
            bool compareResult = base.CompareTo(modelObject, compareMode);

            if(compareResult) {
                if(modelObject is IModelPropertyInternal) {
                    IModelPropertyInternal modelProperty = modelObject as IModelPropertyInternal;

                    IModelItem valueAsModelItem = this.Value as IModelItem;
                    IModelItem modelPropertyValueAsModelItem = modelProperty.Value as IModelItem;

                    // Equal only if both values are null or both are items that compare equal
                    // under the same mode. One null and one item counts as different.
                    if((valueAsModelItem == null && modelPropertyValueAsModelItem == null) || (valueAsModelItem != null && modelPropertyValueAsModelItem != null && valueAsModelItem.CompareTo(modelPropertyValueAsModelItem, compareMode))) {
                    }
                    else {
                        compareResult = false;
                    }
                }
            }

            return compareResult;
        }

        public override void UpdateFrom(IModelObject modelObject, UpdateMode updateMode) {
            base.UpdateFrom(modelObject, updateMode);

            IModelItemInternal itemValue = this.Value as IModelItemInternal;

            bool copyIfNotTechnical = !updateMode.HasFlag(UpdateMode.ExcludeTechnicalProperties);
            bool copyIfSynchronizable = !updateMode.HasFlag(UpdateMode.ExcludeNonSynchronizableProperties);
            bool copyIfLoaded = !updateMode.HasFlag(UpdateMode.ExcludeNonLoadedProperties);

            // True when the property type is not technical. With the flags above, a property is
            // skipped only when it is technical and the mode excludes technical properties. The
            // same pattern holds for the synchronizable and loaded checks.
            bool valueIsTechnical = !this.PropertyType.IsTechnical;
            bool valueIsSynchronizable = this.PropertyType.IsSynchronizable;
            // An empty value counts as loaded, so it never blocks the update.
            bool valueIsLoaded = (itemValue == null) || itemValue.Loaded;

            if(valueIsTechnical || copyIfNotTechnical) {
                if(valueIsSynchronizable || copyIfSynchronizable) {
                    if(valueIsLoaded || copyIfLoaded) {
                        IModelPropertyInternal modelProperty = modelObject as IModelPropertyInternal;

                        IModelItem valueAsModelItem = this.Value as IModelItem;
                        IModelItem modelPropertyValueAsModelItem = modelProperty.Value as IModelItem;

                        // An existing item is updated in place, keeping its identity and parent.
                        // Only when this property is empty is the other item copied in, through
                        // the Value setter, so it is connected and the parent is notified.
                        if(valueAsModelItem != null) {
                            valueAsModelItem.UpdateFrom(modelPropertyValueAsModelItem, updateMode);
                        }
                        else if(modelPropertyValueAsModelItem != null) {
                            CopyMode copyMode = updateMode.ToCopyMode();
                            this.Value = modelPropertyValueAsModelItem.CreateCopy(copyMode);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Only Owned values can be reloaded later, so only they are dropped. Unloading does not
        /// mark the dropped item for delete.
        /// </summary>
        public override bool Unload() {
            bool result = false;

            if(this.Loaded && (this.PropertyType.PersistenceMode == PersistenceMode.Owned)) {
                // ValueInternal is assigned instead of Value, so the parent item is not notified
                // of the drop.
                this.ValueInternal = null;
                this.Loaded = false;
                this.Modified = false;

                result = true;
            }

            return result;
        }

        #endregion

        #region IModelProperty

        public override object Value {
            set {
                // Assigning the item that is already held does nothing. Otherwise the old item is
                // marked for delete and a new one that was marked before is unmarked before it is
                // connected, and the parent is notified last.
                IModelItemInternal itemValue = this.Value as IModelItemInternal;

                // This is a reference comparison, so an equal but distinct item still counts as a
                // change.
                if (itemValue != value) {
                    this.MarkForDelete(itemValue);
                    this.UnmarkForDelete(value as IModelItemInternal);
                    this.Connect(value as IModelItemInternal);
                    this.Modified = true;
                    // Setting Loaded keeps a later EnsureLoaded from replacing the assigned item
                    // with the stored one.
                    this.Loaded = true;

                    IModelItemInternal parentItem = this.ParentItem;

                    if (parentItem != null) {
                        parentItem.NotifyPropertyChanged(this);
                    }
                }
            }
        }

        #endregion

        #region IModelItemPropertyInternal

        /// <summary>
        /// Sets the held item directly and makes this property its parent, flagging the item as
        /// connected and as an original rather than a copy. It sets Modified but neither notifies
        /// the parent nor touches delete marks; the Value setter does those around this call.
        /// </summary>
        public void Connect(IModelItemInternal item, int index = -1) {
            if(this.ValueInternal != item) {
                this.ValueInternal = item;

                if(item != null) {
                    ((INamedModelObjectInternal)item).ParentObject = this;
                    item.Connected = true;
                    item.CopyKind = CopyKind.Original;
                }

                this.Modified = true;
            }
        }

        /// <summary>
        /// Detaches the item only if it is the one held here, clearing the value and the item's
        /// Connected flag. The result is -1 in every case.
        /// </summary>
        public int Disconnect(IModelItemInternal item, int index = -1) {
            int newIndex = -1;

            if (this.ValueInternal == item) {
                this.ValueInternal = null;
                item.Connected = false;
                this.Modified = true;
            }

            return newIndex;
        }

        /// <summary>
        /// Never-committed items are left unmarked, so ItemsMarkedForDelete lists only committed
        /// items. Exactly one of MarkedForDelete and MarkedForMassDelete is set, chosen by
        /// massDelete. A later call with another item replaces the remembered one.
        /// </summary>
        public void MarkForDelete(IModelItemInternal item, bool massDelete = false) {
            if (item != null && !item.NeverCommitted) {
                this.itemMarkedForDelete = item;
                item.MarkedForDelete = !massDelete;
                item.MarkedForMassDelete = massDelete;
            }
        }

        /// <summary>
        /// Unmarks only the remembered item, so reassigning the item just replaced restores it. For
        /// example, with committed A held, Value = B marks A; then Value = A unmarks A and marks B
        /// if B is committed.
        /// </summary>
        public void UnmarkForDelete(IModelItemInternal item) {
            if(item != null && item == this.itemMarkedForDelete) {
                this.itemMarkedForDelete = null;
                item.MarkedForDelete = false;
                item.MarkedForMassDelete = false;
            }
        }

        /// <summary>
        /// Yields zero or one item.
        /// </summary>
        public IEnumerable<IModelItemInternal> ItemsMarkedForDelete {
            get {
                if(this.itemMarkedForDelete != null) {
                    yield return this.itemMarkedForDelete;
                }
            }
        }

        public void ClearItemsMarkedForDelete() {
            this.itemMarkedForDelete = null;
        }

        #endregion

        #region Properties

        /// <summary>
        /// True when the item type's serializer is file based. The property type must be an
        /// IModelItemPropertyType.
        /// </summary>
        public bool IsFileBased {
            get {
                IModelItemPropertyType itemPropertyType = this.PropertyType as IModelItemPropertyType;
                IFileModelItemSerializerInternal fileItemSerializer = itemPropertyType.ItemType.ItemSerializer as IFileModelItemSerializerInternal;

                return (fileItemSerializer != null);
            }
        }

        /// <summary>
        /// Null when the serializer is not file based; otherwise the serializer resolves the file
        /// for this property.
        /// </summary>
        public ICafeFileInfo FileInfo {
            get {
                ICafeFileInfo fileInfo = null;

                IModelItemPropertyType itemPropertyType = this.PropertyType as IModelItemPropertyType;
                IFileModelItemSerializerInternal fileItemSerializer = itemPropertyType.ItemType.ItemSerializer as IFileModelItemSerializerInternal;

                if (fileItemSerializer != null) {
                    fileInfo = fileItemSerializer.GetFileInfo(this);
                }

                return fileInfo;
            }
        }

        /// <summary>
        /// Null unless the serializer is file based, as with FileInfo.
        /// </summary>
        public ICafeDirectoryInfo RootFolderInfo {
            get {
                ICafeDirectoryInfo rootFolderInfo = null;

                IModelItemPropertyType itemPropertyType = this.PropertyType as IModelItemPropertyType;
                IFileModelItemSerializerInternal fileItemSerializer = itemPropertyType.ItemType.ItemSerializer as IFileModelItemSerializerInternal;

                if (fileItemSerializer != null) {
                    rootFolderInfo = fileItemSerializer.GetRootFolderInfo(this);
                }

                return rootFolderInfo;
            }
        }

        #endregion

        #region AbstractModelProperty

        /// <summary>
        /// Loads from storage only for Owned, committed, item-typed properties. In every case the
        /// property ends up marked loaded, so a later call does nothing.
        /// </summary>
        public override void EnsureLoaded() {
            if(!this.Loaded) {
                if ((this.PropertyType.PersistenceMode == PersistenceMode.Owned) && (!this.NeverCommitted) && (this.PropertyType.DataType == DataType.ModelItem)) {
                    ModelItemPropertyType itemPropertyType = this.PropertyType as ModelItemPropertyType;
                    IModelItemSerializerInternal itemSerializer = itemPropertyType.ItemType.ItemSerializer as IModelItemSerializerInternal;
                    // The item serializer fetches the stored data, and the property serializer
                    // then builds the item from it into this property.
                    PersistenceObject persistenceObject = itemSerializer.LoadPersistenceObject(this);

                    IModelItemPropertySerializerInternal itemPropertySerializer = this.PropertyType.PropertySerializer as IModelItemPropertySerializerInternal;
                    itemPropertySerializer.Create(this, persistenceObject);

                    IModel model = itemPropertyType.Model;

                    // With auto-locking on, a lockable item is added to LockedItems and removed
                    // from LockFailedItems when the stored data carries a lock object. Otherwise
                    // it is added to LockFailedItems once, without duplicates.
                    if (model.AutoLockItems && this.ValueInternal is IModelItem && (this.ValueInternal as IModelItem).IsLockable) {
                        IModelItemInternal item = this.ValueInternal as IModelItemInternal;

                        if (persistenceObject != null && persistenceObject.LockObject != null) {
                            item.LockObject = persistenceObject.LockObject;
                            model.LockedItems.Add(item);
                            model.LockFailedItems.Remove(item);
                        }
                        else {
                            if(!model.LockFailedItems.Contains(item)) {
                                model.LockFailedItems.Add(item);
                            }
                        }
                    }

                    // Loaded content counts as unmodified, so the flag is reset after the item is
                    // built.
                    this.Modified = false;
                }

                this.Loaded = true;
            }
        }

        public override bool ModifiedRecursive {
            get {
                bool modified = this.Modified;

                // The Loaded check comes first, so an unloaded property reports only its own flag
                // and its item is not consulted.
                if(!modified && this.Loaded && (this.ModelItemValue != null)) {
                    modified = this.ModelItemValue.ModifiedRecursive;
                }

                return modified;
            }
        }

        #endregion

        #region Private

        /// <summary>
        /// Typed view of Value. Setting it goes through the Value setter, with its delete marks and
        /// parent notification.
        /// </summary>
        protected IModelItemInternal ModelItemValue {
            get { return this.Value as IModelItemInternal; }
            set { this.Value = value; }
        }

        #endregion
    }
}
