using System.Linq;
using FenteNor.Cafe.DataTypes;
using FenteNor.Cafe.Model;
using FenteNor.Cafe.Model.Serialize;
using FenteNor.Cafe.Platform;
using FenteNor.Latte.Model.Constants;

namespace FenteNor.Latte.Model.Serialize
{
    /// <summary>
    /// Serializes teamwork types that live in a shared dictionary while keeping each user's
    /// visibility in the user dictionary.
    /// </summary>
    public class SharedCollaborationTypeXmlSerializer : CollaborationTypeXmlSerializer
    {
        #region .. Constructors ..
        public SharedCollaborationTypeXmlSerializer(IModelItemType modelItemType)
            : base(modelItemType)
        { }
        #endregion

        #region .. Overriden Methods ..
        /// <summary>
        /// For sharded categories we need to reset the Visible 
        /// property that is from the user dictionary rather than the shared.
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public override IModelItem Load(IModelItemInternal item)
        {
            // The base load runs first so the item exists; its Visible value from this file is
            // then replaced by the user's value.
            ICollaborationType collaborationType = base.Load(item) as ICollaborationType;
            LatteModel model = (this.ItemType as IModelItemTypeInternal).Model as LatteModel;

            // model.UserCategoryDictionary is dereferenced without a null check, so the item type
            // must belong to a LatteModel.
            if (model.IsSharedCategoryDictionary == true)
            {
                ICategoryDictionary sharedCategoryDictionary = model.UserCategoryDictionary;
                if (sharedCategoryDictionary != null)
                {
                    // get the associated properties
                    IModelPropertyInternal isVisibleProperty = collaborationType.GetProperty(CategoryConstants.IdIsVisible, null, true) as IModelPropertyInternal;
                    // We don't actually want to commit this as it comes from the shared category dictionary
                    // not this file.
                    isVisibleProperty.AllowPersist = false;

                    ICollaborationType sharedCollaborationType = null;
                    // For an item the user has not seen yet, Visible keeps whatever the base load
                    // produced.
                    if (sharedCategoryDictionary.CollaborationTypes.ContainsId(collaborationType.Id) == true)
                    {
                        sharedCollaborationType = sharedCategoryDictionary.CollaborationTypes[collaborationType.Id];
                        isVisibleProperty.ValueInternal = sharedCollaborationType.IsVisible;
                        isVisibleProperty.Loaded = true;
                    }
                }
            }
            return collaborationType;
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
            // The base preprocessing runs before the user dictionary is touched; its result is
            // returned unchanged.
            bool result = base.PreprocessCommit(item, parentProperty);
            LatteModel model = (this.ItemType as IModelItemTypeInternal).Model as LatteModel;

            if (model.IsSharedCategoryDictionary == true)
            {
                ICategoryDictionary sharedCategoryDictionary = model.UserCategoryDictionary;
                if (sharedCategoryDictionary != null)
                {
                    CollaborationType collaborationType = item as CollaborationType;
                    // Creating the user copy before the commit keeps the item from showing up as
                    // new on a later load.
                    if (sharedCategoryDictionary.CollaborationTypes.ContainsId(collaborationType.Id) == false)
                    {
                        // must be a new item, so add a copy to the shared dictionary.
                        ICollaborationType newCollaborationType = sharedCategoryDictionary.CreateCollaborationType();
                        // A new copy takes values only where they are later; an existing copy is
                        // forced below, so the committed edits win.
                        newCollaborationType.UpdateFrom(collaborationType, UpdateMode.Unspecified);
                        sharedCategoryDictionary.CollaborationTypes.Add(newCollaborationType);
                    }
                    else if (collaborationType.MarkedForCommit == true)
                    {
                        // it's an item we changed, so need to update the shared version too
                        ICollaborationType newCollaborationType = sharedCategoryDictionary.CollaborationTypes[collaborationType.Id];
                        newCollaborationType.UpdateFrom(collaborationType, UpdateMode.Unspecified);
                    }
                }
            }
            return result;
        }
        #endregion
    }
}
