using System;
using FenteNor.Cafe.DataTypes;
using FenteNor.Cafe.Model;
using FenteNor.Cafe.Model.Validation;

namespace FenteNor.Latte.Model
{
    /// <summary>
    /// Type description for the side pane descriptor: registers each property id with its persisted
    /// name and data type.
    /// </summary>
    public class ReportViewSidePaneDescriptorType: ModelItemType
    {
        public ReportViewSidePaneDescriptorType()
            : base(typeof(ReportViewSidePaneDescriptor), typeof(IReportViewSidePaneDescriptor))
        {
            IModelPropertyType propertyType;

            propertyType = GetPropertyType("C9E7033A-C611-4213-B6E0-3E1B7329C92B");
            // This property is written as an XML attribute, and an item that never set it gets the
            // default shown below.
            propertyType.PersistenceMode = PersistenceMode.Persistent;
            propertyType.DefaultValue = "CA9CFD98-E93C-4523-9E19-2CF370AA3FDB";

            AddVersionNumberPropertyType("0E270EF9-B0E7-455B-B52B-829D1FAE7F45",
                    "VersionNumber", true);

            AddPropertyType(
                "6F9A27E9-101C-431C-A051-042EAC7AB29A",
                "ProductCodeNumber",
                DataType.Integer,
                true,
                null);

            // Derived property: it has no storage and is served by GetDerivedPropertyValue and
            // SetDerivedPropertyValue on the item.
            AddDerivedValuePropertyType("1E3E5F3D-877F-48D1-886F-1B52268F5EAC",
                "ProductCode", DataType.Enum,
                null);

            AddPropertyType(
                "20C695C5-0AC2-4E40-AF63-7D6F32409AB4",
                "ModificationDateUtc",
                DataType.DateTime,
                defaultValue: null);

            // Tabs are persisted as child elements, both for the list and for each entry.
            AddListMapModelItemPropertyType(
            "0255E8B0-FC27-445B-96F6-7C31247F5947",
                "SidePaneTabDescriptors",
                new ReportViewSidePaneTabDescriptorType(),
                PersistenceMode.Owned, PersistenceMode.Owned,
                true, null);
        }
    }
}
