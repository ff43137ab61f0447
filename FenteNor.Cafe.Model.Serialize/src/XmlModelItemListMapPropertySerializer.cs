/*
 * Persists a model-item property that holds a list of items of type T as child nodes of the parent
 * item's XML node. Work is done per sub-item by the serializer of that item's type. A commit runs
 * in three calls in this order: PreprocessCommit works out MarkedForCommit from the sub-items and
 * the property's flags, Commit writes or removes XML nodes and clears Modified, NeverCommitted and
 * MarkedForDelete, and PostprocessCommit clears MarkedForCommit. The steps share state only
 * through the property's flags and its ItemsMarkedForDelete collection. Create rebuilds items from
 * existing XML children, and ProcessDeleteWithParent cascades a delete to every contained item.
 */
namespace FenteNor.Cafe.Model.Serialize
{
    using System.Collections.Generic;
    using System.Xml;

    /// <summary>
    /// Serializer class for ModelItemListProperty
    /// </summary>
    public class XmlModelItemListMapPropertySerializer<T> : AbstractModelPropertySerializer, IModelItemPropertySerializerInternal
        where T : IModelItem
    {
        /// <summary>
        /// Backing store for DeleteWithParent; starts false, so contained items are not flagged for
        /// deletion with the parent unless a caller sets it.
        /// </summary>
        private bool deleteWithParent = false;

        /// <summary>
        /// Initializes a new instance of the XmlModelItemListMapPropertySerializer class.
        /// </summary>
        public XmlModelItemListMapPropertySerializer(IModelPropertyType propertyType, string persistenceName,
            IModelItemSerializer parent, IModelItemSerializer subModelItemSerializer)
            : base(propertyType, persistenceName, parent, subModelItemSerializer)
        {
        }

        /// <summary>
        /// Load method.
        /// </summary>
        public override void Load(IModelPropertyInternal property)
        {
            // The stored value is read as a string-keyed dictionary, and each of its items is
            // loaded with the serializer of the property type's item type, not the item's own
            // type.
            IDictionary<string, IModelItem> props = property.ValueInternal as IDictionary<string, IModelItem>;
            foreach (KeyValuePair<string, IModelItem> entry in props)
            {
                ModelItemPropertyType mpt = property.PropertyType as ModelItemPropertyType;
                IModelItemInternal subItem = entry.Value as IModelItemInternal;
                IModelItemSerializerInternal itemSerializer = mpt.ItemType.ItemSerializer as IModelItemSerializerInternal;
                itemSerializer.Load(subItem);
            }

            // Set only after every sub-item has loaded, so a failure part-way leaves the property
            // not loaded.
            property.Loaded = true;
            property.Modified = false;
        }

        /// <summary>
        /// Integrates this Model object's state to persistance data prior
        /// to committing a transaction.
        /// </summary>
        /// <returns>True when this object is marked for commit</returns>
        public override bool PreprocessCommit(IModelPropertyInternal property)
        {
            bool dirty = false;

            ModelItemListMapProperty<T> p = property as ModelItemListMapProperty<T>;
            IList<T> items = p.List;
            // The loop does not stop at the first dirty item, so every sub-item's PreprocessCommit
            // still runs and can set its own state.
            foreach (T mi in items)
            {
                IModelItem subItem = mi as IModelItem;
                IModelItemSerializerInternal itemSerializer = subItem.ItemType.ItemSerializer as IModelItemSerializerInternal;
                if ((itemSerializer != null) &&
                    (itemSerializer.PreprocessCommit(subItem as IModelItemInternal, property)))
                {
                    dirty = true;
                }
            }

            // Example: with AllowPersist true, NeverCommitted true, an empty list, Modified and
            // MarkedForDelete false and no dirty sub-item, the result is false. Adding one item
            // makes it true whether or not that item is dirty. With AllowPersist false, the result
            // is always false.
            property.MarkedForCommit = ((property.AllowPersist) &&
                (((property.NeverCommitted && (items.Count > 0)) || property.Modified || property.MarkedForDelete) ? true : dirty));

            return property.MarkedForCommit;
        }

        /// <summary>
        /// Process the commit and reset modified and marked for commit flags.
        /// </summary>
        public override void Commit(IModelPropertyInternal property)
        {
            ModelItemPropertyType mpt = property.PropertyType as ModelItemPropertyType;
            IModelItemSerializerInternal itemSerializer = mpt.ItemType.ItemSerializer as IModelItemSerializerInternal;

            // Handle deletion for contained items.
            IModelItemPropertyInternal mip = property as IModelItemPropertyInternal;

            // Pending deletes are handed to the item serializer before any XML is written. The
            // same collection is read again at 141, so it is cleared only at 155, after both
            // loops.
            foreach (IModelItemInternal subItem in mip.ItemsMarkedForDelete)
            {
                itemSerializer.Delete(subItem, property);
            }

            ModelItemListMapProperty<T> p = property as ModelItemListMapProperty<T>;
            IList<T> items = p.List;
            IModelItemInternal parentItem = (property.ParentObject as IModelItemInternal);
            // Commit items.
            if (property.Loaded)
            {
                IModelItemSerializerInternal serializer = parentItem.ItemType.ItemSerializer as IModelItemSerializerInternal;
                // The parent item's node is fetched or created, so the children have somewhere to
                // be attached even on a first commit.
                XmlNode parentNode = serializer.GetCreatePersistenceObject(parentItem, true) as XmlNode;
                // Ordering is read from the list type of the property that owns the parent item,
                // not from this property's own type.
                ModelItemPropertyType mipType = ((parentItem.ParentObject as IModelProperty).PropertyType as ModelItemPropertyType);
                ListMapModelItemType<T> listType = mipType.ItemType as ListMapModelItemType<T>;

                if (listType.IsOrdered)
                {
                    // Remove all, and re-add in order.
                    List<XmlNode> childNodes = new List<XmlNode>();
                    // The children are copied first because ChildNodes is a live list; removing
                    // nodes while iterating it directly would skip every other node.
                    foreach (XmlNode childNode in parentNode.ChildNodes)
                    {
                        childNodes.Add(childNode);
                    }

                    foreach (XmlNode childNode in childNodes)
                    {
                        parentNode.RemoveChild(childNode);
                    }

                    // In ordered mode every item is rewritten and re-appended, whether or not it
                    // is marked for commit, so the XML order always matches the list.
                    foreach (T item in items)
                    {
                        IModelItemInternal subItem = item as IModelItemInternal;
                        XmlModelItemSerializer xSerializer = subItem.ItemType.ItemSerializer as XmlModelItemSerializer;
                        xSerializer.CreateOrModify(subItem, property);

                        // Must be in order.
                        parentNode.AppendChild(subItem.PersistenceObject as XmlNode);
                    }
                }
                else
                {
                    foreach (T item in items)
                    {
                        IModelItemInternal subItem = item as IModelItemInternal;
                        // In unordered mode only items marked for commit are written, and existing
                        // nodes keep their place.
                        if (subItem.MarkedForCommit)
                        {
                            XmlModelItemSerializer xSerializer = subItem.ItemType.ItemSerializer as XmlModelItemSerializer;

                            // The flag is read before CreateOrModify, so whether the node is
                            // appended depends on the item's state before that call.
                            bool neverCommitted = subItem.NeverCommitted;
                            xSerializer.CreateOrModify(subItem, property);

                            if (neverCommitted)
                            {
                                XmlNode subNode = subItem.PersistenceObject as XmlNode;
                                parentNode.AppendChild(subNode);
                            }
                        }
                    }

                    // Only items that have a persistence node are detached; an item deleted before
                    // it was ever written has nothing to remove.
                    foreach (IModelItemInternal subItem in mip.ItemsMarkedForDelete)
                    {
                        XmlNode subNode = subItem.PersistenceObject as XmlNode;
                        if (subNode != null)
                        {
                            parentNode.RemoveChild(subNode);
                        }
                    }
                }

                // Reset the modified flag of the parent item.
                parentItem.Modified = false;
            }

            mip.ClearItemsMarkedForDelete();

            // These resets run even when the property was not loaded, in which case no XML was
            // touched.
            property.Modified = false;
            property.NeverCommitted = false;
            property.MarkedForDelete = false;
        }

        /// <summary>
        /// Process commit step after properties have been set.
        /// </summary>
        public override void PostprocessCommit(IModelPropertyInternal property)
        {
            ModelItemListMapProperty<T> p = property as ModelItemListMapProperty<T>;
            IList<T> props = p.List;
            foreach (T prop in props)
            {
                IModelItemInternal mi = prop as IModelItemInternal;
                IModelItemSerializerInternal serializer = mi.ItemType.ItemSerializer as IModelItemSerializerInternal;
                if (serializer != null)
                {
                    // Items whose type has no internal serializer are skipped rather than failing.
                    serializer.PostprocessCommit(mi, property);
                }
            }

            // Cleared last, after every sub-item has finished its post-commit step.
            property.MarkedForCommit = false;
        }

        /// <summary>
        /// Gets or sets whether items should be deleted with parent.
        /// </summary>
        public bool DeleteWithParent
        {
            get
            {
                return deleteWithParent;
            }
            set
            {
                deleteWithParent = value;
            }
        }

        /// <summary>
        /// Create the property from a persistence object.
        /// </summary>
        public virtual void Create(IModelItemPropertyInternal property, PersistenceObject persistenceObject)
        {
            // A null persistence object or a null outer node leaves the property without items and
            // does not fail.
            object outerPO = persistenceObject == null ? null : persistenceObject.OuterPersistenceObject;

            IModelItemPropertyInternal mip = property as IModelItemPropertyInternal;
            if (outerPO != null)
            {
                XmlNode parentNode = outerPO as XmlNode;

                IModelItemInternal lastItem = null;

                foreach (XmlNode childNode in parentNode.ChildNodes)
                {
                    ModelItemPropertyType mpt = property.PropertyType as ModelItemPropertyType;
                    IModelItemSerializerInternal itemSerializer = mpt.ItemType.ItemSerializer as IModelItemSerializerInternal;

                    // Each XML child is wrapped in its own persistence object, so the item
                    // serializer sees that child as the item's outer node.
                    PersistenceObject subPo = new PersistenceObject();
                    subPo.OuterPersistenceObject = childNode;
                    lastItem = itemSerializer.Create(property, subPo) as IModelItemInternal;

                    // Items are connected with index -1 in the order their nodes appear under the
                    // parent.
                    mip.Connect(lastItem, -1);
                }

                // Only the final created item is flagged, and only when it is a ListModelItem; an
                // element with no children flags nothing.
                if ((lastItem != null) && (lastItem is ListModelItem))
                {
                    ListModelItem lmi = lastItem as ListModelItem;
                    lmi.IsLastItem = true;
                }
            }
        }

        /// <summary>
        /// Deletes all contained items together with the parent.
        /// </summary>
        public virtual void ProcessDeleteWithParent(IModelPropertyInternal property)
        {
            ModelItemPropertyType mpt = property.PropertyType as ModelItemPropertyType;
            IModelItemSerializerInternal itemSerializer = mpt.ItemType.ItemSerializer as IModelItemSerializerInternal;

            // Handle deletion for contained item.
            IModelItemPropertyInternal mip = property as IModelItemPropertyInternal;
            // Items already waiting for deletion are deleted first; this collection is not cleared
            // here.
            foreach (IModelItemInternal subItem in mip.ItemsMarkedForDelete)
            {
                itemSerializer.Delete(subItem, property);
            }

            ModelItemListMapProperty<T> p = property as ModelItemListMapProperty<T>;
            IList<T> store = p.List;
            foreach (T item in store)
            {
                IModelItemInternal subItem = item as IModelItemInternal;

                // Each remaining item is flagged before Delete is called, so the item serializer
                // sees it as marked for deletion.
                subItem.MarkedForDelete = true;
                itemSerializer.Delete(subItem, property);
            }
        }       
    }
}
