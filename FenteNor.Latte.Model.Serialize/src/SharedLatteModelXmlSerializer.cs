using FenteNor.Cafe.DataTypes;
using FenteNor.Cafe.Model;
using FenteNor.Cafe.Model.Serialize;
using FenteNor.Cafe.Platform;
using FenteNor.Latte.Model.Constants;

namespace FenteNor.Latte.Model.Serialize
{
    /// <summary>
    /// Serializes the model whose category dictionary is shared, with user preferences and per-user
    /// categories stored separately.
    /// </summary>
    public class SharedLatteModelXmlSerializer : XmlModelItemSerializer
    {
        #region .. Constructors ..
        public SharedLatteModelXmlSerializer(IModelItemType modelItemType)
            : base(modelItemType)
        {
            // ModelProperty UserPreferences
            this.AddModelItemPropertySerializer(LatteModelConstants.IdUserPreferences,
                typeof(UserPreferencesXmlSerializer), true);

            // SHARED
            // ModelProperty CategoryDictionary
            this.AddModelItemPropertySerializer(LatteModelConstants.IdCategoryDictionary,
                typeof(SharedCategoryDictionaryXmlSerializer), true);

            // ModelProperty UserCategoryDictionary
            this.AddModelItemPropertySerializer(LatteModelConstants.IdUserCategoryDictionary,
                typeof(CategoryDictionaryXmlSerializer), true);

            // ModelProperty ActivityDays
            this.AddModelItemPropertySerializer(LatteModelConstants.IdActivityDays,
                typeof(ActivityDaysXmlSerializer), true);

            // ModelProperty CalenderDays
            this.AddModelItemPropertySerializer(LatteModelConstants.IdCalendarDays,
                typeof(CalendarDaysXmlSerializer), true);

            // ModelProperty SidePaneDescriptor
            this.AddModelItemPropertySerializer(LatteModelConstants.IdDayViewSidePaneDescriptor,
                typeof(DayViewSidePaneDescriptorXmlSerializer), true);

            //ModelProperty ReportSidePaneDescriptor
            this.AddModelItemPropertySerializer(LatteModelConstants.IdReportViewSidePaneDescriptor,
                typeof(ReportViewSidePaneDescriptorXmlSerializer), true);

            // ModelProperty ReportConfiguration
            this.AddModelItemPropertySerializer(LatteModelConstants.IdReportConfiguration,
                typeof(ReportConfigurationXmlSerializer), true);

            // ModelProperty DraftItems
            this.AddModelItemPropertySerializer(LatteModelConstants.IdDraftItemRepository,
                typeof(DraftItemRepositoryXmlSerializer), true);
            // END SHARED
        }
        #endregion

        #region .. Overriden Methods ..
        /// <summary>
        /// For each LatteModel we should have a UserCategoryDictionary when this is a
        /// shared category dictionary.  But we to have a user category dictionary to 
        /// save different instances of preferences.  When a shared category dictionary
        /// is opened I want to add a user category dictionary to the system.
        /// </summary>
        /// <param name="item"></param>
        /// <param name="parentProperty"></param>
        /// <returns></returns>
        public override bool PreprocessCommit(IModelItemInternal item, IModelPropertyInternal parentProperty)
        {
            // Only shared models whose shared dictionary has actually loaded are prepared, so an
            // unloaded dictionary is never replaced or cleared.
            LatteModel latteModel = item as LatteModel;
            if (latteModel != null && latteModel.IsSharedCategoryDictionary == true)
            {
                IModelPropertyInternal sharedCategoryDictionaryProperty = latteModel.GetProperty(LatteModelConstants.IdCategoryDictionary, null, true) as IModelPropertyInternal;
                if (sharedCategoryDictionaryProperty.Loaded == true)
                {
                    // SHARED prep for categories
                    ICategoryDictionary categoryDictionary = (ICategoryDictionary)latteModel.CategoryDictionary;
                    ICategoryDictionary userCategoryDictionary = (ICategoryDictionary)latteModel.UserCategoryDictionary;

                    // The first commit with a shared dictionary but no user dictionary creates the
                    // user one.
                    if (categoryDictionary != null && userCategoryDictionary == null)
                    {
                        userCategoryDictionary = latteModel.CreateUserCategoryDictionary();
                        int? count;
                        // Fill all of the object inside the new dictionary so when we clone them all
                        // the references are pointing to the same Category.
                        count = categoryDictionary.WorkTypes.Count;
                        count = categoryDictionary.Projects.Count;
                        count = categoryDictionary.CollaborationTypes.Count;
                        count = categoryDictionary.Persons.Count;
                        count = categoryDictionary.HourlyRates.Count;
                        count = categoryDictionary.LeaveTypes.Count;

                        count = userCategoryDictionary.WorkTypes.Count;
                        count = userCategoryDictionary.Projects.Count;
                        count = userCategoryDictionary.CollaborationTypes.Count;
                        count = userCategoryDictionary.Persons.Count;
                        count = userCategoryDictionary.HourlyRates.Count;
                        count = userCategoryDictionary.LeaveTypes.Count;

                        // Assigned only after both sides are filled.
                        latteModel.UserCategoryDictionary = userCategoryDictionary;
                    }
                    else if (categoryDictionary == null && userCategoryDictionary != null)
                    {
                        // There's no shared category dictionary linked to this one, so just delete
                        // the existing user category dictionary and don't create a new one
                        userCategoryDictionary = null;
                        latteModel.UserCategoryDictionary = null;
                    }
                    // The version and product code are copied on every commit so the user file
                    // matches the shared one it was built from.
                    if (userCategoryDictionary != null && categoryDictionary != null)
                    {
                        // ensure that the included dictionaries are updated
                        userCategoryDictionary.VersionNumber = categoryDictionary.VersionNumber;
                        userCategoryDictionary.ProductCode = categoryDictionary.ProductCode;
                    }
                }
            }
            // Preparation runs before the base commit, so the user dictionary exists or is cleared
            // before the children are serialized.
            return base.PreprocessCommit(item, parentProperty);
        }
        #endregion
    }
}
