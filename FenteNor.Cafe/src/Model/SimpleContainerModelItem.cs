/*
 * Model item that holds a variable set of sub-items of one item type. Each sub-item sits under its
 * own property, whose id the container's item type builds from a list of id values.
 * CreateOrGetSimpleSubModelItem finds or adds that property and can create the sub-item. Remove
 * clears the value and marks the property for delete so the commit drops it, while Unload only
 * removes the property from memory. CachedSimpleSubModelItems lists the sub-items already held.
 */
using System.Collections.Generic;
using FenteNor.Cafe.Logging;
using FenteNor.Cafe.Model.Serialize;

namespace FenteNor.Cafe.Model
{
  public class SimpleContainerModelItem : ModelItem, ISimpleContainerModelItem
  {
    #region Constructor
    public SimpleContainerModelItem(IModelProperty parentProperty, IModelItemType itemType)
      : base(parentProperty, itemType)
    {
    }
    #endregion

    #region ISimpleContainerModelItem Members
    /// <summary>
    /// Null when the item type is not a simple container type, or when its configured property type
    /// is not an item-property type.
    /// </summary>
    public virtual IModelItemType SimpleSubModelItemType
    {
      get
      {
        IModelItemType result = null;
        ISimpleContainerModelItemType simpleContainerItemType = this.ItemType as ISimpleContainerModelItemType;
        if (simpleContainerItemType != null)
        {
          IModelItemPropertyType propertyType = simpleContainerItemType.GetPropertyType(simpleContainerItemType.SimpleSubModelItemPropertyTypeId) as IModelItemPropertyType;
          if (propertyType != null)
            result = propertyType.ItemType;
        }
        return result;
      }
    }

    /// <summary>
    /// Delegates to the static overload, which works on any IModelItemInternal container.
    /// </summary>
    public virtual IModelItem CreateOrGetSimpleSubModelItem(IList<object> idValues, bool createIfNull)
    {
      return CreateOrGetSimpleSubModelItem(this, idValues, createIfNull);
    }

    /// <summary>
    /// The property stays in Properties with a null value and a delete mark, so CreateOrModify
    /// commits the delete and then removes it.
    /// </summary>
    public virtual void RemoveSimpleSubModelItem(IModelItem subModelItem)
    {
      if (subModelItem != null)
      {
        IModelItemInternal subModelItemInternal = subModelItem as IModelItemInternal;
        IModelItemPropertyInternal property = ((INamedModelObjectInternal)subModelItemInternal).ParentObject as IModelItemPropertyInternal;
        property.Value = null;
        ((IModelObjectInternal)property).MarkedForDelete = true;
      }
    }

    /// <summary>
    /// Only the in-memory entry goes; nothing is marked for delete. Returns false when no property
    /// with that id was present.
    /// </summary>
    public virtual bool UnloadSimpleSubModelItem(IModelItem subModelItem)
    {
      bool removed = false;
      if (subModelItem != null)
      {
        IModelItemInternal subModelItemInternal = subModelItem as IModelItemInternal;
        IModelItemPropertyInternal property = ((INamedModelObjectInternal)subModelItemInternal).ParentObject as IModelItemPropertyInternal;
        removed = this.Properties.Remove(property.Id);
      }
      return removed;
    }

    /// <summary>
    /// Items are matched by reference to SimpleSubModelItemType; null values and items of other
    /// types are skipped. The iterator reads Properties lazily, so it reflects the state at
    /// enumeration time.
    /// </summary>
    public IEnumerable<IModelItem> CachedSimpleSubModelItems
    {
      get
      {
        IModelItemType simpleSubModelItemType = this.SimpleSubModelItemType;

        foreach (KeyValuePair<string, IModelPropertyInternal> kvp in this.Properties)
        {
          IModelItemPropertyInternal modelItemProperty = kvp.Value as IModelItemPropertyInternal;
          if (modelItemProperty != null)
          {
            IModelItem modelItem = modelItemProperty.ValueInternal as IModelItem;
            if (modelItem != null && modelItem.ItemType == simpleSubModelItemType)
              yield return modelItem;
          }
        }
      }
    }
    #endregion

    #region Methods
    public static IModelItem CreateOrGetSimpleSubModelItem(IModelItemInternal simpleContainer, IList<object> idValues, bool createIfNull)
    {
      IModelItem result = null;
      ISimpleContainerModelItemType simpleContainerItemType = simpleContainer.ItemType as ISimpleContainerModelItemType;
      // This throws NotImplementedException unless the container's item type overrides the id
      // scheme.
      string propertyId = simpleContainerItemType.CreateSimpleSubModelItemPropertyId(idValues);
      IModelPropertyInternal modelProperty = null;
      bool newProperty = false;
      // A missing property is built from the shared sub-item property type and given the per-id
      // key.
      if (!simpleContainer.Properties.TryGetValue(propertyId, out modelProperty))
      {
        // create subModelItem
        IModelPropertyType propertyType = simpleContainerItemType.GetPropertyType(simpleContainerItemType.SimpleSubModelItemPropertyTypeId);
        modelProperty = propertyType.CreateInstance(simpleContainer, false) as IModelPropertyInternal;
        modelProperty.Id = propertyId;
        simpleContainer.Properties[propertyId] = modelProperty;
        newProperty = true;
      }

      // A property marked for delete or mass delete yields null even when createIfNull is true.
      if (modelProperty != null && !modelProperty.MarkedForDelete && !modelProperty.MarkedForMassDelete)
      {
        result = modelProperty.Value as IModelItem;
        if (result == null)
        {
          if (createIfNull)
          {
            ModelItemPropertyType propertyType = modelProperty.PropertyType as ModelItemPropertyType;
            IModelItemType itemType = propertyType.ItemType;
            // The new item is created as never committed, and its identifier is preloaded before
            // it is assigned.
            result = itemType.CreateInstance(true);
            ModelItemSerializer serializer = itemType.ItemSerializer as ModelItemSerializer;
            serializer.PreloadIdentifier(result as IModelItemInternal, modelProperty, null);

            modelProperty.Value = result;
            modelProperty.MarkedForDelete = false;
            modelProperty.MarkedForMassDelete = false;
          }
          else if (newProperty)
            simpleContainer.Properties.Remove(propertyId);
        }
      }
      return result;
    }
    #endregion
  }
}
