using System;
using FenteNor.Cafe;
using FenteNor.Cafe.DataTypes;
using FenteNor.Cafe.Model;
using FenteNor.Cafe.Model.Serialize;
using FenteNor.Cafe.Model.Constants;
using FenteNor.Latte.Model.Constants;

namespace FenteNor.Latte.Model.Serialize
{
  /// <summary>
  /// Maps one calendar day to XML: a dayOfYear attribute, the id as a Date element and the day
  /// kind. It also covers leave type and comment, localized holiday names and descriptions, flags,
  /// annual leave year, comment, and holiday and leave durations with their units.
  /// </summary>
  public class CalendarDayXmlSerializer : XmlModelItemSerializer
  {
    public CalendarDayXmlSerializer(IModelItemType modelItemType)
      : base(modelItemType)
    {
      AddXmlModelPropertySerializer(CalendarDayConstants.IdDayOfYear,
        "dayOfYear", typeof(XmlSimpleAttributeValuePropertySerializer));
      // The identifier property is kept as a Date element typed as date, the form of the day
      // ids.
      AddXmlModelPropertySerializer(CafeModelConstants.IdId, "Date", 
        null, false, DataType.Date);
      // Day kind and the two duration units are enum values, written through
      // XmlModelEnumValuePropertySerializer.
      AddXmlModelPropertySerializer(CalendarDayConstants.IdDayKindInternal, "Type",
        typeof(XmlModelEnumValuePropertySerializer));

      AddXmlModelPropertySerializer(CalendarDayConstants.IdLeaveTypeId,
        "LeaveTypeId");
      AddXmlModelPropertySerializer(CalendarDayConstants.IdLeaveComment, 
        "LeaveComment");
      // Holiday names and descriptions use XmlLocalizedStringPropertySerializer, so each can hold
      // text per language.
      AddXmlModelPropertySerializer(CalendarDayConstants.IdHolidayNames,
        "PublicHolidayName", typeof(XmlLocalizedStringPropertySerializer));
      AddXmlModelPropertySerializer(CalendarDayConstants.IdHolidayDescriptions,
        "PublicHolidayDescription", typeof(XmlLocalizedStringPropertySerializer));

      AddXmlModelPropertySerializer(CalendarDayConstants.IdFlags,
        "Flag");
      AddXmlModelPropertySerializer(CalendarDayConstants.IdAnnualLeaveYear,
        "AnnualLeaveYear");
      AddXmlModelPropertySerializer(CalendarDayConstants.IdComment,
        "Comment");

      // Each duration is split into a unit element written as an enum and a separate time element.
      AddXmlModelPropertySerializer(CalendarDayConstants.IdHolidayDurationUnitInternal,
        "PublicHolidayTimeUnit", typeof(XmlModelEnumValuePropertySerializer));
      AddXmlModelPropertySerializer(CalendarDayConstants.IdHolidayDurationInternal,
        "PublicHolidayTime");

      AddXmlModelPropertySerializer(CalendarDayConstants.IdLeaveDayDurationUnitInternal,
        "LeaveTimeUnit", typeof(XmlModelEnumValuePropertySerializer));
      // Leave time is keyed by a literal id string rather than a constant.
      AddXmlModelPropertySerializer("B8172AD1-8231-4411-87DA-C758B6C7F7DE",
        "LeaveTime");
    }
  }
}
