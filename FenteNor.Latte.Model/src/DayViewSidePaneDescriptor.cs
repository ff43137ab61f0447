/*
 * Describes the day view side pane as a model item that owns a list map of tab descriptors, a
 * version number, a product code number and a modification date. ProductCode is a derived enum
 * view of the stored number. Before a commit, the version and the product code are filled from the
 * executing assembly and the model, unless they were modified. Initialize creates the default
 * tabs: Calendar, DefaultFavoriteActivities and RecentlyUsedActivities, in that order.
 */
using System;

using FenteNor.Cafe.Model;
using FenteNor.Cafe.Platform;
using FenteNor.Latte.Model.Constants;

namespace FenteNor.Latte.Model
{
	public class DayViewSidePaneDescriptor : ModelItem, IDayViewSidePaneDescriptor
	{
		public DayViewSidePaneDescriptor(IModelProperty parentProperty, IModelItemType itemType) : base(parentProperty, itemType) {}

		#region IDayViewSidePaneDescriptor Members

		public IListMapModelItem<IDayViewSidePaneTabDescriptor> SidePaneTabDescriptors
		{
			get { return GetPropertyValue(DayViewSidePaneDescriptorConstants.IdSidePaneTabDescriptors) as IListMapModelItem<IDayViewSidePaneTabDescriptor>; }
		}

		public IDayViewSidePaneTabDescriptor CreateSidePaneTabDescriptor()
		{
			// New tab descriptors are created through the list map property;
			// CreateAndAddSidePaneTabDescriptor adds them afterwards.
			return CreateItem(DayViewSidePaneDescriptorConstants.IdSidePaneTabDescriptors) as IDayViewSidePaneTabDescriptor;
		}

		#endregion

		public IModelVersionNumber VersionNumber
		{
			get { return GetPropertyValue(DayViewSidePaneDescriptorConstants.IdVersionNumber) as IModelVersionNumber; }
			set { SetPropertyValue(DayViewSidePaneDescriptorConstants.IdVersionNumber, value, false); }
		}

		public int ProductCodeNumber
		{
			get { return (int) GetPropertyValue(DayViewSidePaneDescriptorConstants.IdProductCodeNumber); }
			set { SetPropertyValue(DayViewSidePaneDescriptorConstants.IdProductCodeNumber, value, false); }
		}

		public TipProductCode ProductCode
		{
			get { return (TipProductCode) GetPropertyValue(DayViewSidePaneDescriptorConstants.IdProductCode); }
			set { SetPropertyValue(DayViewSidePaneDescriptorConstants.IdProductCode, value, false); }
		}

		/// <summary>
		/// This property has no setter here; ModificationDateUtc is set only through the property
		/// store.
		/// </summary>
		public virtual DateTime ModificationDateUtc
		{
			get { return (DateTime)GetPropertyValue(DayViewSidePaneDescriptorConstants.IdModificationDateUtc); }
		}

		public override object GetDerivedPropertyValue(IModelProperty property)
		{
			object result = null;

			if (property.Id == DayViewSidePaneDescriptorConstants.IdProductCode)
			{
				// Enum.ToObject accepts numbers that have no named TipProductCode member, so an
				// unknown stored number still reads back as an enum value.
				result = Enum.ToObject(typeof(TipProductCode), ProductCodeNumber);
			}
			return result;
		}

		public override void SetDerivedPropertyValue(IModelProperty property, object value)
		{
			if (property.Id == DayViewSidePaneDescriptorConstants.IdProductCode)
			{
				// Only the number is stored, so ProductCode always follows ProductCodeNumber.
				ProductCodeNumber = Convert.ToInt32(value);	// It will internally UNBOX correctly, due to Convert.ToInt32 overload method
			}
		}

		public override void PreprocessCommit()
		{
			base.PreprocessCommit();

			if (MarkedForCommit)
			{
				// Version number update
				IModelPropertyInternal versionNumberProperty = GetProperty(DayViewSidePaneDescriptorConstants.IdVersionNumber, null, true) as IModelPropertyInternal;
				// The assembly version is written only when the stored version was not modified,
				// including inside its parts, so an explicit version is kept.
				if (versionNumberProperty.ModifiedRecursive == false)
				{
					IModelInternal model = (ItemType as IModelItemTypeInternal).Model as IModelInternal;
					IPlatformProvider platformProvider = model.PlatformProvider;
					// Without a platform provider, the version number is left as it is and is not
					// marked for commit.
					if (platformProvider != null)
					{
						IModelVersionNumber versionNumber = versionNumberProperty.Value as IModelVersionNumber;
						platformProvider.ReadVersionNumberFromExecutingAssembly(AssemblyVersionKind.Version, versionNumber);
						versionNumberProperty.MarkedForCommit = true;
					}
				}

				// Product code number update
				IModelPropertyInternal productCodeNumberProperty = GetProperty(DayViewSidePaneDescriptorConstants.IdProductCodeNumber, null, true) as IModelPropertyInternal;
				// The model's product code fills the stored number only when the number was not
				// set explicitly.
				if (productCodeNumberProperty.ModifiedRecursive == false)
				{
					ILatteModel model = (ItemType as IModelItemTypeInternal).Model as ILatteModel;
					productCodeNumberProperty.Value = Convert.ToInt32(model.ProductCode);
					productCodeNumberProperty.MarkedForCommit = true;
				}
			}
		}

		/// <summary>
		/// Three tab descriptors are added in a fixed order. The max count and flag values are
		/// passed through unchanged to each descriptor.
		/// </summary>
		public void Initialize()
		{
			IModelItemTypeInternal itemType = ItemType as IModelItemTypeInternal;
			ILatteModel latteModel = itemType.Model as ILatteModel;
			ILatteLocalizationProvider localizationProvider = latteModel.LocalizationProvider;
			CreateAndAddSidePaneTabDescriptor(WellKnownSidePaneTabDescriptorIds.Calendar, localizationProvider, 0, 0);
			CreateAndAddSidePaneTabDescriptor(WellKnownSidePaneTabDescriptorIds.DefaultFavoriteActivities, localizationProvider, 0, 20);
			CreateAndAddSidePaneTabDescriptor(WellKnownSidePaneTabDescriptorIds.RecentlyUsedActivities, localizationProvider, 5, 52);
		}

		private void CreateAndAddSidePaneTabDescriptor(string id, ILatteLocalizationProvider localizationProvider, int maxCount, int flags)
		{
			DayViewSidePaneTabDescriptor tabDescriptor = CreateSidePaneTabDescriptor() as DayViewSidePaneTabDescriptor;
			tabDescriptor.Id = id;
			// When there is no localization provider, the tab has a null title.
			tabDescriptor.Title = localizationProvider == null ? null : localizationProvider.GetSidePaneTabDescriptorTitle(id);
			tabDescriptor.MaxCount = maxCount;
			tabDescriptor.Flags = flags;
			// Only the DefaultFavoriteActivities tab gets a favorite activity list, and that list
			// is initialized before it is attached.
			if (id == WellKnownSidePaneTabDescriptorIds.DefaultFavoriteActivities)
			{
				FavoriteActivityList list = tabDescriptor.CreateFavoriteActivityList() as FavoriteActivityList;
				list.Initialize(true);
				tabDescriptor.FavoriteActivityList = list;
			}
			// The descriptor is added only after all of its fields are set.
			SidePaneTabDescriptors.Add(tabDescriptor);
		}
	}
}
