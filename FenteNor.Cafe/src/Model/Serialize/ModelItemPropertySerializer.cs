/*
 * Serializes a property whose value is a model item by passing each step to the serializer of that
 * item's type, found through ModelItemPropertyType.ItemType.ItemSerializer. Preprocess, commit and
 * postprocess give that serializer the current item, or null when the property is not loaded,
 * together with the property itself. Commit first deletes the items queued for deletion and
 * empties the queue, then creates or modifies the current item, and finally clears the property's
 * state flags. ProcessDeleteWithParent deletes both the queued items and the current item.
 */
using System;

namespace FenteNor.Cafe.Model.Serialize
{
    using DataTypes;
    using Logging;
    using Platform;
    using Exceptions;

	public class ModelItemPropertySerializer : AbstractModelPropertySerializer, IModelItemPropertySerializerInternal
	{
		private Boolean deleteWithParent;

        public ModelItemPropertySerializer(IModelPropertyType propertyType, String persistenceName, IModelItemSerializer parent, IModelItemSerializer subModelItemSerializer) : base(propertyType, persistenceName, parent, subModelItemSerializer) {}
		
		public override Boolean PreprocessCommit(IModelPropertyInternal property)
        {
            ModelItemPropertyType modelPropertyType = ((IModelProperty)property).PropertyType as ModelItemPropertyType;
			IModelItemSerializerInternal itemSerializer = (modelPropertyType.ItemType.ItemSerializer as IModelItemSerializerInternal);
            IModelItemPropertyInternal itemProperty = property as IModelItemPropertyInternal;
         
			ModelItem modelItem = null;
			// When the property is not loaded, null is passed to the item serializer together with
			// the property.
			if (itemProperty.Loaded)
			{
                modelItem = ((IModelProperty)itemProperty).Value as ModelItem;
            }
			
			Boolean subObjectMarkedForPersist = itemSerializer.PreprocessCommit(modelItem, itemProperty);

            Log.Write(LogImportance.Verbose, "PreprocessCommit: SubObjectMarkedForCommit = " + subObjectMarkedForPersist + "; AllowPersist = " + property.AllowPersist + "; NeverCommitted = " + property.NeverCommitted + "; Modified = " + property.Modified + "; MarkedForDelete = " + property.MarkedForDelete + "; MarkedForMassDelete = " + property.MarkedForMassDelete);
			// The first clause is already covered by the trailing subObjectMarkedForPersist, so a
			// never-committed property with no pending work in its item and no flags set is not
			// marked.
			property.MarkedForCommit = property.AllowPersist && (
                (property.NeverCommitted && subObjectMarkedForPersist) ||
                property.Modified || property.MarkedForDelete || property.MarkedForMassDelete || subObjectMarkedForPersist);
            Log.Write(LogImportance.Verbose, "PreprocessCommit: Result = " + property.MarkedForCommit);
			return property.MarkedForCommit;
		}

        public override void Load(IModelPropertyInternal property)
        {
            ModelItemPropertyType modelPropertyType = ((IModelProperty)property).PropertyType as ModelItemPropertyType;
            IModelItemSerializerInternal itemSerializer = (modelPropertyType.ItemType.ItemSerializer as IModelItemSerializerInternal);

            // The item serializer gets the current value, which may be null, and its result
            // replaces the property's value.
            property.ValueInternal = itemSerializer.Load(property.ValueInternal as IModelItemInternal);
            property.Loaded = true;

            property.Modified = false;
        }

		public override void Commit(IModelPropertyInternal property)
        {
            ModelItemPropertyType modelPropertyType = ((IModelProperty)property).PropertyType as ModelItemPropertyType;
			IModelItemSerializerInternal itemSerializer = (modelPropertyType.ItemType.ItemSerializer as IModelItemSerializerInternal);

            IModelItemPropertyInternal itemProperty = property as IModelItemPropertyInternal;
            // Deletions run before CreateOrModify, and the queue is emptied afterwards so the same
            // items are not deleted on a later commit.
            foreach (IModelItemInternal item in itemProperty.ItemsMarkedForDelete)
            {
                itemSerializer.Delete(item, property);
            }
            itemProperty.ClearItemsMarkedForDelete();

			IModelItemInternal modelItem = null;
			if (itemProperty.Loaded)
			{
				modelItem = ((IModelProperty)itemProperty).Value as IModelItemInternal;
			}

            // Called even when modelItem is null, as happens when the property is not loaded.
            itemSerializer.CreateOrModify(modelItem, itemProperty);

            itemProperty.Modified = false;
            itemProperty.NeverCommitted = false;
            itemProperty.MarkedForDelete = false;
            itemProperty.MarkedForMassDelete = false;
		}

        public override void PostprocessCommit(IModelPropertyInternal property)
        {
			ModelItemPropertyType modelPropertyType = ((IModelProperty)property).PropertyType as ModelItemPropertyType;
			IModelItemSerializerInternal itemSerializer = (modelPropertyType.ItemType.ItemSerializer as IModelItemSerializerInternal);
			IModelItemPropertyInternal itemProperty = property as IModelItemPropertyInternal;

			ModelItem modelItem = null;
			if (itemProperty.Loaded)
			{
				modelItem = ((IModelProperty)itemProperty).Value as ModelItem;
			}

            itemSerializer.PostprocessCommit(modelItem, itemProperty);

			// The base implementation is not called, so ReloadAfterCommit has no effect for this
			// serializer.
			property.MarkedForCommit = false;
		}

        public Boolean DeleteWithParent { get { return this.deleteWithParent; } set { this.deleteWithParent = value; } }

		public virtual void Create(IModelItemPropertyInternal property, PersistenceObject persistenceObject)
        {
            IModelItemPropertyInternal itemProperty = (IModelItemPropertyInternal)property;
			ModelItemPropertyType modelPropertyType = ((IModelProperty)property).PropertyType as ModelItemPropertyType;
            IModelItemSerializerInternal itemSerializer = (modelPropertyType.ItemType.ItemSerializer as IModelItemSerializerInternal);

			IModelItemInternal item = itemSerializer.Create(property, persistenceObject) as IModelItemInternal;
            // The item created by the item serializer is attached to this property, with -1 passed
            // as the second argument.
            itemProperty.Connect(item, -1);
		}

        public virtual void ProcessDeleteWithParent(IModelPropertyInternal property)
        {
            ModelItemPropertyType modelPropertyType = (property as IModelProperty).PropertyType as ModelItemPropertyType;
			IModelItemSerializerInternal itemSerializer = (modelPropertyType.ItemType.ItemSerializer as IModelItemSerializerInternal); 
            IModelItemPropertyInternal itemProperty = property as IModelItemPropertyInternal;

            // Unlike Commit, this leaves ItemsMarkedForDelete uncleared after the deletions.
            foreach (IModelItemInternal item in itemProperty.ItemsMarkedForDelete)
            {
                itemSerializer.Delete(item, property);
            }

            // Value is read here without the Loaded check that the other methods make.
            IModelItemInternal modelItem = (itemProperty as IModelProperty).Value as IModelItemInternal;
            if (modelItem != null) 
            {
                // The item is flagged for deletion before the item serializer's Delete is called.
                modelItem.MarkedForDelete = true;
                itemSerializer.Delete(modelItem, property);
            }
        }
	}
}
