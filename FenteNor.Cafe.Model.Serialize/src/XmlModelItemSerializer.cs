/*
 * Maps a model item to an XML element and lets subclasses register how its properties are
 * serialized. Value properties default to a simple element serializer. List-map properties get an
 * XmlListMapModelItemSerializer linked to this serializer through a ModelItemPropertySerializer.
 * GetCreatePersistenceObject returns the item's node and, on request, makes a new element in the
 * parent item's document named after the parent property's persistence name.
 */
using System;
using System.Xml;
using FenteNor.Cafe.DataTypes;
using FenteNor.Cafe.Logging;
using FenteNor.Cafe.Model.Exceptions;
using FenteNor.Cafe.Platform;

namespace FenteNor.Cafe.Model.Serialize
{
    public class XmlModelItemSerializer : ModelItemSerializer
    {
        /// <summary>
        /// Used when a value property is registered with a null serializer type.
        /// </summary>
        private static readonly Type defaultXmlValuePropertySerializerType = typeof(XmlSimpleElementValuePropertySerializer);

        #region Constructors

        public XmlModelItemSerializer(IModelItemType modelItemType)
            : base(modelItemType)
        {
        }
        #endregion
        #region Methods

        /// <summary>
        /// The default-value and XML data type settings are applied to the serializer after the
        /// base registration returns it.
        /// </summary>
        protected IModelPropertySerializer AddXmlModelPropertySerializer(string propertyTypeId, string sourcePropertyName, Type propertySerializerType = null, Boolean saveDefaultValue = false, DataType xmlDataType = DataType.Unspecified)
        {
            if (propertySerializerType == null)
            {
                propertySerializerType = defaultXmlValuePropertySerializerType;
            }
            IModelPropertySerializer modelPropertySerializer = base.AddModelPropertySerializer(propertyTypeId, sourcePropertyName, propertySerializerType, false);
            modelPropertySerializer.SaveDefaultValue = saveDefaultValue;
            modelPropertySerializer.SourceDataType = xmlDataType;
            return modelPropertySerializer;
        }
        /// <summary>
        /// Links in both directions: the new property serializer refers to this item serializer and
        /// to the list-map serializer, and the list-map serializer's ParentPropertySerializer
        /// points back. That back link is what upward walks follow. deleteWithParent is set on
        /// both.
        /// </summary>
        protected void AddXmlModelItemListMapPropertySerializer(string propertyTypeId, string sourcePropertyName, string sourceItemPropertyName, Type nativeTypeInListMapModelItem, Type nativeItemSerializerType, Boolean isFlatCollection = false, Boolean deleteWithParent = false)
        {
            ModelItemPropertyType propertyType = ItemType.GetPropertyType(propertyTypeId) as ModelItemPropertyType;
            XmlListMapModelItemSerializer xmlListMapModelItemSerializer = new XmlListMapModelItemSerializer(propertyType.ItemType, sourceItemPropertyName, isFlatCollection, nativeTypeInListMapModelItem, nativeItemSerializerType, deleteWithParent);
            ModelItemPropertySerializer modelItemPropertySerializer = new ModelItemPropertySerializer(propertyType, sourcePropertyName, this, xmlListMapModelItemSerializer);
            modelItemPropertySerializer.DeleteWithParent = deleteWithParent;
            xmlListMapModelItemSerializer.ParentPropertySerializer = modelItemPropertySerializer;
            base.PropertySerializers.Add(modelItemPropertySerializer);
        }
        /// <summary>
        /// An existing node is returned unchanged. With createIfNull the element is made in the
        /// parent item's document, reached through item.ParentObject.ParentObject (property, then
        /// item). Here it is only created and bound to the item, not attached to the tree.
        /// </summary>
        public override Object GetCreatePersistenceObject(IModelItemInternal item, Boolean createIfNull)
        {
            Object persistenceObject = null;
            if (base.Enabled && item != null)
            {
                persistenceObject = item.PersistenceObject;
                if (persistenceObject == null)
                {
                    if (createIfNull)
                    {
                        string elementName = ParentPropertySerializer.PersistenceName;
                        IModelItemInternal parentItem = (item.ParentObject.ParentObject as IModelItemInternal);
                        XmlNode parentNode = (parentItem.PersistenceObject as XmlNode);
                        XmlElement node = parentNode.OwnerDocument.CreateElement(elementName);
                        item.PersistenceObject = node;
                        persistenceObject = node;
                    }
                }
            }
            return persistenceObject;
        }
        #endregion
    }
}
