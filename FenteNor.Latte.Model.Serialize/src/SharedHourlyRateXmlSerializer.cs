using System.Linq;
using FenteNor.Cafe.DataTypes;
using FenteNor.Cafe.Model;
using FenteNor.Cafe.Model.Serialize;
using FenteNor.Cafe.Platform;
using FenteNor.Latte.Model.Constants;

namespace FenteNor.Latte.Model.Serialize
{
    /// <summary>
    /// Like the teamwork serializer, but UseCount is also taken per user, alongside Visible.
    /// </summary>
    public class SharedHourlyRateXmlSerializer : HourlyRateXmlSerializer
    {
        #region .. Constructors ..
        public SharedHourlyRateXmlSerializer(IModelItemType modelItemType)
            : base(modelItemType)
        { }
        #endregion

        #region .. Overriden Methods ..
        /// <summary>
        /// For sharded categories we need to reset the Visible and Uses 
        /// properties that are from the user dictionary rather than the shared.
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public override IModelItem Load(IModelItemInternal item)
        {
            IHourlyRate hourlyRate = base.Load(item) as IHourlyRate;
            LatteModel model = (this.ItemType as IModelItemTypeInternal).Model as LatteModel;

            if (model.IsSharedCategoryDictionary == true)
            {
                ICategoryDictionary sharedCategoryDictionary = model.UserCategoryDictionary;
                if (sharedCategoryDictionary != null)
                {
                    // get the associated properties
                    IModelPropertyInternal isVisibleProperty = hourlyRate.GetProperty(CategoryConstants.IdIsVisible, null, true) as IModelPropertyInternal;
                    // We don't actually want to commit this as it comes from the shared category dictionary
                    // not this file.
                    isVisibleProperty.AllowPersist = false;

                    // We're currently using a different dictionary so we don't care about the real data
                    // but we do care about the counts and visible fields as these are taken from the shared
                    // dictionary.  So ensure they are set up and marked as loaded.
                    IModelPropertyInternal usageCountProperty = hourlyRate.GetProperty(CategoryConstants.IdUseCount, null, true) as IModelPropertyInternal;
                    usageCountProperty.AllowPersist = false;

                    IHourlyRate sharedHourlyRate = null;
                    // With no user entry, both properties are still unpersisted but keep their
                    // base-loaded values and Loaded state.
                    if (sharedCategoryDictionary.HourlyRates.ContainsId(hourlyRate.Id) == true)
                    {
                        sharedHourlyRate = sharedCategoryDictionary.HourlyRates[hourlyRate.Id];
                        isVisibleProperty.ValueInternal = sharedHourlyRate.IsVisible;
                        isVisibleProperty.Loaded = true;

                        sharedHourlyRate = sharedCategoryDictionary.HourlyRates[hourlyRate.Id];
                        usageCountProperty.ValueInternal = sharedHourlyRate.UseCount;
                        usageCountProperty.Loaded = true;
                    }
                }
            }
            return hourlyRate;
        }

        /// <summary>
        /// Before we commit we need to detect if this is an item that does not exist in the SharedCategoryDictionary
        /// and if so, create it before the commit, as if it isn't, it will appear as new.
        /// </summary>
        /// <param name="item"></param>
        /// <param name="parentProperty"></param>
        /// <returns></returns>
        public override bool PreprocessCommit(IModelItemInternal item, IModelPropertyInternal parentProperty)
        {
            bool result = base.PreprocessCommit(item, parentProperty);
            LatteModel model = (this.ItemType as IModelItemTypeInternal).Model as LatteModel;

            if (model.IsSharedCategoryDictionary == true)
            {
                ICategoryDictionary sharedCategoryDictionary = model.UserCategoryDictionary;
                if (sharedCategoryDictionary != null)
                {
                    HourlyRate hourlyRate = item as HourlyRate;
                    // Checking the Id first means an item is added to the user dictionary at most
                    // once.
                    if (sharedCategoryDictionary.HourlyRates.ContainsId(hourlyRate.Id) == false)
                    {
                        // must be a new item, so add a copy to the shared dictionary.
                        IHourlyRate newHourlyRate = sharedCategoryDictionary.CreateHourlyRate();
                        newHourlyRate.UpdateFrom(hourlyRate, UpdateMode.Unspecified);
                        sharedCategoryDictionary.HourlyRates.Add(newHourlyRate);
                    }
                    else if (hourlyRate.MarkedForCommit == true)
                    {
                        // it's an item we changed, so need to update the shared version too
                        IHourlyRate newHourlyRate = sharedCategoryDictionary.HourlyRates[hourlyRate.Id];
                        newHourlyRate.UpdateFrom(hourlyRate, UpdateMode.Unspecified);
                    }
                }
            }
            return result;
        }
        #endregion
    }
}
