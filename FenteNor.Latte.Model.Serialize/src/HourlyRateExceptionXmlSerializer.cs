using FenteNor.Cafe.Model;

using FenteNor.Cafe.Model.Serialize;
using FenteNor.Cafe.Platform;
using System;


using FenteNor.Cafe.DataTypes;

namespace FenteNor.Latte.Model.Serialize
{
    /// <summary>
    /// Describes how an hourly-rate exception is written to XML, one property serializer per field,
    /// each keyed by a GUID string that the shared base matches against the model property.
    /// </summary>
    public class HourlyRateExceptionXmlSerializer : XmlModelItemSerializer
    {
        public HourlyRateExceptionXmlSerializer(IModelItemType modelItemType)
            : base(modelItemType)
        {
            //CompletePropertyDescription
            base.AddXmlModelPropertySerializer("C9E7033A-C611-4213-B6E0-3E1B7329C92B", "Id", null, false, DataType.String);
            // The Rate GUID here differs from the one HourlyRateXmlSerializer uses for its own
            // Rate, so the two properties stay distinct even though they share a name.
            base.AddXmlModelPropertySerializer("C775EEE2-FB84-42A8-8E93-82E7A8DCA147", "Rate", null, false, DataType.String);
            base.AddXmlModelPropertySerializer("727DAE72-7376-4F28-B248-58B88AA76F4B", "Comment", null, false, DataType.String);
            // The days of week go through the enum value serializer, while the other fields use
            // the default serializer that a null type selects.
            base.AddXmlModelPropertySerializer("30416D85-921E-48EF-9872-1CF189A9BD56", "StartDayOfWeek", typeof(XmlModelEnumValuePropertySerializer), false, DataType.Integer);
            base.AddXmlModelPropertySerializer("85257D3C-4A53-4BE1-A707-E8BDAB756933", "EndDayOfWeek", typeof(XmlModelEnumValuePropertySerializer), false, DataType.Integer);
            // Only the start and end times are declared as DateTime; CreationDate and
            // ModificationDateUTC below are declared as Text.
            base.AddXmlModelPropertySerializer("D8AC7FAF-5456-4F6F-A9A7-B2697939440B", "StartTime", null, false, DataType.DateTime);
            base.AddXmlModelPropertySerializer("70649F2D-3685-4439-A50F-636805D5E1FF", "EndTime", null, false, DataType.DateTime);
            base.AddXmlModelPropertySerializer("66D5912A-AEA7-49CC-A407-876CAD4038C3", "WorkTypeId", null, false, DataType.String);
            base.AddXmlModelPropertySerializer("CB25B05B-97A5-40E1-833B-16D45B78A596", "ActivityFlag", null, false, DataType.String);
            base.AddXmlModelPropertySerializer("F5F63ED1-0C88-4D5F-BCFA-5EDB087BBB96", "IsPublicHoliday", null, false, DataType.String);
            base.AddXmlModelPropertySerializer("9557F463-DA4E-4F0D-A500-B2C8BAE7F198", "CreationDate", null, false, DataType.String);
            base.AddXmlModelPropertySerializer("2458F5A4-74CA-4767-A97B-001E8188AC37", "ModificationDateUTC", null, false, DataType.String);
            //EndOfPropertyDescription

        }

    }
}
