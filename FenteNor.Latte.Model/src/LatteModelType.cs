/*
 * Describes the Latte model's shape for the model framework. The constructor registers one
 * property type per LatteModel member, pairing each LatteModelConstants id with a property name
 * and an item type instance; LatteModel's getters and setters then read and write values under
 * those same ids. Both category dictionaries use separate CategoryDictionaryType instances, and
 * IsSharedCategoryDictionary is registered as a plain Boolean property rather than a model item.
 */
using FenteNor.Cafe.DataTypes;
using FenteNor.Cafe.Model;
using FenteNor.Cafe.Model.Exceptions;
using FenteNor.Latte.Model.Constants;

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
            AddModelItemPropertyType(LatteModelConstants.IdUserPreferences, "UserPreferences",
                                     new UserPreferencesType(), true, true);
            AddModelItemPropertyType(LatteModelConstants.IdCategoryDictionary, "CategoryDictionary",
                                     new CategoryDictionaryType(), true, true);
            // The user category dictionary shares the item type of the main dictionary, which lets
            // GetWeekdayDescriptor treat either one as a CategoryDictionary.
            AddModelItemPropertyType(LatteModelConstants.IdUserCategoryDictionary, "UserCategoryDictionary",
                                     new CategoryDictionaryType(), true, true);
            // Registered through AddPropertyType with DataType.Boolean, so LatteModel's getter
            // unboxes the value with a bool cast.
            AddPropertyType(LatteModelConstants.IdIsSharedCategoryDictionary, "IsSharedCategoryDictionary",
                            DataType.Boolean, false, null, null, Accessibility.AllowFullAccess, false, true, null);
            // ActivityDays and CalendarDays are registered like the others, but LatteModel exposes
            // only getters for them.
            AddModelItemPropertyType(LatteModelConstants.IdActivityDays, "ActivityDays",
                                     new ActivityDaysType(), true, true);
            AddModelItemPropertyType(LatteModelConstants.IdCalendarDays, "CalendarDays",
                                     new CalendarDaysType(), true, true);
            AddModelItemPropertyType(LatteModelConstants.IdDayViewSidePaneDescriptor, "DayViewSidePaneDescriptor",
                                     new DayViewSidePaneDescriptorType(), true, true);
            AddModelItemPropertyType(LatteModelConstants.IdReportViewSidePaneDescriptor, "ReportViewSidePaneDescriptor",
                                     new ReportViewSidePaneDescriptorType(), true, true);
            AddModelItemPropertyType(LatteModelConstants.IdReportConfiguration, "ReportConfiguration",
                                     new ReportConfigurationType(), true, true);
            AddModelItemPropertyType(LatteModelConstants.IdDraftItemRepository, "DraftItemRepository",
                                     new DraftItemRepositoryType(), true, true);
        }
    }
}
