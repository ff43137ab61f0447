using FenteNor.Cafe.Model;
using FenteNor.Cafe.Model.Serialize;

namespace FenteNor.Latte.Model.Serialize
{
	/// <summary>
	/// Work type serializer for a shared category dictionary: the per-user visibility and use count
	/// are read from and written to the user's own dictionary instead of the shared file.
	/// </summary>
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
					IModelPropertyInternal prop = workType.GetProperty(
							"D0F8BB3E-28A7-41C3-96C8-8C0AD8546B10", null, true) as IModelPropertyInternal;
					// Not persisted with the shared work type, so one user's value is never
					// written into the shared data.
					prop.AllowPersist = false;
					IModelPropertyInternal prop2 = workType.GetProperty(
						"F1ACC43E-121D-4C19-8880-78738ACD4667", null, true) as IModelPropertyInternal;
					prop2.AllowPersist = false;

					IWorkType sharedWorkType = null;
					// When the user's dictionary has no entry for this id, both properties keep
					// whatever the base load gave them.
					if (userCat.WorkTypes.ContainsId(workType.Id))
					{
						sharedWorkType = userCat.WorkTypes[workType.Id];
						prop.ValueInternal = sharedWorkType.IsVisible;
						prop.Loaded = true;
						sharedWorkType = userCat.WorkTypes[workType.Id];
						prop2.ValueInternal = sharedWorkType.UseCount;
						prop2.Loaded = true;
					}
				}
			}

			return workType;
		}

		/// <summary>
		/// Mirrors the work type into the user's dictionary before commit so its per-user values
		/// get saved there.
		/// </summary>
		public override bool PreprocessCommit(Cafe.Model.IModelItemInternal item,
				Cafe.Model.IModelPropertyInternal parentProperty)
		{
			bool ret = base.PreprocessCommit(item, parentProperty);

			LatteModel latteModel = (this.ItemType as IModelItemTypeInternal).Model as LatteModel;
			if (latteModel.IsSharedCategoryDictionary)
			{
				ICategoryDictionary userCat = latteModel.UserCategoryDictionary;
				if (userCat != null)
				{
					WorkType wt = item as WorkType;
					// First commit for this id adds a copy to the user's dictionary; later commits
					// update it only when the item is marked for commit.
					if (!userCat.WorkTypes.ContainsId(wt.Id))
					{
						IWorkType sharedWorkType = userCat.CreateWorkType();
						sharedWorkType.UpdateFrom(wt, UpdateMode.Unspecified);
						userCat.WorkTypes.Add(sharedWorkType);
					}
					else if (wt.MarkedForCommit)
					{
						IWorkType sharedWorkType = userCat.WorkTypes[wt.Id];
						// The copy is updated from the shared item while its own marked-for-commit
						// state is ignored.
						sharedWorkType.UpdateFrom(wt, UpdateMode.Unspecified);
					}
				}
			}

			return ret;
		}
	}
}
