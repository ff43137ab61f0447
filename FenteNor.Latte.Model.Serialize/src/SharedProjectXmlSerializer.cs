using System.Linq;
using FenteNor.Cafe.DataTypes;
using FenteNor.Cafe.Model;
using FenteNor.Cafe.Model.Serialize;
using FenteNor.Cafe.Platform;
using FenteNor.Latte.Model.Constants;

namespace FenteNor.Latte.Model.Serialize
{
    /// <summary>
    /// Serializes shared projects with per-user Visible and UseCount, the same way as persons and
    /// hourly rates.
    /// </summary>
    public class SharedProjectXmlSerializer : ProjectXmlSerializer
    {
        #region .. Constructors ..
        public SharedProjectXmlSerializer(IModelItemType modelItemType)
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
            IProject project = base.Load(item) as IProject;
            LatteModel model = (this.ItemType as IModelItemTypeInternal).Model as LatteModel;

            if (model.IsSharedCategoryDictionary == true)
            {
                ICategoryDictionary sharedCategoryDictionary = model.UserCategoryDictionary;
                if (sharedCategoryDictionary != null)
                {
                    // get the associated properties
                    IModelPropertyInternal isVisibleProperty = project.GetProperty(CategoryConstants.IdIsVisible, null, true) as IModelPropertyInternal;
                    // We don't actually want to commit this as it comes from the shared category dictionary
                    // not this file.
                    isVisibleProperty.AllowPersist = false;

                    // We're currently using a different dictionary so we don't care about the real data
                    // but we do care about the counts and visible fields as these are taken from the shared
                    // dictionary.  So ensure they are set up and marked as loaded.
                    IModelPropertyInternal usageCountProperty = project.GetProperty(CategoryConstants.IdUseCount, null, true) as IModelPropertyInternal;
                    usageCountProperty.AllowPersist = false;

                    IProject sharedProject = null;
                    // Both values are copied and marked as loaded only when the user dictionary
                    // already holds this Id.
                    if (sharedCategoryDictionary.Projects.ContainsId(project.Id) == true)
                    {
                        sharedProject = sharedCategoryDictionary.Projects[project.Id];
                        isVisibleProperty.ValueInternal = sharedProject.IsVisible;
                        isVisibleProperty.Loaded = true;

                        sharedProject = sharedCategoryDictionary.Projects[project.Id];
                        usageCountProperty.ValueInternal = sharedProject.UseCount;
                        usageCountProperty.Loaded = true;
                    }
                }
            }
            return project;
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
                    Project project = item as Project;
                    // New projects are created in the user dictionary and copied in; changed ones
                    // are force-updated.
                    if (sharedCategoryDictionary.Projects.ContainsId(project.Id) == false)
                    {
                        // must be a new item, so add a copy to the shared dictionary.
                        Project newCategory = sharedCategoryDictionary.CreateProject() as Project;
                        newCategory.UpdateFrom(project, UpdateMode.Unspecified);
                        sharedCategoryDictionary.Projects.Add((IProject)newCategory);
                    }
                    else if (project.MarkedForCommit == true)
                    {
                        // it's an item we changed, so need to update the shared version too
                        IProject newProject = sharedCategoryDictionary.Projects[project.Id];
                        newProject.UpdateFrom(project, UpdateMode.Unspecified);
                    }
                }
            }
            return result;
        }
        #endregion
    }
}
