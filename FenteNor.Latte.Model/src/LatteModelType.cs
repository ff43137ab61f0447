using FenteNor.Cafe.DataTypes;
using FenteNor.Cafe.Model;
using FenteNor.Cafe.Model.Exceptions;

namespace FenteNor.Latte.Model
{
    /// <summary>
    /// Implement <see cref="AbstractModelType"/> for <see cref="LatteModel"/>.
    /// </summary>
    public class LatteModelType : AbstractModelType
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LatteModelType"/> class.
        /// </summary>
        public LatteModelType(IModelProperty parentProperty, System.Type nativeType,
                              System.Type nativeTypeInListMapModelItem)
            : base(parentProperty, nativeType, nativeTypeInListMapModelItem)
        {
            // Each entry ties a property id to its name and item type; the model classes address
            // their properties by these same ids.
            AddModelItemPropertyType("1571F536-08ED-4536-9DD2-78097500C849", "UserPreferences",
                                     new UserPreferencesType(), true, true);
            AddModelItemPropertyType("EB1F7C27-D3BE-4476-AB84-014AC87459B7", "CategoryDictionary",
                                     new CategoryDictionaryType(), true, true);
            AddModelItemPropertyType("F3BE3B0D-1C4F-4735-ACB6-4893691D5440", "UserCategoryDictionary",
                                     new CategoryDictionaryType(), true, true);
            // IsSharedCategoryDictionary is the only plain Boolean property here; the others are
            // model items.
            AddPropertyType("8F0843DF-75B4-4BD8-9E4A-B8FD20152BD2", "IsSharedCategoryDictionary",
                            DataType.Boolean, false, null, null, Accessibility.AllowFullAccess, false, true, null);
            AddModelItemPropertyType("87767E57-C5DD-4809-B86B-036488713195", "ActivityDays",
                                     new ActivityDaysType(), true, true);
            AddModelItemPropertyType("9010E4A5-0073-427E-B1F3-69D3CF8D4AC9", "CalendarDays",
                                     new CalendarDaysType(), true, true);
            AddModelItemPropertyType("68D7D7A9-E846-4BF0-81A8-37582CA9EEEB", "DayViewSidePaneDescriptor",
                                     new DayViewSidePaneDescriptorType(), true, true);
            AddModelItemPropertyType("CA9CFD98-E93C-4523-9E19-2CF370AA3FDB", "ReportViewSidePaneDescriptor",
                                     new ReportViewSidePaneDescriptorType(), true, true);
            AddModelItemPropertyType("2CD4937B-5773-4A3E-AF14-A6D075BAD2C3", "ReportConfiguration",
                                     new ReportConfigurationType(), true, true);
            AddModelItemPropertyType("C8FF8C22-CBAC-4A1C-9A31-AF59A940E288", "DraftItemRepository",
                                     new DraftItemRepositoryType(), true, true);
        }
    }
}
