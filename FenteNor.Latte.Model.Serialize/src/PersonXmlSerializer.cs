/*
 * Declares the XML layout of a person item: its ID, first and last name, visibility, creation
 * date, comment, use count and modification time, each bound by property ID for the base
 * XmlModelItemSerializer.
 */
using FenteNor.Cafe.Model;

using FenteNor.Cafe.Model.Serialize;
using FenteNor.Cafe.Platform;


using FenteNor.Cafe.DataTypes;
using FenteNor.Cafe.Model.Constants;
using FenteNor.Latte.Model.Constants;

namespace FenteNor.Latte.Model.Serialize
{
    public class PersonXmlSerializer : XmlModelItemSerializer
    {
        public PersonXmlSerializer(IModelItemType modelItemType)
            : base(modelItemType)
        {
            //CompletePropertyDescription
            base.AddXmlModelPropertySerializer(CafeModelConstants.IdId, "Id", null, false, DataType.String);
            // First and last name are bound by literal property IDs, not named constants. These
            // strings must match the IDs under which the person properties are looked up.
            base.AddXmlModelPropertySerializer("01B14707-CEE0-4F87-A742-2562F15F086C", "FirstName", null, true, DataType.String);
            base.AddXmlModelPropertySerializer("38EDCA33-A972-462E-94C1-023E1C8099AD", "LastName", null, true, DataType.String);
            base.AddXmlModelPropertySerializer(CategoryConstants.IdIsVisible, "Visible", null, true, DataType.String);
            base.AddXmlModelPropertySerializer(CategoryConstants.IdCreationDate, "CreationDate", null, false, DataType.String);
            base.AddXmlModelPropertySerializer(CategoryConstants.IdComment, "Comment", null, false, DataType.String);
            base.AddXmlModelPropertySerializer(CategoryConstants.IdUseCount, "UseCount", null, false, DataType.String);
            base.AddXmlModelPropertySerializer(CategoryConstants.IdModificationDateUtc, "ModificationDateUTC", null, false, DataType.String);
            //EndOfPropertyDescription
        }
    }
}
