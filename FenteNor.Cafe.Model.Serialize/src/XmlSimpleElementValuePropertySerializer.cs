using System;
using System.Xml;
using System.Collections.Generic;

using FenteNor.Cafe.Model.Exceptions;
using FenteNor.Cafe.DataTypes;

namespace FenteNor.Cafe.Model.Serialize
{
  /// <summary>
  /// Stores one property as a single child element whose text holds the value and whose "dt:dt"
  /// attribute names its XML data type.
  /// </summary>
  public class XmlSimpleElementValuePropertySerializer : AbstractModelPropertySerializer
  {
    #region Members

    static IDictionary<DataType, string> xmlDateTypeNameMap;

    #endregion

    #region Methods

    public XmlSimpleElementValuePropertySerializer(IModelPropertyType propertyType, 
      string persistenceName, IModelItemSerializer parentItemSerializer, IModelItemSerializer itemSerializer)
      : base(propertyType, persistenceName, parentItemSerializer, itemSerializer)
    {
      // The map is static and filled once by the first instance; later instances reuse it
      // unchanged.
      if (xmlDateTypeNameMap == null)
      {
        xmlDateTypeNameMap = new Dictionary<DataType, string>();
        xmlDateTypeNameMap.Add(DataType.Boolean, "Boolean");
        // Several data types share one XML name, so reading back yields only the broad type
        // ("int", "date", "dateTime", "string"), never Enum, Time or the nullable variants.
        xmlDateTypeNameMap.Add(DataType.Decimal, "r4");
        xmlDateTypeNameMap.Add(DataType.Integer, "int");
        xmlDateTypeNameMap.Add(DataType.IntegerNullable, "int");
        xmlDateTypeNameMap.Add(DataType.Date, "date");
        xmlDateTypeNameMap.Add(DataType.DateNullable, "date");
        xmlDateTypeNameMap.Add(DataType.DateTime, "dateTime");
        xmlDateTypeNameMap.Add(DataType.DateTimeNullable, "dateTime");
        xmlDateTypeNameMap.Add(DataType.DateTimeUtc, "dateTime");
        xmlDateTypeNameMap.Add(DataType.Time, "dateTime");
        xmlDateTypeNameMap.Add(DataType.Enum, "int");
        xmlDateTypeNameMap.Add(DataType.String, "string");
        xmlDateTypeNameMap.Add(DataType.StringNullable, "string");
        xmlDateTypeNameMap.Add(DataType.Duration, "time");
      }
    }

    /// <summary>
    /// A missing element loads the property type's default value; either way the property ends up
    /// loaded and unmodified.
    /// </summary>
    public override void Load(IModelPropertyInternal property)
    {
      IModelPropertyType propertyType = property.PropertyType;
      ModelVariantValueProperty variantValueProperty = property as ModelVariantValueProperty;
      IModelItemInternal parentObject = property.ParentObject as IModelItemInternal;
      XmlNode parentXmlNode = parentObject.PersistenceObject as XmlNode;

      XmlElement element = GetXmlElement(parentXmlNode, property);

      if(element != null)
      {
        string dataTypeString = element.GetAttribute("dt:dt");
        string value = element.InnerText;
        object objectValue = null;

        DataType dataType = DataType.Unspecified;
        DataType targetDataType = propertyType.DataType;

        // Only these seven type names are accepted; any other value, including a missing
        // attribute, throws ModelException with code UnsupportedXmlDataType.
        if(dataTypeString == "string")
          dataType = DataType.String;
        else if (dataTypeString == "Boolean")
          dataType = DataType.Boolean;
        else if (dataTypeString == "date")
          dataType = DataType.Date;
        else if(dataTypeString == "dateTime")
          dataType = DataType.DateTime;
        else if(dataTypeString == "r4")
          dataType = DataType.Decimal;
        else if(dataTypeString == "int")
          dataType = DataType.Integer;
        else if (dataTypeString == "time")
          dataType = DataType.Duration;
        else
          throw new ModelException(CafeModelErrorCodes.UnsupportedXmlDataType, dataTypeString);
        
        // Converts from the type named in the XML to the property's own data type, so a stored
        // "int" can still load into an Enum property.
        objectValue = CafeConvert.ToTechnicalDataType(value, TechnicalDataType.XmlString, TechnicalDataType.Object, dataType, targetDataType);

        if((targetDataType == DataType.String || targetDataType == DataType.StringNullable) && objectValue != null && SaveDefaultValue)
        {
          if(objectValue.Equals(""))
          {
            // An empty string becomes null only when the default is null; otherwise the empty
            // string is kept.
            if(propertyType.DefaultValue == null)
              objectValue = propertyType.DefaultValue;
          }
        }

        //If we are using a variant model property, then we need to populate the underlying data type
        if (variantValueProperty != null)
        {
          // A variant property takes its data type from the XML, so it reports the broad type,
          // such as Integer for an Enum written as "int".
          variantValueProperty.DataType = dataType;
        }

        property.ValueInternal = ProcessValueAfterRead(objectValue);
      }
      else
        property.ValueInternal = property.PropertyType.DefaultValue;

      property.Modified = false;
      property.Loaded = true;
    }

    public override void Commit(IModelPropertyInternal property)
    {
      // Only modified or never-committed properties are written; anything else leaves the XML
      // untouched.
      if(property.Modified || property.NeverCommitted)
      {
        ModelVariantValueProperty variantValueProperty = property as ModelVariantValueProperty;

		    IModelItemInternal parentObject = property.ParentObject as IModelItemInternal;
		
		    //The object was altered and needs to be committed. Create node if required.
		    object parentPersistenceObject = parentObject.PersistenceObject;
		    XmlNode parentXmlNode = parentPersistenceObject as XmlNode;
		
		    XmlElement element = parentXmlNode.SelectSingleNode(this.PersistenceName) as XmlElement;

        // An ignorable value removes the element rather than writing it, so a later load sees the
        // default value again.
        if(!IsXmlIgnorableValue(property))
        {
          DataType dataType = this.PropertyType.DataType;

          //If this is a variant model property, we need to ascertain the dataType from the value property
          if (variantValueProperty != null)
          {
            dataType = variantValueProperty.DataType;
          }

          // SourceDataType, when set to a type other than Object, overrides the property's type for
          // the XML form; the value is converted before it is written.
          DataType xmlDataType = this.SourceDataType;

          if(xmlDataType == DataType.Unspecified || xmlDataType == DataType.Object)
            xmlDataType = dataType;

          if(element == null)
          {
            // The element is created only when the type has an XML name in the map; for an
            // unmapped type with no existing element nothing is written, yet the property is still
            // marked committed.
            XmlAttribute xmlAttribute = CreateXmlAttribute(parentXmlNode, xmlDataType);

            if(xmlAttribute != null)
            {
              element = parentXmlNode.OwnerDocument.CreateElement(PersistenceName);
              element.Attributes.Append(xmlAttribute);
              parentXmlNode.AppendChild(element);
            }
          }

          if(element != null)
          {
            object value = property.Value;

            // Cast to xmlDataType
            if(xmlDataType != dataType)
              value = CafeConvert.ToValue(value, dataType, xmlDataType);

            // Subclass processing runs after the cast to the XML type and before the text
            // conversion.
            value = ProcessValueBeforeWrite(value);
            
            // Always store string as Xml string.
            element.InnerText = CafeConvert.ToValue(value, xmlDataType, DataType.String) as string;
          }
        }
        else
        {
          if(element != null)
            parentXmlNode.RemoveChild(element);
        }

        property.Modified = false;
        property.NeverCommitted = false;
        property.MarkedForDelete = false;
      }
    }

    protected virtual XmlElement GetXmlElement(XmlNode parentXmlNode, IModelPropertyInternal property)
    {
      return parentXmlNode.SelectSingleNode(PersistenceName) as XmlElement;
    }

    protected virtual bool IsXmlIgnorableValue(IModelPropertyInternal property)
    {
      bool isIgnorable = false;
      
      // With SaveDefaultValue set, every value is written.
      if(SaveDefaultValue)
        isIgnorable = false;
      else
      {    
        IModelPropertyType propertyType = property.PropertyType;
        DataType dataType = propertyType.DataType;

        switch(dataType)
        {
        case DataType.Boolean:
          isIgnorable = (property.Value == null || (bool)property.Value == (bool)propertyType.DefaultValue);
          break;
        case DataType.Date:
        case DataType.DateNullable:
          isIgnorable = (property.Value == null || (DateTime?)property.Value == (DateTime?)propertyType.DefaultValue);
          break;
        case DataType.DateTime:
          isIgnorable = property.Value == null || (DateTime)property.Value == (DateTime)propertyType.DefaultValue;
          break;
        case DataType.DateTimeNullable:
          isIgnorable = (property.Value == null || (DateTime?)property.Value == (DateTime?)propertyType.DefaultValue);
          break;
        case DataType.DateTimeUtc:
          isIgnorable = property.Value == null || (DateTime)property.Value == (DateTime)propertyType.DefaultValue;
          break;
        case DataType.Time:
          isIgnorable = (property.Value == null || (DateTime?)property.Value == (DateTime?)propertyType.DefaultValue);
          break;
        case DataType.Decimal:
          // The stored value and default must both be boxed decimals or the cast throws.
          isIgnorable = property.Value == null || (Decimal)property.Value == (Decimal)propertyType.DefaultValue;
          break;
        case DataType.Enum:
          isIgnorable = property.Value == null || (Int32)property.Value == (Int32)propertyType.DefaultValue;
          break;
        case DataType.Integer:
          isIgnorable = property.Value == null || (Int32)property.Value == (Int32)propertyType.DefaultValue;
          break;
        case DataType.IntegerNullable:
          isIgnorable = (property.Value == null || (Int32?)property.Value == (Int32?)propertyType.DefaultValue);
          break;
        case DataType.String:
          // For String only an empty string is ignorable; null is still written.
          isIgnorable = (property.Value as string == "");
          break;
        case DataType.StringNullable:
          // For StringNullable only null is ignorable; an empty string is still written.
          isIgnorable = property.Value == null;
          break;
        case DataType.Duration:
          isIgnorable = property.Value == null || (TimeSpan?)property.Value == (TimeSpan?)propertyType.DefaultValue;
          break;
        default:
          isIgnorable = (property.Value == null);
          break;
        }
      }

      return isIgnorable;
    }

    protected virtual object ProcessValueAfterRead(object value)
    {
      return value;
    }

    protected virtual object ProcessValueBeforeWrite(object value)
    {
      return value;
    }

    protected XmlAttribute CreateXmlAttribute(XmlNode parentXmlNode, DataType xmlDataType)
    {
      XmlAttribute result = null;
      string strXmlDataType = null;
      
      if(xmlDateTypeNameMap.TryGetValue(xmlDataType, out strXmlDataType))
      {
        // Creates the attribute as prefix "dt", local name "dt" in the datatypes namespace, which
        // Load reads back as "dt:dt".
        result = parentXmlNode.OwnerDocument.CreateAttribute("dt", "dt", "urn:schemas-microsoft-com:datatypes");
        result.Value = strXmlDataType;
      }
      
      return result;
    }

    #endregion
  }
}
