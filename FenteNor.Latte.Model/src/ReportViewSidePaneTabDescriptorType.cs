/*
 * Declares the property set of ReportViewSidePaneTabDescriptor and gives each never-committed
 * instance its own generated Id. Visible and IsExpanded default to true, Flags to 4, and IconMode
 * is registered as derived so the item computes it from Flags.
 */
using System;
using FenteNor.Cafe.DataTypes;
using FenteNor.Cafe.Model;
using FenteNor.Cafe.Model.Validation;
using FenteNor.Cafe.Model.Constants;
using FenteNor.Latte.Model.Constants;

namespace FenteNor.Latte.Model
{
    public class ReportViewSidePaneTabDescriptorType: ModelItemType
    {
        public ReportViewSidePaneTabDescriptorType()
            : base(typeof(ReportViewSidePaneTabDescriptor),
                typeof(IReportViewSidePaneTabDescriptor))
        {
            AddPropertyType(
                ReportViewSidePaneTabDescriptorConstants.IdTitle,
                "Title",
                DataType.String,
                defaultValue: null, isTechnical: false);

            AddPropertyType(
                ReportViewSidePaneTabDescriptorConstants.IdFileName,
                "FileName",
                DataType.String,
                defaultValue: null, isTechnical: false);

            AddModelItemPropertyType(
                ReportViewSidePaneTabDescriptorConstants.IdReportDescriptorList,
                "ReportDescriptorList",
                new ReportDescriptorListType(),
                true, true);

            // The literal id must match the one ReportViewSidePaneTabDescriptor.IsVisible reads
            // and writes.
            AddPropertyType(
                "8A81256B-4CD9-47AF-AF81-AFE296F5AE20",
                "Visible",
                DataType.Boolean,
                defaultValue: true, isTechnical: false);            

            AddPropertyType(
                ReportViewSidePaneTabDescriptorConstants.IdIsExpanded,
                "IsExpanded",
                DataType.Boolean,
                defaultValue: true, isTechnical: false);

            // Default 4 is FlagsSmallIcons, so a new tab reads SmallIcons until its flags change;
            // ReportViewSidePaneDescriptor.Initialize sets 0 instead.
            AddPropertyType(
                ReportViewSidePaneTabDescriptorConstants.IdFlags,
                "Flags",
                DataType.Integer,
                defaultValue: 4, isTechnical: false, validator: null);

            AddDerivedValuePropertyType(ReportViewSidePaneTabDescriptorConstants.IdIconMode,
                "IconMode",
                DataType.Enum, null);
        }

        public override IModelItem CreateInstance(bool neverCommitted)
        {
            IReportViewSidePaneTabDescriptor result =
                base.CreateInstance(neverCommitted)
                    as IReportViewSidePaneTabDescriptor;

            // Only never-committed instances get a new Id; otherwise the Id property is left as
            // base.CreateInstance set it.
            if (neverCommitted)
            {
                IModelPropertyInternal propertyId =
                        result.GetProperty(CafeModelConstants.IdId, null, true)
                            as IModelPropertyInternal;

                propertyId.Value = CreateGuid();
                // Clearing Modified after assigning the generated Id keeps that assignment from
                // marking the property as changed.
                propertyId.Modified = false;
            }

            return result;
        }
    }
}
