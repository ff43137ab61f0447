using FenteNor.Cafe.Model;

using FenteNor.Cafe.Model.Serialize;
using FenteNor.Cafe.Platform;


using FenteNor.Cafe.DataTypes;

namespace FenteNor.Latte.Model.Serialize
{
    /// <summary>
    /// Describes how a person is written to XML; FirstName, LastName and Visible are the properties
    /// passed with true.
    /// </summary>
    public class PersonXmlSerializer : XmlModelItemSerializer
    {
        public PersonXmlSerializer(IModelItemType modelItemType)
            : base(modelItemType)
        {
            //CompletePropertyDescription
            base.AddXmlModelPropertySerializer("C9E7033A-C611-4213-B6E0-3E1B7329C92B", "Id", null, false, DataType.String);
            base.AddXmlModelPropertySerializer("01B14707-CEE0-4F87-A742-2562F15F086C", "FirstName", null, true, DataType.String);
            base.AddXmlModelPropertySerializer("38EDCA33-A972-462E-94C1-023E1C8099AD", "LastName", null, true, DataType.String);
            base.AddXmlModelPropertySerializer("D0F8BB3E-28A7-41C3-96C8-8C0AD8546B10", "Visible", null, true, DataType.String);
            base.AddXmlModelPropertySerializer("9557F463-DA4E-4F0D-A500-B2C8BAE7F198", "CreationDate", null, false, DataType.String);
            base.AddXmlModelPropertySerializer("727DAE72-7376-4F28-B248-58B88AA76F4B", "Comment", null, false, DataType.String);
            base.AddXmlModelPropertySerializer("F1ACC43E-121D-4C19-8880-78738ACD4667", "UseCount", null, false, DataType.String);
            base.AddXmlModelPropertySerializer("2458F5A4-74CA-4767-A97B-001E8188AC37", "ModificationDateUTC", null, false, DataType.String);
            //EndOfPropertyDescription
        }
    }
}
