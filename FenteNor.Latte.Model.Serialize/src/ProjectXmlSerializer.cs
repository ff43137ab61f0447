using FenteNor.Cafe.Model;

using FenteNor.Cafe.Model.Serialize;
using FenteNor.Cafe.Platform;


using FenteNor.Cafe.DataTypes;

namespace FenteNor.Latte.Model.Serialize
{
    /// <summary>
    /// Describes how a project is written to XML.
    /// </summary>
    public class ProjectXmlSerializer : XmlModelItemSerializer
    {
        public ProjectXmlSerializer(IModelItemType modelItemType)
            : base(modelItemType)
        {
            //CompletePropertyDescription
            base.AddXmlModelPropertySerializer("C9E7033A-C611-4213-B6E0-3E1B7329C92B", "Id", null, false, DataType.String);
            base.AddXmlModelPropertySerializer("BBDB2BFC-C435-4A8A-88D5-C4A6A31CCA6E", "Name", typeof(XmlLocalizedStringPropertySerializer), false, DataType.String);
            base.AddXmlModelPropertySerializer("D0F8BB3E-28A7-41C3-96C8-8C0AD8546B10", "Visible", null, true, DataType.String);
            base.AddXmlModelPropertySerializer("727DAE72-7376-4F28-B248-58B88AA76F4B", "Comment", null, false, DataType.String);
            base.AddXmlModelPropertySerializer("77EA803F-73F4-473A-8B00-20E39B4D1F72", "CostCenter", null, false, DataType.String);
            base.AddXmlModelPropertySerializer("9557F463-DA4E-4F0D-A500-B2C8BAE7F198", "CreationDate", null, false, DataType.String);
            base.AddXmlModelPropertySerializer("F1ACC43E-121D-4C19-8880-78738ACD4667", "UseCount", null, false, DataType.String);
            base.AddXmlModelPropertySerializer("2458F5A4-74CA-4767-A97B-001E8188AC37", "ModificationDateUTC", null, false, DataType.String);
            // ParentId and HourlyRateId hold Id values as text, so other projects or hourly rates
            // are referred to by Id rather than nested here.
            base.AddXmlModelPropertySerializer("7F68BB57-C0EC-4F5B-B5E3-F7D37E165295", "ParentId", null, false, DataType.String);
            base.AddXmlModelPropertySerializer("CCC78BAF-238A-4EF7-A919-D2F79DF02A4F", "HourlyRateId", null, false, DataType.String);
            //EndOfPropertyDescription
        }
    }
}
