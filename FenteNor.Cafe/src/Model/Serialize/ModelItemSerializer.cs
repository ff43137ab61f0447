/*
 * Serializes items of one model item type through a list of property serializers, and drives their
 * load and commit cycle. Create builds an item on the parent item's persistence object and
 * preloads its identifier. Load fills in a missing persistence object from the parent, then reads
 * the properties marked load-with-parent. A commit runs PreprocessCommit to set the commit marks,
 * CreateOrModify to commit marked persistent or owned properties and clear change flags, then
 * PostprocessCommit to finish properties and clear the marks. The load, create, commit and delete
 * methods do nothing, or return null or false, while Enabled is false.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using FenteNor.Cafe.Logging;
using FenteNor.Cafe.Model;
using FenteNor.Cafe.Model.Constants;

namespace FenteNor.Cafe.Model.Serialize
{
    public class ModelItemSerializer : IModelItemSerializerInternal
    {
        #region Fields

        private IModelItemType itemType;
        private IModelPropertySerializer parentPropertySerializer;
        /// <summary>
        /// Only a getter exposes this list, so subclasses fill it through the protected Add methods
        /// or by adding to the returned list. Registration order is the order used by enumeration
        /// and by the first commit pass.
        /// </summary>
        private IList<IModelPropertySerializer> propertySerializers = new List<IModelPropertySerializer>();
        /// <summary>
        /// New serializers start enabled.
        /// </summary>
        private bool enabled = true;

        #endregion

        #region Constructor

        /// <summary>
        /// Only the type is stored here; the property serializer list starts empty.
        /// </summary>
        public ModelItemSerializer(IModelItemType modelItemType)
        {
            this.ItemType = modelItemType;
        }

        #endregion

        #region IModelObjectSerializer Members

        /// <summary>
        /// Order of results depends on the mode: without PerformDepthFirst each property serializer
        /// comes before its own sub-serializers, with PerformDepthFirst it comes after them;
        /// ExcludePropertySerializers leaves out the property serializers themselves.
        /// </summary>
        public IEnumerable<IModelObjectSerializer> EnumerateSerializers(EnumerateSerializersMode enumerateMode)
        {
            if (this.PropertySerializers != null)
                foreach (IModelPropertySerializer propertySerializer in this.PropertySerializers)
                {
                    // Example: serializers A and B, where A has sub-serializer a1.
                    // PerformRecursive alone yields A, a1, B; adding PerformDepthFirst yields a1,
                    // A, B; adding ExcludePropertySerializers yields only a1.
                    if (!enumerateMode.HasFlag(EnumerateSerializersMode.ExcludePropertySerializers) && !enumerateMode.HasFlag(EnumerateSerializersMode.PerformDepthFirst)
                        && propertySerializer != null)
                        yield return propertySerializer;
                    // This runs even when propertySerializer is null, so a null entry in
                    // PropertySerializers throws here when PerformRecursive is set.
                    if (enumerateMode.HasFlag(EnumerateSerializersMode.PerformRecursive))
                        foreach (IModelObjectSerializer objectSerializer in propertySerializer.EnumerateSerializers(enumerateMode))
                            yield return objectSerializer;
                    if ((!enumerateMode.HasFlag(EnumerateSerializersMode.ExcludePropertySerializers) && enumerateMode.HasFlag(EnumerateSerializersMode.PerformDepthFirst))
                        && propertySerializer != null)
                        yield return propertySerializer;
                }
        }

        #endregion

        #region IModelItemSerializer Members

        public IModelPropertySerializer ParentPropertySerializer
        {
            get { return this.parentPropertySerializer; }
            set { this.parentPropertySerializer = value; }
        }

        public IModelItemType ItemType
        {
            get { return this.itemType; }
            set { this.itemType = value; }
        }

        public IList<IModelPropertySerializer> PropertySerializers
        {
            get { return this.propertySerializers; }
        }

        /// <summary>
        /// A linear scan that returns the first serializer whose property type id matches by
        /// case-sensitive ordinal string equality, or null when none matches.
        /// </summary>
        public IModelPropertySerializer GetPropertySerializer(string propertyTypeId)
        {
            IModelPropertySerializer resultPropertySerializer = null;
            foreach (IModelPropertySerializer propertySerializer in this.PropertySerializers)
            {
                if (propertySerializer.PropertyType.Id == propertyTypeId)
                {
                    resultPropertySerializer = propertySerializer;
                    break;
                }
            }

            return resultPropertySerializer;
        }

        #endregion

        #region IModelItemSerializerInternal Members

        /// <summary>
        /// The result only wraps the parent item's persistence object as OuterPersistenceObject. It
        /// is null when disabled, when the parent property's parent is not an item, or when that
        /// item has no persistence object. The cast requires parentProperty to implement
        /// INamedModelObjectInternal.
        /// </summary>
        public virtual PersistenceObject LoadPersistenceObject(IModelPropertyInternal parentProperty)
        {
            PersistenceObject persistenceObject = null;

            object outerPersistenceObject = null;
            if (this.Enabled)
            {
                IModelItemInternal parentItem = ((INamedModelObjectInternal)parentProperty).ParentObject as IModelItemInternal;
                if (parentItem != null)
                    outerPersistenceObject = parentItem.PersistenceObject;
            }

            if (outerPersistenceObject != null)
            {
                persistenceObject = new PersistenceObject();
                persistenceObject.OuterPersistenceObject = outerPersistenceObject;
            }

            return persistenceObject;
        }

        /// <summary>
        /// Returns the item's current persistence object, or null when disabled or item is null.
        /// Overrides can do more, because CreateOrModify calls this through the virtual method.
        /// </summary>
        public virtual object GetCreatePersistenceObject(IModelItemInternal item, bool createIfNull)
        {
            object persistenceObject = null;
            if (Enabled && item != null)
            {
                persistenceObject = item.PersistenceObject;
            }
            return persistenceObject;
        }

        /// <summary>
        /// The item is attached to the wrapper's outer object, so a wrapper from
        /// LoadPersistenceObject ties it to the parent item's persistence object. NeverCommitted is
        /// taken from the parent property, and the identifier is loaded at once so the item has its
        /// id before a full Load.
        /// </summary>
        public virtual IModelItem Create(IModelPropertyInternal parentProperty, PersistenceObject persistenceObject)
        {
            IModelItemInternal item = null;
            if (this.Enabled)
            {
                item = ItemType.CreateInstance(parentProperty.NeverCommitted) as IModelItemInternal;
                item.PersistenceObject = persistenceObject != null ? persistenceObject.OuterPersistenceObject : null;
                PreloadIdentifier(item, parentProperty, persistenceObject);
            }
            return item;
        }

        /// <summary>
        /// The persistence object is resolved through the parent property only when the item has
        /// none. It is then stored on the item so later loads reuse it. The item is marked Loaded
        /// after the preload.
        /// </summary>
        public virtual IModelItem Load(IModelItemInternal item)
        {
            if (this.Enabled)
            {
                object persistenceObject = item.PersistenceObject;
                if (persistenceObject == null)
                {
                    IModelPropertyInternal parentProperty = ((INamedModelObjectInternal)item).ParentObject as IModelPropertyInternal;
                    PersistenceObject parentPersistenceObject = this.LoadPersistenceObject(parentProperty);
                    persistenceObject = parentPersistenceObject != null ? parentPersistenceObject.OuterPersistenceObject : null;
                    item.PersistenceObject = persistenceObject;
                }
                PreloadProperties(item, persistenceObject);
                ((IModelObjectInternal)item).Loaded = true;
            }
            return item;
        }

        /// <summary>
        /// Only loaded properties are asked to preprocess. Example: an item that was committed
        /// before and is not modified, but has one loaded property whose serializer returns true,
        /// ends up marked and gets ModelItem.PreprocessCommit. The cast requires item to be a
        /// ModelItem.
        /// </summary>
        public virtual bool PreprocessCommit(IModelItemInternal item, IModelPropertyInternal parentProperty)
        {
            bool markedForCommit = false;
            if (Enabled && item != null)
            {
                bool subObjectMarkedForCommit = false;
                foreach (KeyValuePair<string, IModelPropertyInternal> kvp in item.Properties)
                {
                    IModelPropertyInternal property = kvp.Value;
                    if (property.Loaded)
                    {
                        IModelPropertySerializerInternal propertySerializer = property.PropertyType.PropertySerializer as IModelPropertySerializerInternal;
                        if (propertySerializer != null && propertySerializer.PreprocessCommit(property))
                            subObjectMarkedForCommit = true;
                    }
                }
                Log.Write(LogImportance.Verbose, "PreprocessCommit: NeverCommitted = " + item.NeverCommitted 
                    + "; Modified = " + item.Modified + "; SubObjectMarkedForCommit = " + subObjectMarkedForCommit);
                // The property loop above runs first even for new or modified items, so every
                // loaded property gets its own mark set before the item's mark is decided.
                item.MarkedForCommit = item.NeverCommitted || item.Modified ? true : subObjectMarkedForCommit;
                markedForCommit = item.MarkedForCommit;
                if (markedForCommit)
                    ((ModelItem)item).PreprocessCommit();
            }
            return markedForCommit;
        }

        /// <summary>
        /// Nothing is written when the parent property is marked for delete or mass delete.
        /// </summary>
        public virtual void CreateOrModify(IModelItemInternal item, IModelPropertyInternal parentProperty)
        {
            if (Enabled && item != null && !parentProperty.MarkedForDelete && !parentProperty.MarkedForMassDelete)
            {
                // The return value is discarded, so this call matters only through what an
                // override of GetCreatePersistenceObject does before the properties commit.
                GetCreatePersistenceObject(item, true);

                IList<string> propertyNames = new List<string>();
                IDictionary<string, string> processedPropertyNames = new Dictionary<string, string>();

                // The first pass follows the serializer registered on the item's own type, in its
                // registration order, which is not necessarily this instance.
                IModelItemSerializer itemSerializer = item.ItemType.ItemSerializer;
                foreach (IModelPropertySerializerInternal propertySerializer in itemSerializer.PropertySerializers)
                {
                    IModelPropertyInternal property = item.GetProperty(propertySerializer.PropertyType.Id, null, false) as IModelPropertyInternal;
                    if (property != null && (property.PropertyType.PersistenceMode == PersistenceMode.Persistent || property.PropertyType.PersistenceMode == PersistenceMode.Owned))
                    {
                        if (property.MarkedForCommit)
                        {
                            // The delete flags are read before Commit, so the decision to drop the
                            // property uses the state the property had when it was committed.
                            bool markedForDeleteOrMassDelete = property.MarkedForDelete || property.MarkedForMassDelete;
                            propertySerializer.Commit(property);
                            if (markedForDeleteOrMassDelete)
                                propertyNames.Add(property.Id);
                        }
                        // Every persistent or owned property seen here is recorded, marked or not,
                        // so the second pass does not commit it again.
                        processedPropertyNames[property.Id] = property.Id;
                    }
                }
                // The second pass catches properties in item.Properties that have no registered
                // serializer on the type, such as per-id sub-item properties. It commits them
                // through their own property type's serializer.
                foreach (KeyValuePair<string, IModelPropertyInternal> kvp in item.Properties)
                {
                    IModelPropertyInternal property = kvp.Value;
                    if (!processedPropertyNames.ContainsKey(property.Id)
                        && property.MarkedForCommit && (property.PropertyType.PersistenceMode == PersistenceMode.Persistent || property.PropertyType.PersistenceMode == PersistenceMode.Owned))
                    {
                        IModelPropertySerializerInternal propertySerializer = property.PropertyType.PropertySerializer as IModelPropertySerializerInternal;
                        if (propertySerializer != null)
                        {
                            bool markedForDeleteOrMassDelete = property.MarkedForDelete || property.MarkedForMassDelete;
                            propertySerializer.Commit(property);
                            if (markedForDeleteOrMassDelete)
                                propertyNames.Add(property.Id);
                        }
                    }
                }
                // Deleted properties are removed only after both loops, so item.Properties is not
                // changed while it is being enumerated.
                foreach (string propertyName in propertyNames)
                    item.Properties.Remove(propertyName);
                // MarkedForCommit is left set, because PostprocessCommit uses it to choose
                // properties and clears it there.
                item.Modified = false;
                item.NeverCommitted = false;
                item.MarkedForDelete = false;
                item.MarkedForMassDelete = false;
            }
        }

        /// <summary>
        /// Only item-valued property serializers flagged DeleteWithParent act on the item; other
        /// properties are left alone. The cast requires each IModelItemPropertySerializer here to
        /// also implement the internal interface.
        /// </summary>
        public virtual void Delete(IModelItemInternal item, IModelPropertyInternal parentProperty)
        {
            if (Enabled)
            {
                foreach (IModelPropertySerializer propertySerializer in this.PropertySerializers)
                {
                    if (propertySerializer is IModelItemPropertySerializer)
                    {
                        IModelItemPropertySerializerInternal itemPropertySerializer = propertySerializer as IModelItemPropertySerializerInternal;
                        if (itemPropertySerializer.DeleteWithParent)
                        {
                            IModelPropertyTypeInternal modelPropertyType = propertySerializer.PropertyType as IModelPropertyTypeInternal;
                            IModelPropertyInternal modelProperty = item.GetProperty(modelPropertyType.Id, null, true) as IModelPropertyInternal;
                            itemPropertySerializer.ProcessDeleteWithParent(modelProperty);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// A property gets its serializer's PostprocessCommit when it was marked for commit or its
        /// serializer asks for ReloadAfterCommit. Every property then loses NeverCommitted before
        /// the item's own marks are cleared and ModelItem.PostprocessCommit runs.
        /// </summary>
        public virtual void PostprocessCommit(IModelItemInternal item, IModelPropertyInternal parentProperty)
        {
            if (Enabled && item != null)
            {
                foreach (KeyValuePair<string, IModelPropertyInternal> kvp in item.Properties)
                {
                    IModelPropertyInternal property = kvp.Value;
                    IModelPropertySerializerInternal propertySerializer = property.PropertyType.PropertySerializer as IModelPropertySerializerInternal;
                    if (property.MarkedForCommit || (propertySerializer != null && propertySerializer.ReloadAfterCommit))
                    {
                        if (propertySerializer != null)
                            propertySerializer.PostprocessCommit(property);
                    }
                    if (property.NeverCommitted)
                        property.NeverCommitted = false;
                }
                item.MarkedForCommit = false;
                item.NeverCommitted = false;
                ((ModelItem)item).PostprocessCommit();
            }
        }

        public bool Enabled
        {
            get { return this.enabled; }
            set { this.enabled = value; }
        }
        #endregion

        #region Methods

        /// <summary>
        /// The serializer type must have a public constructor with exactly these four parameter
        /// types. Otherwise GetConstructor returns null and Invoke fails. This serializer is passed
        /// as the third argument and null as the fourth.
        /// </summary>
        protected IModelPropertySerializer AddModelPropertySerializer(string propertyTypeId, string sourcePropertyName, Type propertySerializerType, bool reloadAfterCommit = false)
        {
            IModelPropertyType propertyType = this.ItemType.GetPropertyType(propertyTypeId);
            Type[] parameterTypes = new Type[] { typeof(IModelPropertyType), typeof(string), typeof(IModelItemSerializer), typeof(IModelItemSerializer) };
            ConstructorInfo ctor = propertySerializerType.GetConstructor(parameterTypes);
            object[] parameters = parameters = new object[] { propertyType, sourcePropertyName, this, null };
            IModelPropertySerializer result = ctor.Invoke(parameters) as IModelPropertySerializer;
            result.ReloadAfterCommit = reloadAfterCommit;
            this.PropertySerializers.Add(result);
            return result;
        }

        /// <summary>
        /// propertyTypeId must name a ModelItemPropertyType, and serializerType needs a public
        /// constructor taking a ModelItemType. The nested serializer and its wrapping
        /// ModelItemItemPropertySerializer are linked both ways: the wrapper knows this parent and
        /// the child, and the child's ParentPropertySerializer points back to the wrapper.
        /// </summary>
        protected void AddModelItemPropertySerializer(string propertyTypeId, Type serializerType, bool deleteWithParent = false)
        {
            ModelItemPropertyType propertyType = this.ItemType.GetPropertyType(propertyTypeId) as ModelItemPropertyType;
            Type[] parameterTypes = new Type[] { typeof(ModelItemType) };
            ConstructorInfo ctor = serializerType.GetConstructor(parameterTypes);
            object[] parameters = new object[] { propertyType.ItemType };
            IModelItemSerializer serializer = ctor.Invoke(parameters) as IModelItemSerializer;
            ModelItemPropertySerializer modelItemPropertySerializer = new ModelItemPropertySerializer(propertyType, null, this, serializer);
            modelItemPropertySerializer.DeleteWithParent = deleteWithParent;
            serializer.ParentPropertySerializer = modelItemPropertySerializer;
            this.PropertySerializers.Add(modelItemPropertySerializer);
        }

        /// <summary>
        /// Public and virtual because SimpleContainerModelItem calls it for items it creates. The
        /// identifier property is marked Loaded even when its type has no internal serializer to
        /// load it.
        /// </summary>
        public virtual void PreloadIdentifier(IModelItemInternal item, IModelPropertyInternal parentProperty, PersistenceObject persistenceObject)
        {
            if (Enabled)
            {
                IModelPropertyInternal identifierProperty = item.GetProperty(
                    CafeModelConstants.IdId, null, true) as IModelPropertyInternal;
                if (identifierProperty != null)
                {
                    IModelPropertyType identifierPropertyType = identifierProperty.PropertyType;
                    IModelPropertySerializerInternal identifierPropertySerializer = identifierPropertyType.PropertySerializer as IModelPropertySerializerInternal;
                    if (identifierPropertySerializer != null)
                        identifierPropertySerializer.Load(identifierProperty);
                    identifierProperty.Loaded = true;
                }
            }
        }

        /// <summary>
        /// The Loaded check is made on the property type, not the property.
        /// </summary>
        protected void PreloadProperties(IModelItemInternal item, object persistenceObject)
        {
            if (Enabled)
            {
                foreach (IModelPropertySerializer propertySerializer in this.PropertySerializers)
                {
                    IModelPropertyTypeInternal propertyType = propertySerializer.PropertyType as IModelPropertyTypeInternal;
                    if (propertyType.LoadWithParent && !propertyType.Loaded)
                    {
                        IModelPropertyInternal modelProperty = item.GetProperty(
                            propertyType.Id, null, true) as IModelPropertyInternal;
                        if (modelProperty != null)
                        {
                            // The value is discarded, so this read matters only for what the Value
                            // getter does to load the property.
                            object value = modelProperty.Value;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Unlike LoadPersistenceObject, this asks the parent item's own item serializer, with
        /// createIfNull false, so that serializer's overrides decide the result.
        /// </summary>
        protected virtual object GetParentPersistenceObject(IModelPropertyInternal parentProperty)
        {
            object outerPersistenceObject = null;
            if (Enabled)
            {
                IModelItemInternal parentItem = ((INamedModelObjectInternal)parentProperty).ParentObject as IModelItemInternal;
                IModelItemSerializerInternal itemSerializer = ((IModelItem)parentItem).ItemType.ItemSerializer as IModelItemSerializerInternal;
                outerPersistenceObject = itemSerializer.GetCreatePersistenceObject(parentItem, false);
            }
            return outerPersistenceObject;
        }
        #endregion
    }
}
