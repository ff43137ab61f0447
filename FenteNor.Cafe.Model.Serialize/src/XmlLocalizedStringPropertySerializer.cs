/*
 * Reads and writes a localizable string as one element, named by the persistence name, with one
 * child per language that carries a "language" attribute and the text. Load merges the stored
 * texts into the property's existing ModelLocalizableString. Commit updates matching children,
 * adds missing languages, removes languages no longer present, and drops the whole element when
 * the string has no entries.
 */
using System;
using System.Xml;
using System.Collections.Generic;

namespace FenteNor.Cafe.Model.Serialize
{
  /// <summary>
  /// Deserializes and serializes a localized string property
  /// </summary>
  public class XmlLocalizedStringPropertySerializer : AbstractModelPropertySerializer
  {
    #region Methods
    public XmlLocalizedStringPropertySerializer(IModelPropertyType propertyType,
      string persistenceName, IModelItemSerializer parent, IModelItemSerializer subModelItemSerializer)
      : base(propertyType, persistenceName, parent, subModelItemSerializer) {}

    public override void Load(IModelPropertyInternal property)
    {
      var parentItem = property.ParentObject as IModelItemInternal;
      XmlNode parentXmlNode = parentItem.PersistenceObject as XmlNode;
      
      XmlElement element = parentXmlNode.SelectSingleNode(this.PersistenceName) as XmlElement;
      // With no element or no children the current value is left as is, yet the property is still
      // marked loaded.
      if(element != null && 0 < element.ChildNodes.Count)
      {
        // The property must already hold a ModelLocalizableString; texts are merged into it with
        // SetString rather than replacing it.
        ModelLocalizableString localizableString = property.ValueInternal as ModelLocalizableString;

        // Each child node is cast to XmlElement, so a text or comment child directly under the
        // element throws InvalidCastException.
        foreach(XmlElement xmlElement in element.ChildNodes)
        {
          string key = xmlElement.GetAttribute("language");
          string value = xmlElement.InnerText;
          if (key != null)
          {
            localizableString.SetString(key, value);
          }
        }
        // Flags are cleared so that loading is not seen as a change.
        localizableString.Modified = false;

        property.ValueInternal = localizableString;

        property.Modified = false;
      }

      property.Loaded = true;
    }

    public override void Commit(IModelPropertyInternal property)
    {
      if(property.Modified || property.NeverCommitted)
      {
        ModelLocalizableString localizableString = property.Value as ModelLocalizableString;

        if(localizableString != null)
        {
          var parentItem = property.ParentObject as IModelItemInternal;
          
		      //The object was altered and needs to be committed. Create node if required.
		      object parentPersistenceObject = parentItem.PersistenceObject;
		      XmlNode parentXmlNode = parentPersistenceObject as XmlNode;
		
		      XmlElement element = parentXmlNode.SelectSingleNode(this.PersistenceName) as XmlElement;
          // A non-empty string is written; an empty one removes the element.
          if(0 < localizableString.Count)
          {
            if(element == null)
            {
              element = parentXmlNode.OwnerDocument.CreateElement(PersistenceName);
              parentXmlNode.AppendChild(element);
            }

            // Get existing languages in a dictionary
            IDictionary<string, XmlElement> xmlElementsByLanguage = new Dictionary<string, XmlElement>();
            // Only children named "Item" are tracked; if two share a language, the later one is
            // kept in the map and the earlier is neither updated nor removed.
            foreach(XmlElement subElement in element.ChildNodes)
            {
              if(subElement.Name == "Item")
              {
                string subKey = subElement.GetAttribute("language");
                xmlElementsByLanguage[subKey] = subElement;
              }
            }
            
            if(localizableString.Dictionary != null)
            {
              foreach(System.Collections.Generic.KeyValuePair<String, String> next in localizableString.Dictionary)
              {
                string key = next.Key;
                string value = next.Value;

                if (key != null)
                {
                  XmlElement childElement = null;
                  if(!xmlElementsByLanguage.TryGetValue(key, out childElement))
                  {
                    childElement = parentXmlNode.OwnerDocument.CreateElement("Item");

                    childElement.SetAttribute("language", key);

                    // New entries get a dt:dt="string" attribute in the datatypes namespace, the
                    // same form the simple element serializer writes.
                    XmlAttribute xmlDataTypeAttribute = parentXmlNode.OwnerDocument.CreateAttribute("dt", "dt", "urn:schemas-microsoft-com:datatypes");
                    xmlDataTypeAttribute.Value = "string";

                    childElement.Attributes.Append(xmlDataTypeAttribute);
                    
                    element.AppendChild(childElement);
                  }

                  childElement.InnerText = value as string;
                  // Removing the language from the map marks it as kept; whatever is left after
                  // the loop is stale and deleted below.
                  xmlElementsByLanguage.Remove(key);
                }
              }
            }
            
            // Remaining items will be removed
            foreach(var keyValuePair in xmlElementsByLanguage)
              element.RemoveChild(keyValuePair.Value);

            localizableString.Modified = false;
          }
          else
          {
            if(element != null)
              parentXmlNode.RemoveChild(element);
          }

          // These flags are reset only when the value is a ModelLocalizableString; otherwise the
          // property stays modified.
          property.Modified = false;
          property.NeverCommitted = false;
          property.MarkedForDelete = false;
        }
      }
    }
    #endregion
  }
}
