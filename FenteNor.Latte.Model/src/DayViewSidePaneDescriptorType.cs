/*
 * Declares the schema for the side pane descriptor. Its id property is made transient and given a
 * fixed default id. The type registers the version number, the stored product code number with its
 * derived enum, the modification date, and a list map of tab descriptors that uses
 * DayViewSidePaneTabDescriptorType.
 */
using System;

using FenteNor.Cafe.DataTypes;
using FenteNor.Cafe.Model;
using FenteNor.Cafe.Model.Constants;
using FenteNor.Latte.Model.Constants;

namespace FenteNor.Latte.Model
{
	public class DayViewSidePaneDescriptorType : ModelItemType
	{
		public DayViewSidePaneDescriptorType() : base(typeof(DayViewSidePaneDescriptor), typeof(IDayViewSidePaneDescriptor))
		{
			IModelPropertyType idPropType = GetPropertyType(CafeModelConstants.IdId);
			idPropType.PersistenceMode = PersistenceMode.Transient;
			idPropType.DefaultValue = LatteModelConstants.IdDayViewSidePaneDescriptor;

			AddVersionNumberPropertyType(DayViewSidePaneDescriptorConstants.IdVersionNumber, "VersionNumber", true);
			AddPropertyType(DayViewSidePaneDescriptorConstants.IdProductCodeNumber, "ProductCodeNumber", DataType.Integer, true, null, null, Accessibility.AllowFullAccess, true, true, null);
			AddDerivedValuePropertyType(DayViewSidePaneDescriptorConstants.IdProductCode, "ProductCode", DataType.Enum, null);
			AddPropertyType(DayViewSidePaneDescriptorConstants.IdModificationDateUtc, "ModificationDateUtc", DataType.DateTimeUtc, true, null, null, Accessibility.AllowFullAccess, true, true, null);
			// Both persistence modes are Owned, so the tab descriptors are persisted as part of
			// this descriptor.
			AddListMapModelItemPropertyType(DayViewSidePaneDescriptorConstants.IdSidePaneTabDescriptors, "SidePaneTabDescriptors", new DayViewSidePaneTabDescriptorType(), PersistenceMode.Owned, PersistenceMode.Owned, true, null);
		}
	}
}
