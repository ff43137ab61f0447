/*
 * Maps a weekday descriptor to XML, with the id stored in a dayOfWeek string attribute. Planned
 * working minutes and planned break start and end times are registered under nodes of the same
 * names, typed as strings and without an explicit serializer type.
 */
using System;
using FenteNor.Cafe.DataTypes;
using FenteNor.Cafe.Model;
using FenteNor.Cafe.Model.Serialize;
using FenteNor.Cafe.Model.Constants;
using FenteNor.Latte.Model.Constants;

namespace FenteNor.Latte.Model.Serialize
{
	public class WeekdayDescriptorXmlSerializer
			: XmlModelItemSerializer
	{
		public WeekdayDescriptorXmlSerializer(IModelItemType modelItemType)
				: base(modelItemType)
		{
			this.AddXmlModelPropertySerializer(
					CafeModelConstants.IdId,
					"dayOfWeek", 
					typeof(XmlSimpleAttributeValuePropertySerializer), false, DataType.String);
			// Unlike the id, these three pass a null serializer type and true for the fourth
			// argument, so their handling is left to the base registration.
			this.AddXmlModelPropertySerializer(
					WeekdayDescriptorConstants.IdPlannedWorkingMinutes,
					"PlannedWorkingMinutes", null, true, DataType.String);
			this.AddXmlModelPropertySerializer(
					WeekdayDescriptorConstants.IdPlannedBreakStartTime, 
					"PlannedBreakStartTime", null, true, DataType.String);
			this.AddXmlModelPropertySerializer(
					WeekdayDescriptorConstants.IdPlannedBreakEndTime, 
					"PlannedBreakEndTime", null, true, DataType.String);
		}
	}
}
