/*
 * Registers a child serializer for each top-level part of the Latte model, so serializing the
 * model item hands each part to its own serializer class. These entries give only the property ID
 * and the serializer type, with no XML name or data type.
 * ReportViewSidePaneDescriptorXmlSerializer and ReportConfigurationXmlSerializer among them are
 * file serializers that work out their own file paths.
 */
using FenteNor.Cafe.Model;

using FenteNor.Cafe.Model.Serialize;
using FenteNor.Cafe.Platform;


using FenteNor.Cafe.DataTypes;
using FenteNor.Latte.Model.Constants;

namespace FenteNor.Latte.Model.Serialize
{
    public class LatteModelXmlSerializer : XmlModelItemSerializer
    {
        public LatteModelXmlSerializer(IModelItemType modelItemType)
            : base(modelItemType)
        {
            //CompletePropertyDescription
            base.AddModelItemPropertySerializer(LatteModelConstants.IdUserPreferences, typeof(UserPreferencesXmlSerializer), false);
            base.AddModelItemPropertySerializer(LatteModelConstants.IdCategoryDictionary, typeof(CategoryDictionaryXmlSerializer), false);
            base.AddModelItemPropertySerializer(LatteModelConstants.IdActivityDays, typeof(ActivityDaysXmlSerializer), false);
            base.AddModelItemPropertySerializer(LatteModelConstants.IdCalendarDays, typeof(CalendarDaysXmlSerializer), false);
            base.AddModelItemPropertySerializer(LatteModelConstants.IdDayViewSidePaneDescriptor, typeof(DayViewSidePaneDescriptorXmlSerializer), false);
            base.AddModelItemPropertySerializer(LatteModelConstants.IdReportViewSidePaneDescriptor, typeof(ReportViewSidePaneDescriptorXmlSerializer), false);
            base.AddModelItemPropertySerializer(LatteModelConstants.IdReportConfiguration, typeof(ReportConfigurationXmlSerializer), false);
            base.AddModelItemPropertySerializer(LatteModelConstants.IdDraftItemRepository, typeof(DraftItemRepositoryXmlSerializer), false);
            //EndOfPropertyDescription
        }
    }

}
