/*
 * Describes how an hourly-rate item maps to XML. Scalar properties become named entries, and the
 * localized name goes through XmlLocalizedStringPropertySerializer. The exception list is written
 * as nested entries that HourlyRateExceptionXmlSerializer handles one at a time.
 */
using FenteNor.Cafe.Model;

using FenteNor.Cafe.Model.Serialize;
using FenteNor.Cafe.Platform;


using FenteNor.Cafe.DataTypes;
using FenteNor.Cafe.Model.Constants;
using FenteNor.Latte.Model.Constants;

namespace FenteNor.Latte.Model.Serialize
{
    public class HourlyRateXmlSerializer : XmlModelItemSerializer
    {
        public HourlyRateXmlSerializer(IModelItemType modelItemType)
            : base(modelItemType)
        {
            //CompletePropertyDescription
            base.AddXmlModelPropertySerializer(CafeModelConstants.IdId, "Id", null, false, DataType.String);
            base.AddXmlModelPropertySerializer(CategoryConstants.IdNames, "Name", typeof(XmlLocalizedStringPropertySerializer), false, DataType.String);
            // Visible passes true as the flag argument here, while LeaveTypeXmlSerializer passes
            // false for the same property ID, so the flag is chosen per item type and not per
            // property.
            base.AddXmlModelPropertySerializer(CategoryConstants.IdIsVisible, "Visible", null, true, DataType.String);
            base.AddXmlModelPropertySerializer(CategoryConstants.IdComment, "Comment", null, false, DataType.String);
            base.AddXmlModelPropertySerializer(HourlyRateConstants.IdRate, "Rate", null, false, DataType.String);
            base.AddXmlModelPropertySerializer(HourlyRateConstants.IdCurrencySymbol, "CurrencySymbol", null, false, DataType.String);
            base.AddXmlModelPropertySerializer(CategoryConstants.IdCreationDate, "CreationDate", null, false, DataType.String);
            base.AddXmlModelPropertySerializer(CategoryConstants.IdModificationDateUtc, "ModificationDateUTC", null, false, DataType.String);
            base.AddXmlModelPropertySerializer(CategoryConstants.IdUseCount, "UseCount", null, false, DataType.String);
            // Each element of the IdHourlyRateExceptions list is written as a HourlyRateException
            // entry inside a HourlyRateExceptions container, with IHourlyRateException registered
            // as the item type.
            base.AddXmlModelItemListMapPropertySerializer(HourlyRateConstants.IdHourlyRateExceptions, "HourlyRateExceptions", "HourlyRateException", typeof(IHourlyRateException), typeof(HourlyRateExceptionXmlSerializer), false, false);
            //EndOfPropertyDescription
        }
    }
}
