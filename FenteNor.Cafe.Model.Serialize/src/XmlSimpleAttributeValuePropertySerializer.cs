namespace FenteNor.Cafe.Model.Serialize
{
    using System;
    using System.Xml;
    using FenteNor.Cafe.DataTypes;

    /// <summary>
    /// Provides serialization for a simple property which
    /// has attribute based persistence data.
    /// </summary>
    public class XmlSimpleAttributeValuePropertySerializer : AbstractModelPropertySerializer
    {
        /// <summary>
        /// Creates and returns a new instance of
        /// XmlSimpleAttributeValuePropertySerializer.
        /// </summary>
        /// <param name="propertyType">The associated IModelPropertyType.</param> 
        /// <param name="persistenceName">The persistence name of this simple property.</param>
        /// <param name="parentItemSerializer">Reference to the serializer of the parent.</param>
        /// <param name="subModelItemSerializer">An IModelItemSerializer that
        /// should be used (in place of the normal serializer) for
        /// any instances of the associated ModelItemType found in this property.</param>
        public XmlSimpleAttributeValuePropertySerializer(IModelPropertyType propertyType,
            string persistenceName,
            IModelItemSerializer parentItemSerializer,
            IModelItemSerializer subModelItemSerializer)
            : base(propertyType, persistenceName, parentItemSerializer, subModelItemSerializer)
        {
        }

        /// <summary>
        /// Load method.
        /// </summary>
        public override void Load(IModelPropertyInternal property)
        {
            IModelItemInternal parentItem = property.ParentObject as IModelItemInternal;

            // If the parent has no XML element yet, no value is read, but the property is still
            // flagged as loaded and clean.
            XmlElement xmlElement = parentItem.PersistenceObject as XmlElement;
            if (xmlElement != null)
            {
                // GetAttribute returns an empty string when the attribute is absent, so a missing
                // attribute is converted the same way as an empty value.
                string snapshot = xmlElement.GetAttribute(base.PersistenceName);
                ModelVersionNumber mvn = property.ValueInternal as ModelVersionNumber;
                // A version number value is parsed in place, so the existing object is kept and
                // its own modified flag is reset. Any other value is replaced by a converted one.
                if (mvn == null)
                {
                    property.ValueInternal = CafeConvert.ToValue(snapshot, DataType.String, property.PropertyType.DataType);
                }
                else
                {
                    mvn.Parse(snapshot);
                    mvn.Modified = false;
                }
            }

            property.Loaded = true;
            property.Modified = false;
        }

        /// <summary>
        /// Process the commit and reset modified and marked for commit flags.
        /// </summary>
        public override void Commit(IModelPropertyInternal property)
        {
            // A new property is written even when it is unmodified, so its value reaches the XML
            // on its first commit.
            if (property.Modified || property.NeverCommitted)
            {
                IModelItemInternal parentItem = property.ParentObject as IModelItemInternal;

                object parentPersistenceObject = parentItem.PersistenceObject;

                XmlElement xmlElement = parentPersistenceObject as XmlElement;

                XmlAttribute xmlAttribute = xmlElement.GetAttributeNode(base.PersistenceName);

                string text = CafeConvert.ToValue(property.Value, base.PropertyType.DataType, DataType.String) as string;

                // An empty or null converted value removes the attribute instead of writing an
                // empty attribute.
                if (!string.IsNullOrEmpty(text))
                {
                    if (xmlAttribute == null)
                    {
                        xmlAttribute = xmlElement.OwnerDocument.CreateAttribute(base.PersistenceName);
                        xmlElement.Attributes.Append(xmlAttribute);
                    }

                    if (xmlAttribute != null)
                    {
                        xmlAttribute.InnerText = text;
                    }
                }
                else if (xmlAttribute != null)
                {
                    xmlElement.RemoveAttribute(base.PersistenceName);
                }

                property.Modified = false;
                property.NeverCommitted = false;
                property.MarkedForDelete = false;
            }
        }
    }
}
