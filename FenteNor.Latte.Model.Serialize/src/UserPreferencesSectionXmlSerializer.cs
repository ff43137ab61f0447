/*
 * Maps a preferences section to XML. Its id uses the name attribute, and its entries list is
 * serialized item by item with UserPreferencesEntryXmlSerializer under the Section and Entry node
 * names given here.
 */
using System;
using FenteNor.Cafe.DataTypes;
using FenteNor.Cafe.Model;
using FenteNor.Cafe.Model.Serialize;
using FenteNor.Cafe.Model.Constants;
using FenteNor.Latte.Model.Constants;

namespace FenteNor.Latte.Model.Serialize
{
	public class UserPreferencesSectionXmlSerializer
			: XmlModelItemSerializer
	{
		public UserPreferencesSectionXmlSerializer(IModelItemType modelItemType)
				: base(modelItemType)
		{
			this.AddXmlModelPropertySerializer(
					CafeModelConstants.IdId,
					"name",
					typeof(XmlSimpleAttributeValuePropertySerializer), false, DataType.String);
			base.AddXmlModelItemListMapPropertySerializer(
					UserPreferencesSectionConstants.IdEntries, "Section", "Entry",
					typeof(IUserPreferencesEntry), typeof(UserPreferencesEntryXmlSerializer), true, false);
		}
	}
}
