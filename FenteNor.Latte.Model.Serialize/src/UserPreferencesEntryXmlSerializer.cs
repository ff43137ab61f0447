/*
 * Maps one preferences entry to XML. Its id is read from and written to a string attribute called
 * name, and its value, typed as object, is held in the element's inner text.
 */
using System;
using FenteNor.Cafe.DataTypes;
using FenteNor.Cafe.Model;
using FenteNor.Cafe.Model.Serialize;
using FenteNor.Cafe.Model.Constants;
using FenteNor.Latte.Model.Constants;

namespace FenteNor.Latte.Model.Serialize
{
	public class UserPreferencesEntryXmlSerializer
			: XmlModelItemSerializer
	{
		public UserPreferencesEntryXmlSerializer(IModelItemType modelItemType)
				: base(modelItemType)
		{
			this.AddXmlModelPropertySerializer(
					CafeModelConstants.IdId,
					"name",
					typeof(XmlSimpleAttributeValuePropertySerializer), false, DataType.String);
			// The node name is empty because the value is the element's inner text, not a named
			// node.
			this.AddXmlModelPropertySerializer(
					UserPreferencesEntryConstants.IdValue, "",
					typeof(XmlSimpleInnerTextValuePropertySerializer), false, DataType.Object);
		}
	}
}
