using System;
using FenteNor.Cafe.Model.Serialize;

namespace FenteNor.Latte.Model.Serialize
{
    /// <summary>
    /// Serializes <see cref="IActivityDays"/>-derived model items.
    /// </summary>
    public interface IActivityDaysSerializer : IModelItemSerializerInternal, IModelItemSerializer
    {
        /// <summary>
        /// Gets the date of the first day from any added favorite activity.
        /// </summary>
        DateTime GetDateOfFirstActivityDay(IActivityDays activityDays);

        /// <summary>
        /// Counterpart to GetDateOfFirstActivityDay. It gets the date of the last day from the
        /// added activities.
        /// </summary>
        DateTime GetDateOfLastActivityDay(IActivityDays activityDays);
}

    /// <summary>
    /// Provides well known FenteNor latte xml file names.
    /// </summary>
    public static class WellKnownLatteXmlFileNames
    {
        #region public constants

        /// <summary>Xml file name of the category dictionary.</summary>
        public const string CategoryDictionary = @"TipConfiguration.xml";

        /// <summary>Xml file name of the day view side pane descriptor.</summary>
        public const string DayViewSidePaneDescriptor = @"TipDayViewPanes.xml";

        #region <<SidepaneView>>
        /// <summary>Xml file name of the report view side pane descriptor.</summary>
        public const string ReportViewSidePaneDescriptor = @"TipReportViewPanes.xml";
        #endregion

        /// <summary>
        /// Xml file name prefix of work schedule records gathering favorite activities.
        /// </summary>
        public const string FavoriteActivitiesPrefix = @"TipFavorites";

        /// <summary>
        /// Xml file name of the default favorite activities.
        /// </summary>
        public const string DefaultFavoriteActivities = FavoriteActivitiesPrefix + @".xml";

        /// <summary>
        /// Xml file name prefix of report descriptor records.
        /// </summary>
        public const string ReportDescriptorsPrefix = @"TipFavRep";

        /// <summary>
        /// Xml file name of the default report descriptors.
        /// </summary>
        public const string DefaultReportDescriptors = ReportDescriptorsPrefix + @".xml";

        /// <summary>Xml file name of the file storing user preferences.</summary>
        public const string UserPreferences = @"TipPreferences.xml";

        /// <summary>Xml file name of the draft item repository.</summary>
        public const string DraftItemRepository = @"TipDraftItemRepository.xml";

        /// <summary>Xml file name of the report configuration.</summary>
        public const string ReportConfiguration = @"TipRepConfiguration.xml";

        #endregion
    }

    /// <summary>
    /// Provides well known FenteNor latte xml folder names.
    /// </summary>
    public static class WellKnownLatteXmlFolderNames
    {
        #region public constants

        /// <summary>Xml folder name of the FenteNor root.</summary>
        public const string FenteNor = @"FenteNor";

        /// <summary>Xml folder name of the FenteNor latte data.</summary>
        public const string Data = @"Data";

        #endregion
    }
}
