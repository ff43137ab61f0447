using System;
using FenteNor.Cafe.DataTypes;
using FenteNor.Cafe.Model;
using FenteNor.Cafe.Model.Serialize;

namespace FenteNor.Latte.Model.Serialize
{
	/// <summary>
	/// A named preferences section whose entries are stored as repeated Entry elements under
	/// Section.
	/// </summary>
	public class UserPreferencesSectionXmlSerializer
			: XmlModelItemSerializer
	{
		public UserPreferencesSectionXmlSerializer(IModelItemType modelItemType)
				: base(modelItemType)
		{
			this.AddXmlModelPropertySerializer(
					"C9E7033A-C611-4213-B6E0-3E1B7329C92B",
					"name",
					typeof(XmlSimpleAttributeValuePropertySerializer), false, DataType.String);
			base.AddXmlModelItemListMapPropertySerializer(
					"0AAC6999-A4B9-4469-B660-B6544439276C", "Section", "Entry",
					typeof(IUserPreferencesEntry), typeof(UserPreferencesEntryXmlSerializer), true, false);
		}
	}
}
