using System;
using FenteNor.Cafe.DataTypes;
using FenteNor.Cafe.Model;

namespace FenteNor.Latte.Model
{
    /// <summary>
    /// Category type for work types. It adds billing flags, icon settings and image settings, and
    /// drops one property inherited from CategoryType.
    /// </summary>
    public class WorkTypeType : CategoryType
    {
        #region constructor

        public WorkTypeType() :
            base(typeof(WorkType), typeof(IWorkType))
        {
            // IsChargeable gets the value true where the other flag gets null, presumably its
            // default.
            AddPropertyType("F058B000-F241-4465-A124-EDCAD9205853", 
                "IsChargeable", DataType.Boolean, true, true, null, Accessibility.AllowFullAccess,
                false, true, null);

            AddPropertyType("30035440-3EE0-4473-A2E8-F6D10C782120", 
                "IsSoloEffortHint", DataType.Boolean, true, null, null, Accessibility.AllowFullAccess,
                false, true, null);

            // Icon

            AddPropertyType("4CF71154-106B-41C7-934D-AA70DE060355",
                "IconName", DataType.String, true, null, null, Accessibility.AllowFullAccess,
                false, true, null);

            AddPropertyType("6E65CF44-F21F-42A0-8F19-1E5A12999E99",
                "IconFileFullName", DataType.String, true, null, null, Accessibility.AllowFullAccess,
                false, true, null);

            AddEnumValuePropertyType("B3D89CA3-EF6D-40EB-A790-8654988FB813", 
                "IconSourceType", typeof(IconSourceType), IconSourceType.File, true);


            // Image

            AddPropertyType("CD514797-6659-4A27-8E4C-CF778B158BC3",
                "NormalImageId", DataType.String, true, null, null, Accessibility.AllowFullAccess,
                false, true, null);

            AddPropertyType("2AB8D7A7-4AA4-47BB-8E60-98B0A0A1B0ED",
                "FocusImageId", DataType.String, true, null, null, Accessibility.AllowFullAccess,
                false, true, null);

            // ImageSourceType is given no default value, unlike IconSourceType, which defaults to
            // IconFile.
            AddEnumValuePropertyType("85930470-22AB-414D-8FC7-C1CE8AEDD26C", 
                "ImageSourceType", typeof(WorkTypeImageSourceType), null, true);

            // Remove
            RemovePropertyType("7F68BB57-C0EC-4F5B-B5E3-F7D37E165295");
        }

        #endregion
    }
}
