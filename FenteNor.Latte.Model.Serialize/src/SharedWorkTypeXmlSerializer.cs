/*
 * Extends work-type XML loading and committing for models that share their category dictionary.
 * When sharing is on and the user category dictionary exists, a loaded work type takes its
 * visibility and use count from the user dictionary's entry with the same id, and a committed work
 * type is copied into that user dictionary. Load and PreprocessCommit each reach the owning
 * LatteModel through this serializer's item type. When sharing is off or the user dictionary is
 * null, both return the base result unchanged.
 */
using FenteNor.Cafe.Model;
using FenteNor.Cafe.Model.Serialize;
using FenteNor.Latte.Model.Constants;

namespace FenteNor.Latte.Model.Serialize
{
	public class SharedWorkTypeXmlSerializer
			: WorkTypeXmlSerializer
	{
		public SharedWorkTypeXmlSerializer(IModelItemType modelItemType)
				: base(modelItemType)
		{ }

		public override IModelItem Load(IModelItemInternal item)
		{
			IWorkType workType = base.Load(item) as IWorkType;
			LatteModel latteModel = (this.ItemType as IModelItemTypeInternal).Model as LatteModel;
			if (latteModel.IsSharedCategoryDictionary)
			{
				ICategoryDictionary userCat = latteModel.UserCategoryDictionary;
				if (userCat != null)
				{
					// Both properties are flagged as not persisted whenever a user dictionary
					// exists, even if it has no entry for this id. In that case their values stay
					// as the base load left them.
					IModelPropertyInternal isVisibleProperty = workType.GetProperty(
							CategoryConstants.IdIsVisible, null, true) as IModelPropertyInternal;
					isVisibleProperty.AllowPersist = false;
					IModelPropertyInternal useCountProperty = workType.GetProperty(
						CategoryConstants.IdUseCount, null, true) as IModelPropertyInternal;
					useCountProperty.AllowPersist = false;

					IWorkType sharedWorkType = null;
					if (userCat.WorkTypes.ContainsId(workType.Id))
					{
						sharedWorkType = userCat.WorkTypes[workType.Id];
						// Setting Loaded after ValueInternal marks the values copied from the user
						// entry as already loaded.
						isVisibleProperty.ValueInternal = sharedWorkType.IsVisible;
						isVisibleProperty.Loaded = true;
						useCountProperty.ValueInternal = sharedWorkType.UseCount;
						useCountProperty.Loaded = true;
					}
				}
			}

			return workType;
		}

		public override bool PreprocessCommit(Cafe.Model.IModelItemInternal item,
				Cafe.Model.IModelPropertyInternal parentProperty)
		{
			// The base commit runs first, and its result is returned unchanged whatever the sync
			// below does.
			bool ret = base.PreprocessCommit(item, parentProperty);

			LatteModel latteModel = (this.ItemType as IModelItemTypeInternal).Model as LatteModel;
			if (latteModel.IsSharedCategoryDictionary)
			{
				ICategoryDictionary userCat = latteModel.UserCategoryDictionary;
				if (userCat != null)
				{
					WorkType workType = item as WorkType;
					// A work type missing from the user dictionary is always copied in, whether or
					// not it is marked for commit. An existing entry is refreshed only when the
					// work type is marked.
					if (!userCat.WorkTypes.ContainsId(workType.Id))
					{
						IWorkType sharedWorkType = userCat.CreateWorkType();
						sharedWorkType.UpdateFrom(workType, UpdateMode.Unspecified);
						userCat.WorkTypes.Add(sharedWorkType);
					}
					else if (workType.MarkedForCommit)
					{
						IWorkType sharedWorkType = userCat.WorkTypes[workType.Id];
						sharedWorkType.UpdateFrom(workType, UpdateMode.Unspecified);
					}
				}
			}

			return ret;
		}
	}
}
