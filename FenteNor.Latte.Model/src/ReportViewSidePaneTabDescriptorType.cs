using System;
using FenteNor.Cafe.DataTypes;
using FenteNor.Cafe.Model;
using FenteNor.Cafe.Model.Validation;

namespace FenteNor.Latte.Model
{
    /// <summary>
    /// Type description for a side pane tab; this type also gives each newly created tab its own
    /// id.
    /// </summary>
    public class ReportViewSidePaneTabDescriptorType: ModelItemType
    {
        public ReportViewSidePaneTabDescriptorType()
            : base(typeof(ReportViewSidePaneTabDescriptor),
                typeof(IReportViewSidePaneTabDescriptor))
        {
            AddPropertyType(
                "1147E5C0-EC38-4FE3-BC57-E8DE6ED50ECB",
                "Title",
                DataType.String,
                defaultValue: null, isTechnical: false);

            AddPropertyType(
                "CAC6B905-EC8C-4043-96D9-96F55D520A06",
                "FileName",
                DataType.String,
                defaultValue: null, isTechnical: false);

            AddModelItemPropertyType(
                "2602A865-B61B-4C6B-A3DC-03E5FE250C53",
                "ReportDescriptorList",
                new ReportDescriptorListType(),
                true, true);

            // Persisted under the name Visible, matching XmlNameIsVisible, although the property
            // is IsVisible.
            AddPropertyType(
                "8A81256B-4CD9-47AF-AF81-AFE296F5AE20",
                "Visible",
                DataType.Boolean,
                defaultValue: true, isTechnical: false);            

            AddPropertyType(
                "DED91F16-7AD6-40C5-AE56-369E7AF4510F",
                "IsExpanded",
                DataType.Boolean,
                defaultValue: true, isTechnical: false);

            // Flags defaults to 4, which is FlagsSmallIcons, so a new tab reads IconMode as Small.
            AddPropertyType(
                "3F0A9993-D5C1-4A0A-91D6-7F3757843353",
                "Flags",
                DataType.Integer,
                defaultValue: 4, isTechnical: false, validator: null);

            AddDerivedValuePropertyType("2421A86D-0291-44A9-BC11-C0E6802A0D54",
                "IconMode",
                DataType.Enum, null);
        }

        public override IModelItem CreateInstance(bool neverCommitted)
        {
            IReportViewSidePaneTabDescriptor result =
                base.CreateInstance(neverCommitted)
                    as IReportViewSidePaneTabDescriptor;

            // Only items created fresh get a new id; items loaded from storage keep their stored
            // id.
            if (neverCommitted)
            {
                IModelPropertyInternal propertyId =
                        result.GetProperty("C9E7033A-C611-4213-B6E0-3E1B7329C92B", null, true)
                            as IModelPropertyInternal;

                propertyId.Value = CreateGuid();
                // Clearing Modified keeps the generated id from counting as a user change.
                propertyId.Modified = false;
            }

            return result;
        }
    }
}
