using FenteNor.Cafe.Model;

using FenteNor.Cafe.Model.Serialize;
using FenteNor.Cafe.Platform;


using FenteNor.Cafe.DataTypes;

namespace FenteNor.Latte.Model.Serialize
{
    /// <summary>
    /// Describes how an hourly rate is written to XML, including its nested list of exceptions.
    /// </summary>
    public class HourlyRateXmlSerializer : XmlModelItemSerializer
    {
        public HourlyRateXmlSerializer(IModelItemType modelItemType)
            : base(modelItemType)
        {
            //CompletePropertyDescription
            base.AddXmlModelPropertySerializer("C9E7033A-C611-4213-B6E0-3E1B7329C92B", "Id", null, false, DataType.String);
            // The name uses the localized string serializer, so it is stored differently from a
            // plain text value.
            base.AddXmlModelPropertySerializer("BBDB2BFC-C435-4A8A-88D5-C4A6A31CCA6E", "Name", typeof(XmlLocalizedStringPropertySerializer), false, DataType.String);
            // Visible is the one flag passed as true here, while LeaveTypeXmlSerializer passes
            // false for the same Visible GUID.
            base.AddXmlModelPropertySerializer("D0F8BB3E-28A7-41C3-96C8-8C0AD8546B10", "Visible", null, true, DataType.String);
            base.AddXmlModelPropertySerializer("727DAE72-7376-4F28-B248-58B88AA76F4B", "Comment", null, false, DataType.String);
            base.AddXmlModelPropertySerializer("95705D5F-BD49-4CB2-B2A6-A805E7ED02CB", "Rate", null, false, DataType.String);
            base.AddXmlModelPropertySerializer("07B70DD2-67C1-42F6-98D7-BC0A426076BD", "CurrencySymbol", null, false, DataType.String);
            base.AddXmlModelPropertySerializer("9557F463-DA4E-4F0D-A500-B2C8BAE7F198", "CreationDate", null, false, DataType.String);
            base.AddXmlModelPropertySerializer("2458F5A4-74CA-4767-A97B-001E8188AC37", "ModificationDateUTC", null, false, DataType.String);
            base.AddXmlModelPropertySerializer("F1ACC43E-121D-4C19-8880-78738ACD4667", "UseCount", null, false, DataType.String);
            // Each exception is written as an "HourlyRateException" element inside
            // "HourlyRateExceptions", using HourlyRateExceptionXmlSerializer.
            base.AddXmlModelItemListMapPropertySerializer("4771ED1F-E53A-4ED6-9BB8-3C67E7AC8044", "HourlyRateExceptions", "HourlyRateException", typeof(IHourlyRateException), typeof(HourlyRateExceptionXmlSerializer), false, false);
            //EndOfPropertyDescription
        }
    }
}
