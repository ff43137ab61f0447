using System;
using FenteNor.Cafe.DataTypes;
using FenteNor.Cafe.Model;
using FenteNor.Cafe.Model.Serialize;

namespace FenteNor.Latte.Model.Serialize
{
	/// <summary>
	/// One named entry of a preferences section: the name goes in an attribute, the value in the
	/// element's inner text.
	/// </summary>
	public class UserPreferencesEntryXmlSerializer
			: XmlModelItemSerializer
	{
		public UserPreferencesEntryXmlSerializer(IModelItemType modelItemType)
				: base(modelItemType)
		{
			this.AddXmlModelPropertySerializer(
					"C9E7033A-C611-4213-B6E0-3E1B7329C92B",
					"name",
					typeof(XmlSimpleAttributeValuePropertySerializer), false, DataType.String);
			// Empty node name means the value is the element's own text rather than a child
			// element or attribute.
			this.AddXmlModelPropertySerializer(
					"FC5AB966-80C0-4057-B729-CE9D3896F41B", "",
					typeof(XmlSimpleInnerTextValuePropertySerializer), false, DataType.Object);
		}
	}
}
