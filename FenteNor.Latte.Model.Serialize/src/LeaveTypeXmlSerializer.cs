using FenteNor.Cafe.Model;

using FenteNor.Cafe.Model.Serialize;
using FenteNor.Cafe.Platform;


using FenteNor.Cafe.DataTypes;

namespace FenteNor.Latte.Model.Serialize
{
    /// <summary>
    /// Describes how a leave type is written to XML.
    /// </summary>
    public class LeaveTypeXmlSerializer : XmlModelItemSerializer
    {
        public LeaveTypeXmlSerializer(IModelItemType modelItemType)
            : base(modelItemType)
        {
            //CompletePropertyDescription
            base.AddXmlModelPropertySerializer("C9E7033A-C611-4213-B6E0-3E1B7329C92B", "Id", null, false, DataType.String);
            base.AddXmlModelPropertySerializer("BBDB2BFC-C435-4A8A-88D5-C4A6A31CCA6E", "Name", typeof(XmlLocalizedStringPropertySerializer), false, DataType.String);
            base.AddXmlModelPropertySerializer("D0F8BB3E-28A7-41C3-96C8-8C0AD8546B10", "Visible", null, false, DataType.String);
            // Paid and Description are the flags passed as true in this serializer.
            base.AddXmlModelPropertySerializer("FB8D4E02-5A86-47C8-9CBA-7AF0A2A4FD53", "Paid", null, true, DataType.String);
            // Description reuses the GUID that other serializers use for Comment, so the shared
            // identifier is tied to a different property name here.
            base.AddXmlModelPropertySerializer("727DAE72-7376-4F28-B248-58B88AA76F4B", "Description", null, true, DataType.String);
            base.AddXmlModelPropertySerializer("2458F5A4-74CA-4767-A97B-001E8188AC37", "ModificationDateUTC", null, false, DataType.String);
            //EndOfPropertyDescription
        }
    }
}
