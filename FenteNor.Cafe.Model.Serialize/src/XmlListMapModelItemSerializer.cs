/*
 * Serializes a model item whose list-map property is kept under an XML node: a child element named
 * by the parent property serializer's persistence name or, for a flat collection, the parent
 * item's own node. The constructor uses reflection to build an item serializer for the native type
 * and a generic list-map property serializer that wraps it, and links the two both ways. Loading
 * wraps the chosen node in a PersistenceObject. Committing creates the child element on first need
 * and stores it on the item, so later calls reuse it.
 */
using System;
using System.Xml;
using FenteNor.Cafe.Model.Constants;

namespace FenteNor.Cafe.Model.Serialize
{
  public class XmlListMapModelItemSerializer : XmlModelItemSerializer
  {
    #region Methods

    public XmlListMapModelItemSerializer(IModelItemType modelItemType, string xmlItemName, 
      bool isFlatCollection, Type nativeTypeInListMapModelItem,  Type nativeItemSerializerType,
      bool deleteWithParent = false) : base(modelItemType)
    {
      this.IsFlatCollection = isFlatCollection;

      // With no item serializer type, no list-map property serializer is registered and
      // deleteWithParent has no effect.
      if(nativeItemSerializerType != null)
      {
        var propertySerializer = AddXmlModelItemListMapPropertySerializerType(xmlItemName, nativeTypeInListMapModelItem, nativeItemSerializerType) as IModelItemPropertySerializer;
        propertySerializer.DeleteWithParent = deleteWithParent;
      }
    }

    /// <summary>
    /// The item's id property is set from the parent property type's id, so the item is identified
    /// by the property that holds it rather than by anything read from XML.
    /// </summary>
    public override void PreloadIdentifier(IModelItemInternal item, IModelPropertyInternal parentProperty, PersistenceObject persistenceObject)
    {
      var typeProperty =
        item.GetProperty(CafeModelConstants.IdId, null, true) as
        IModelPropertyInternal;
      if (typeProperty != null)
      {
        typeProperty.ValueInternal = parentProperty.PropertyType.Id;
        // Marks the id as loaded even though its value came from the property type and not from
        // XML.
        typeProperty.Loaded = true;
      }
    }

    //For retrieving the object that we intend to iterate over as part of our DocumentElement
    public override PersistenceObject LoadPersistenceObject(IModelPropertyInternal parentProperty)
    {
      PersistenceObject result = null;

      //Flat object of store collection
      var parentItem = parentProperty.ParentObject as IModelItemInternal;
      // If the parent item's persistence object is not an XmlNode, xmlNode is null and the method
      // returns null.
      XmlNode xmlNode = parentItem.PersistenceObject as XmlNode;

      //Only include child node if we are not a flat collection
      if (xmlNode != null && !IsFlatCollection)
      {
        String strPersistenceName = this.ParentPropertySerializer.PersistenceName;
        // SelectSingleNode treats the persistence name as an XPath and returns the first matching
        // child, or null, in which case no PersistenceObject is made.
        xmlNode = xmlNode.SelectSingleNode(strPersistenceName);
      }

      if (xmlNode != null)
      {
        result = new PersistenceObject();
        result.OuterPersistenceObject = xmlNode;
      }

      return result;
    }

    public override Object GetCreatePersistenceObject(IModelItemInternal item, bool createIfNull)
    {
      Object result = null;

      if (item != null)
      {
        result = item.PersistenceObject;

        if (result == null)
        {
          if (createIfNull)
          {
            String strPersistenceName = this.ParentPropertySerializer.PersistenceName;
            // Goes two levels up, to the item's parent and then its parent, to reach the
            // containing item whose node holds the collection.
            var parentItem = item.ParentObject.ParentObject as IModelItemInternal;
            XmlNode parentXmlNode = parentItem.PersistenceObject as XmlNode;

            if (IsFlatCollection)
            {
              // A flat collection shares the parent's node, so nothing is appended.
              result = parentXmlNode;
            }
            else
            {
              XmlElement element = parentXmlNode.OwnerDocument.CreateElement(strPersistenceName);
              parentXmlNode.AppendChild(element);

              result = element;
            }

            // Caching the node on the item means a second call returns it and does not append a
            // duplicate element.
            item.PersistenceObject = result;
          }
        }
      }

      return result;
    }

    public override Boolean PreprocessCommit(IModelItemInternal item, IModelPropertyInternal parentProperty)
    {
      Boolean markedForCommit = false;

      if (Enabled && item != null)
      {
        bool mfcAnyTouchedProperty = false;

        // Preprocess.  May set container item properties for commit
        foreach (System.Collections.Generic.KeyValuePair<String, IModelPropertyInternal> nextProperty in item.Properties)
        {
          IModelPropertyInternal modelProperty = nextProperty.Value;
          // Properties that were never loaded are skipped, so they cannot cause the item to be
          // committed.
          if (modelProperty.Loaded)
          {
            IModelPropertySerializerInternal itemSerializer = modelProperty.PropertyType.PropertySerializer as IModelPropertySerializerInternal;
            if (itemSerializer != null)
            {
              if (itemSerializer.PreprocessCommit(modelProperty))
              {
                mfcAnyTouchedProperty = true;
              }
            }
          }
        }

        // This reduces to Modified or any touched property; for example, a never-committed item
        // with no touched property and Modified false is not marked.
        item.MarkedForCommit = ((item.NeverCommitted && mfcAnyTouchedProperty) || item.Modified) || mfcAnyTouchedProperty;
        markedForCommit = item.MarkedForCommit;

        // Only notify the item if it was marked for commit
        if (markedForCommit)
        {
          // Tell the item it will be committed
          (item as ModelItem).PreprocessCommit();
        }
      }

      return markedForCommit;
    }

    /// <summary>
    /// The native serializer type needs a constructor taking exactly ModelItemType; GetConstructor
    /// returns null otherwise, and the Invoke call then fails.
    /// </summary>
    protected IModelPropertySerializer AddXmlModelItemListMapPropertySerializerType(string xmlName,
      Type nativeTypeInListMapModelItem, Type nativeItemSerializerType)
    {
      // Property Serializer for nativeTypeInListMapModelItem.  Needed to serialize this type.
      var nativePropertyType = base.ItemType.GetPropertyType(CafeModelConstants.IdItemListMap) as ModelItemPropertyType;

      var cstrInfoNativeItemSerializer = nativeItemSerializerType.GetConstructor(new Type[] { typeof(ModelItemType) });
      var nativeItemSerializer = cstrInfoNativeItemSerializer.Invoke(new object[] { nativePropertyType.ItemType }) as IModelItemSerializer;

      var listMapPropSerType = typeof(XmlModelItemListMapPropertySerializer<>);
      var typeListMap = listMapPropSerType.MakeGenericType(new Type[] { nativeTypeInListMapModelItem });

      // The closed generic type must have a constructor with this exact four-parameter signature,
      // which receives this serializer as parent.
      var cstrInfo = typeListMap.GetConstructor(new Type[] { typeof(IModelPropertyType), typeof(string), typeof(IModelItemSerializer), typeof(IModelItemSerializer) });
      var modelPropSerializer = cstrInfo.Invoke(new object[] { nativePropertyType, xmlName, this, nativeItemSerializer }) as AbstractModelPropertySerializer;
      // The back link lets the nested serializer reach ParentPropertySerializer, as this class
      // does for PersistenceName.
      nativeItemSerializer.ParentPropertySerializer = modelPropSerializer;

      PropertySerializers.Add(modelPropSerializer);
      return modelPropSerializer;
    }
    #endregion

    #region Properties
    public bool IsFlatCollection { set; get; }
    #endregion
  }
}
