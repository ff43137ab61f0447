using System;
using FenteNor.Cafe.DataTypes;
using FenteNor.Cafe.Model;
using FenteNor.Cafe.Model.Serialize;

namespace FenteNor.Latte.Model.Serialize
{
	/// <summary>
	/// Planned working minutes and break start and end for one weekday, identified by the dayOfWeek
	/// attribute.
	/// </summary>
	public class WeekdayDescriptorXmlSerializer
			: XmlModelItemSerializer
	{
		public WeekdayDescriptorXmlSerializer(IModelItemType modelItemType)
				: base(modelItemType)
		{
			this.AddXmlModelPropertySerializer(
					"C9E7033A-C611-4213-B6E0-3E1B7329C92B",
					"dayOfWeek", 
					typeof(XmlSimpleAttributeValuePropertySerializer), false, DataType.String);
			// Stored as string child elements; no conversion or range check happens in this
			// serializer.
			this.AddXmlModelPropertySerializer(
					"6BC149A6-69E5-4862-B7C0-3A1C132DD23C",
					"PlannedWorkingMinutes", null, true, DataType.String);
			this.AddXmlModelPropertySerializer(
					"93B15B9E-BC3F-4FE6-9610-AFEA5EF12779", 
					"PlannedBreakStartTime", null, true, DataType.String);
			this.AddXmlModelPropertySerializer(
					"62CF80BD-6F1D-4174-BAEF-D1CF79047CD1", 
					"PlannedBreakEndTime", null, true, DataType.String);
		}
	}
}
