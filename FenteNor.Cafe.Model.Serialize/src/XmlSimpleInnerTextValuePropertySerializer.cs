namespace FenteNor.Cafe.Model.Serialize
{
    using System.Xml;
    using FenteNor.Cafe.DataTypes;

    /// <summary>
    /// Provides serialization for a simple property which
    /// has inner text persistence data.
    /// </summary>
    public class XmlSimpleInnerTextValuePropertySerializer : XmlSimpleElementValuePropertySerializer
    {
        /// <summary>
        /// Creates and returns a new instance of
        /// XmlSimpleInnerTextValuePropertySerializer.
        /// </summary>
        /// <param name="propertyType">The associated IModelPropertyType.</param> 
        /// <param name="persistenceName">Not used by this subclass; use any
        /// non-null string value.</param>
        /// <param name="parentItemSerializer">Reference to the serializer of the parent.</param>
        /// <param name="subModelItemSerializer">An IModelItemSerializer that
        /// should be used (in place of the normal serializer) for
        /// any instances of the associated ModelItemType found in this property.</param>
        public XmlSimpleInnerTextValuePropertySerializer(IModelPropertyType propertyType, string persistenceName,
            IModelItemSerializer parentItemSerializer, IModelItemSerializer subModelItemSerializer)
            : base(propertyType, persistenceName, parentItemSerializer, subModelItemSerializer)
        {
        }

        /// <summary>
        /// Returns the parent node itself as the element holding the value.
        /// </summary>
        protected override XmlElement GetXmlElement(XmlNode parentXmlNode, IModelPropertyInternal property)
        {
            return parentXmlNode as XmlElement;
        }

        /// <summary>
        /// Process the commit and reset modified and marked for commit flags.
        /// </summary>
        public override void Commit(IModelPropertyInternal property)
        {
            if (property.Modified || property.NeverCommitted)
            {
                ModelVariantValueProperty variantProperty =  property as ModelVariantValueProperty;
                IModelItemInternal parentItem = property.ParentObject as IModelItemInternal;

                object parentPersistenceObject = parentItem.PersistenceObject;

                XmlElement xmlElement = parentPersistenceObject as XmlElement;

                // When the serializer has no fixed source type, the variant property's current
                // data type decides both the type attribute and the text format.
                DataType destinationType = this.SourceDataType;
                if (destinationType == DataType.Unspecified || destinationType == DataType.Object)
                {
                    destinationType = variantProperty.DataType;
                }

                // Set xml type
                xmlElement.RemoveAttribute("dt:dt");
                // The old type attribute is removed above first, so only one type attribute
                // remains after writing, or none if CreateXmlAttribute returns null.
                XmlAttribute xmlTypeAttribute = CreateXmlAttribute(xmlElement, destinationType);
                if (xmlTypeAttribute != null)
                {
                    xmlElement.Attributes.Append(xmlTypeAttribute);
                }

                // Convert value to the proper data type.
                object value = property.Value;
                // The value is converted only when the destination type differs from the declared
                // property type.
                if (destinationType != base.PropertyType.DataType)
                {
                    value = CafeConvert.ToValue(value, variantProperty.DataType, destinationType);
                }

                value = ProcessValueBeforeWrite(value);

                // Write value.
                xmlElement.InnerText = CafeConvert.ToValue(value, destinationType, DataType.String) as string;

                property.Modified = false;
                property.NeverCommitted = false;
                property.MarkedForDelete = false;
            }
        }       
    }
}
