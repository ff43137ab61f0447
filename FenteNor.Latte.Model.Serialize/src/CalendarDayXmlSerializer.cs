using System;
using FenteNor.Cafe;
using FenteNor.Cafe.DataTypes;
using FenteNor.Cafe.Model;
using FenteNor.Cafe.Model.Serialize;
using FenteNor.Cafe.Model.Constants;

namespace FenteNor.Latte.Model.Serialize
{
  /// <summary>
  /// Serializer for one calendar day, holding its type, leave, public holiday and comment values.
  /// </summary>
  public class CalendarDayXmlSerializer : XmlModelItemSerializer
  {
    public CalendarDayXmlSerializer(IModelItemType modelItemType)
      : base(modelItemType)
    {
      AddXmlModelPropertySerializer("DB73C599-41A6-4251-AAAA-14FF5C1DCD2D",
        "dayOfYear", typeof(XmlSimpleAttributeValuePropertySerializer));
      // The identifier property is kept as a Date element typed as date, the form of the day
      // ids.
      AddXmlModelPropertySerializer(CafeModelConstants.IdId, "Date", 
        null, false, DataType.Date);
      // Enum values such as Type and the time units use the enum value serializer.
      AddXmlModelPropertySerializer("E22F26EF-FB5C-4A65-BB52-F115079C6E3D", "Type",
        typeof(XmlModelEnumValuePropertySerializer));

      AddXmlModelPropertySerializer("B9CD213C-C5D2-423A-B168-24498C29E0C0",
        "LeaveTypeId");
      AddXmlModelPropertySerializer("F8179663-EED3-4FE6-92B7-FA00B9B84803", 
        "LeaveComment");
      // Holiday name and description are localized strings.
      AddXmlModelPropertySerializer("689536A6-6712-46BA-BB2E-D6E505A3BB00",
        "PublicHolidayName", typeof(XmlLocalizedStringPropertySerializer));
      AddXmlModelPropertySerializer("4866D195-216B-446B-B66C-8AA12C6B5C5B",
        "PublicHolidayDescription", typeof(XmlLocalizedStringPropertySerializer));

      AddXmlModelPropertySerializer("81483CBF-BB72-47AB-9D68-4F1847818E9C",
        "Flag");
      AddXmlModelPropertySerializer("0EE7FB02-4543-4CE4-88D9-97DAB65451D9",
        "AnnualLeaveYear");
      AddXmlModelPropertySerializer("7FCD5E62-16E7-4505-ADB4-77D3AB0EF005",
        "Comment");

      AddXmlModelPropertySerializer("8B73924F-6B86-42F8-B9EA-3FDFFEFF3E55",
        "PublicHolidayTimeUnit", typeof(XmlModelEnumValuePropertySerializer));
      AddXmlModelPropertySerializer("55D6CBC2-1616-48ED-BF21-7CC77C1AC9F4",
        "PublicHolidayTime");

      AddXmlModelPropertySerializer("3AFAE581-FBAE-4750-AF01-9FC1DCE27E6A",
        "LeaveTimeUnit", typeof(XmlModelEnumValuePropertySerializer));
      AddXmlModelPropertySerializer("B8172AD1-8231-4411-87DA-C758B6C7F7DE",
        "LeaveTime");
    }
  }
}
