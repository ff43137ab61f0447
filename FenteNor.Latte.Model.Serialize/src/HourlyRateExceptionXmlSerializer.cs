/*
 * Maps each stored property of an hourly-rate exception item to a named XML entry, so the base
 * XmlModelItemSerializer can read and write the item by property ID. The constructor is the whole
 * class. Each call pairs a property ID with an XML name, an optional property serializer type, a
 * flag and a data type. HourlyRateXmlSerializer uses this class for each entry of its
 * HourlyRateExceptions list.
 */
using FenteNor.Cafe.Model;

using FenteNor.Cafe.Model.Serialize;
using FenteNor.Cafe.Platform;
using System;


using FenteNor.Cafe.DataTypes;
using FenteNor.Cafe.Model.Constants;
using FenteNor.Latte.Model.Constants;

namespace FenteNor.Latte.Model.Serialize
{
    public class HourlyRateExceptionXmlSerializer : XmlModelItemSerializer
    {
        public HourlyRateExceptionXmlSerializer(IModelItemType modelItemType)
            : base(modelItemType)
        {
            //CompletePropertyDescription
            base.AddXmlModelPropertySerializer(CafeModelConstants.IdId, "Id", null, false, DataType.String);
            base.AddXmlModelPropertySerializer(HourlyRateExceptionConstants.IdRate, "Rate", null, false, DataType.String);
            base.AddXmlModelPropertySerializer(CategoryConstants.IdComment, "Comment", null, false, DataType.String);
            // The two day-of-week entries are the only ones here that name a property serializer,
            // XmlModelEnumValuePropertySerializer, and the only ones declared as DataType.Integer.
            // Every other entry passes null for the serializer.
            base.AddXmlModelPropertySerializer(HourlyRateExceptionConstants.IdStartDayOfWeek, "StartDayOfWeek", typeof(XmlModelEnumValuePropertySerializer), false, DataType.Integer);
            base.AddXmlModelPropertySerializer(HourlyRateExceptionConstants.IdEndDayOfWeek, "EndDayOfWeek", typeof(XmlModelEnumValuePropertySerializer), false, DataType.Integer);
            // Start and end times are declared as DataType.DateTime, while CreationDate and
            // ModificationDateUTC below are declared as strings.
            base.AddXmlModelPropertySerializer(HourlyRateExceptionConstants.IdStartTime, "StartTime", null, false, DataType.DateTime);
            base.AddXmlModelPropertySerializer(HourlyRateExceptionConstants.IdEndTime, "EndTime", null, false, DataType.DateTime);
            base.AddXmlModelPropertySerializer(HourlyRateExceptionConstants.IdWorkTypeId, "WorkTypeId", null, false, DataType.String);
            base.AddXmlModelPropertySerializer(HourlyRateExceptionConstants.IdActivityFlags, "ActivityFlag", null, false, DataType.String);
            base.AddXmlModelPropertySerializer(HourlyRateExceptionConstants.IdIsPublicHoliday, "IsPublicHoliday", null, false, DataType.String);
            base.AddXmlModelPropertySerializer(CategoryConstants.IdCreationDate, "CreationDate", null, false, DataType.String);
            base.AddXmlModelPropertySerializer(CategoryConstants.IdModificationDateUtc, "ModificationDateUTC", null, false, DataType.String);
            //EndOfPropertyDescription

        }

    }
}
