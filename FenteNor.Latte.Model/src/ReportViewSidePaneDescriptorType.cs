/*
 * Declares the property set of ReportViewSidePaneDescriptor: Id is made persistent with
 * LatteModelConstants.IdReportViewSidePaneDescriptor as its default, then the version, product
 * code number, derived ProductCode, modification date and tab descriptor list are registered, with
 * list items built from ReportViewSidePaneTabDescriptorType.
 */
using System;
using FenteNor.Cafe.DataTypes;
using FenteNor.Cafe.Model;
using FenteNor.Cafe.Model.Validation;
using FenteNor.Cafe.Model.Constants;
using FenteNor.Latte.Model.Constants;

namespace FenteNor.Latte.Model
{
    public class ReportViewSidePaneDescriptorType: ModelItemType
    {
        public ReportViewSidePaneDescriptorType()
            : base(typeof(ReportViewSidePaneDescriptor), typeof(IReportViewSidePaneDescriptor))
        {
            IModelPropertyType propertyType;

            propertyType = GetPropertyType(CafeModelConstants.IdId);
            propertyType.PersistenceMode = PersistenceMode.Persistent;
            // Every instance gets this same Id by default instead of a generated one.
            propertyType.DefaultValue = LatteModelConstants.IdReportViewSidePaneDescriptor;

            AddVersionNumberPropertyType(ReportViewSidePaneDescriptorConstants.IdVersionNumber,
                    "VersionNumber", true);

            AddPropertyType(
                ReportViewSidePaneDescriptorConstants.IdProductCodeNumber,
                "ProductCodeNumber",
                DataType.Integer,
                true,
                null);

            // Derived: the item's GetDerivedPropertyValue computes it from ProductCodeNumber.
            AddDerivedValuePropertyType(ReportViewSidePaneDescriptorConstants.IdProductCode,
                "ProductCode", DataType.Enum,
                null);

            AddPropertyType(
                ReportViewSidePaneDescriptorConstants.IdModificationDateUtc,
                "ModificationDateUtc",
                DataType.DateTime,
                defaultValue: null);

            // Each construction of this type makes its own ReportViewSidePaneTabDescriptorType.
            AddListMapModelItemPropertyType(
            ReportViewSidePaneDescriptorConstants.IdSidePaneTabDescriptors,
                "SidePaneTabDescriptors",
                new ReportViewSidePaneTabDescriptorType(),
                PersistenceMode.Owned, PersistenceMode.Owned,
                true, null);
        }
    }
}
