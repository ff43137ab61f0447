using System;

using FenteNor.Cafe.DataTypes;
using FenteNor.Cafe.Model;

namespace FenteNor.Latte.Model
{
	public class DayViewSidePaneDescriptorType : ModelItemType
	{
		public DayViewSidePaneDescriptorType() : base(typeof(DayViewSidePaneDescriptor), typeof(IDayViewSidePaneDescriptor))
		{
			IModelPropertyType idPropType = GetPropertyType("C9E7033A-C611-4213-B6E0-3E1B7329C92B");
			idPropType.PersistenceMode = PersistenceMode.Transient;
			// Because the id is never persisted, this fixed default is the id every instance gets.
			idPropType.DefaultValue = "68D7D7A9-E846-4BF0-81A8-37582CA9EEEB";

			AddVersionNumberPropertyType("862A15EE-4776-4E70-850C-45F15F4EC95B", "VersionNumber", true);
			AddPropertyType("62D633CD-4A87-400D-9D58-D991851E1DA5", "ProductCodeNumber", DataType.Integer, true, null, null, Accessibility.AllowFullAccess, true, true, null);
			AddDerivedValuePropertyType("C2C75BAE-D7D0-4034-B5DB-2F605BE43E76", "ProductCode", DataType.Enum, null);
			AddPropertyType("5BDA4B89-D2C5-486C-A45C-B5996AA153A4", "ModificationDateUtc", DataType.DateTimeUtc, true, null, null, Accessibility.AllowFullAccess, true, true, null);
			// The tab list is always persisted, including its items.
			AddListMapModelItemPropertyType("A58E748E-3865-445F-86EC-9FB39999A7B5", "SidePaneTabDescriptors", new DayViewSidePaneTabDescriptorType(), PersistenceMode.Owned, PersistenceMode.Owned, true, null);
		}
	}
}
