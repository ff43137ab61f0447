/*
 * Defines the work type category, adding to the CategoryType base a chargeable flag, a solo effort
 * hint, icon settings and image settings, and removing the parent category id property so work
 * types carry no parent category.
 */
using System;
using FenteNor.Cafe.DataTypes;
using FenteNor.Cafe.Model;
using FenteNor.Latte.Model.Constants;

namespace FenteNor.Latte.Model
{
    public class WorkTypeType : CategoryType
    {
        #region constructor

        public WorkTypeType() :
            base(typeof(WorkType), typeof(IWorkType))
        {
            AddPropertyType(WorkTypeConstants.IdIsChargeable, 
                "IsChargeable", DataType.Boolean, true, true, null, Accessibility.AllowFullAccess,
                false, true, null);

            AddPropertyType(WorkTypeConstants.IdIsSoloEffortHint, 
                "IsSoloEffortHint", DataType.Boolean, true, null, null, Accessibility.AllowFullAccess,
                false, true, null);

            // Icon

            AddPropertyType(WorkTypeConstants.IdIconName,
                "IconName", DataType.String, true, null, null, Accessibility.AllowFullAccess,
                false, true, null);

            AddPropertyType(WorkTypeConstants.IdIconFileFullName,
                "IconFileFullName", DataType.String, true, null, null, Accessibility.AllowFullAccess,
                false, true, null);

            // The icon is described by a name, a file path and a source kind; IconSourceType is
            // registered with IconSourceType.File, while ImageSourceType below is registered with
            // null.
            AddEnumValuePropertyType(WorkTypeConstants.IdIconSourceType, 
                "IconSourceType", typeof(IconSourceType), IconSourceType.File, true);


            // Image

            AddPropertyType(WorkTypeConstants.IdNormalImageId,
                "NormalImageId", DataType.String, true, null, null, Accessibility.AllowFullAccess,
                false, true, null);

            // Normal and focus images are referenced by string ids, paired with their own
            // source-type enum, WorkTypeImageSourceType.
            AddPropertyType(WorkTypeConstants.IdFocusImageId,
                "FocusImageId", DataType.String, true, null, null, Accessibility.AllowFullAccess,
                false, true, null);

            AddEnumValuePropertyType(WorkTypeConstants.IdImageSourceType, 
                "ImageSourceType", typeof(WorkTypeImageSourceType), null, true);

            // Remove
            RemovePropertyType(CategoryConstants.IdParentCategoryId);
        }

        #endregion
    }
}
