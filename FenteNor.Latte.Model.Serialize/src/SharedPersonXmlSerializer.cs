using System.Linq;
using FenteNor.Cafe.DataTypes;
using FenteNor.Cafe.Model;
using FenteNor.Cafe.Model.Serialize;
using FenteNor.Cafe.Platform;
using FenteNor.Latte.Model.Constants;

namespace FenteNor.Latte.Model.Serialize
{
    /// <summary>
    /// Serializes shared persons; Visible and UseCount come from the user dictionary instead of the
    /// shared file.
    /// </summary>
    public class SharedPersonXmlSerializer : PersonXmlSerializer
    {
        #region .. Constructors ..
        public SharedPersonXmlSerializer(IModelItemType modelItemType)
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
            IPerson person = base.Load(item) as IPerson;
            LatteModel model = (this.ItemType as IModelItemTypeInternal).Model as LatteModel;

            // The property GUIDs here must match the Visible and UseCount GUIDs registered by the
            // base serializers.
            if (model.IsSharedCategoryDictionary == true)
            {
                ICategoryDictionary sharedCategoryDictionary = model.UserCategoryDictionary;
                if (sharedCategoryDictionary != null)
                {
                    // get the associated properties
                    IModelPropertyInternal isVisibleProperty = person.GetProperty(CategoryConstants.IdIsVisible, null, true) as IModelPropertyInternal;
                    // We don't actually want to commit this as it comes from the shared category dictionary
                    // not this file.
                    isVisibleProperty.AllowPersist = false;

                    // We're currently using a different dictionary so we don't care about the real data
                    // but we do care about the counts and visible fields as these are taken from the shared
                    // dictionary.  So ensure they are set up and marked as loaded.
                    IModelPropertyInternal usageCountProperty = person.GetProperty(CategoryConstants.IdUseCount, null, true) as IModelPropertyInternal;
                    usageCountProperty.AllowPersist = false;

                    IPerson sharedPerson = null;
                    // A person missing from the user dictionary keeps the base-loaded values, but
                    // they are still never persisted.
                    if (sharedCategoryDictionary.Persons.ContainsId(person.Id) == true)
                    {
                        sharedPerson = sharedCategoryDictionary.Persons[person.Id];
                        isVisibleProperty.ValueInternal = sharedPerson.IsVisible;
                        isVisibleProperty.Loaded = true;

                        sharedPerson = sharedCategoryDictionary.Persons[person.Id];
                        usageCountProperty.ValueInternal = sharedPerson.UseCount;
                        usageCountProperty.Loaded = true;
                    }
                }
            }
            return person;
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
                    Person person = item as Person;
                    // New persons are copied into the user dictionary before commit so they are
                    // not treated as new on the next load.
                    if (sharedCategoryDictionary.Persons.ContainsId(person.Id) == false)
                    {
                        // must be a new item, so add a copy to the shared dictionary.
                        IPerson newPerson = sharedCategoryDictionary.CreatePerson();
                        newPerson.UpdateFrom(person, UpdateMode.Unspecified);
                        sharedCategoryDictionary.Persons.Add(newPerson);
                    }
                    else if (person.MarkedForCommit == true)
                    {
                        // it's an item we changed, so need to update the shared version too
                        IPerson newPerson = sharedCategoryDictionary.Persons[person.Id];
                        newPerson.UpdateFrom(person, UpdateMode.Unspecified);
                    }
                }
            }
            return result;
        }
        #endregion
    }
}
