/*
 * ReportConfiguration holds the report users and user groups, a platform version number, and a
 * product code stored as an integer with an enum view over it. On the first read of ReportUsers it
 * subscribes to that collection, so each added or removed user is mirrored as a reference in the
 * all-users group. Before a commit it fills in the version number from the executing assembly's
 * file version and the product code from the model, unless either was changed explicitly.
 */
using System;
using System.Collections.Specialized;
using FenteNor.Cafe.Model;
using FenteNor.Cafe.Platform;

namespace FenteNor.Latte.Model
{
	public class ReportConfiguration : ModelItem, IReportConfiguration
	{
		/// <summary>
		/// Null until ReportUsers is first read; once set, it also shows that the subscription
		/// exists, so the handler is attached only once.
		/// </summary>
		private NotifyCollectionChangedEventHandler reportReportUsersChangedHandler;
		
		public ReportConfiguration(FenteNor.Cafe.Model.IModelProperty parentProperty, FenteNor.Cafe.Model.IModelItemType  itemType) : base(parentProperty, itemType)
		{
		}

		public IListMapModelItem<IReportUser> ReportUsers
		{
			get {
                var retVal = GetPropertyValue(ReportConfigurationType.ReportUsersPropId) as IListMapModelItem<IReportUser>;
                // Mirroring starts only with this first read; changes made to the collection
                // earlier are not seen by the handler.
                if (reportReportUsersChangedHandler == null)
                {
                    reportReportUsersChangedHandler = new System.Collections.Specialized.NotifyCollectionChangedEventHandler(ReportUsers_CollectionChanged);
                    retVal.CollectionChanged += reportReportUsersChangedHandler;
                }
				return retVal;
			}
		}

        public IReportUser CreateReportUser()
        {
            return CreateItem(ReportConfigurationType.ReportUsersPropId) as IReportUser;
        }
		
		public IListMapModelItem<IReportUserGroup> ReportUserGroups
		{
			get { return GetPropertyValue(ReportConfigurationType.ReportUserGroupsPropId) as IListMapModelItem<IReportUserGroup>; }
		}

        public IReportUserGroup CreateReportUserGroup()
        {
            return CreateItem(ReportConfigurationType.ReportUserGroupsPropId) as IReportUserGroup;
        }
		
		public IModelVersionNumber VersionNumber
		{
			get { return GetPropertyValue(ReportConfigurationType.VersionNumberPropId) as IModelVersionNumber; }
			set{ SetPropertyValue(ReportConfigurationType.VersionNumberPropId, value); }
		}
		
		public int ProductCodeNumber
		{
			get{ return (int) GetPropertyValue(ReportConfigurationType.ProductCodeNumberPropId);}
			set{ SetPropertyValue(ReportConfigurationType.ProductCodeNumberPropId,value);}
		}
		
		public TipProductCode ProductCode
		{
			get{ return (TipProductCode) GetPropertyValue(ReportConfigurationType.ProductCodePropId);}
			set{ SetPropertyValue(ReportConfigurationType.ProductCodePropId,value);}
		}
		
		
		public override object GetDerivedPropertyValue(IModelProperty property)
		{
			object retVal = null;
			if (property.Id == ReportConfigurationType.ProductCodePropId)
				retVal = Enum.ToObject(typeof(TipProductCode), ProductCodeNumber);
			// Other ids return null, and the base class is not consulted.
			return retVal;
		}

		public override void SetDerivedPropertyValue(IModelProperty property, object value)
		{
			if (property.Id == ReportConfigurationType.ProductCodePropId)
				ProductCodeNumber = Convert.ToInt32(value);
		}

		public override void PreprocessCommit()
		{
			base.PreprocessCommit();

			// If this item has been marked for commit...
			if (this.MarkedForCommit)
			{
				IModelPropertyInternal platformVersionNumberProperty = GetProperty(ReportConfigurationType.VersionNumberPropId, null, true) as IModelPropertyInternal;

				// A version number that was modified explicitly is kept; otherwise it is
				// overwritten in place with the file version of the executing assembly.
				if (!((IModelObject)platformVersionNumberProperty).ModifiedRecursive)
				{
					IModelInternal model = (ItemType as IModelItemTypeInternal).Model as IModelInternal;
					IPlatformProvider provider = model.PlatformProvider;
					// Without a platform provider the version number is left as it is.
					if (provider != null)
					{
						IModelVersionNumber platformVersionNumber = platformVersionNumberProperty.Value as IModelVersionNumber;
						provider.ReadVersionNumberFromExecutingAssembly(AssemblyVersionKind.FileVersion, platformVersionNumber);

						// Marking it for commit makes sure the filled-in version is included, even
						// though it was not set through the property.
						platformVersionNumberProperty.MarkedForCommit = true;
					}
				}
				
				IModelPropertyInternal latteProductCodeProperty = GetProperty(ReportConfigurationType.ProductCodeNumberPropId, null, true) as IModelPropertyInternal;
				// In the same way, an unmodified product code number is taken from the model's
				// ProductCode and converted to its integer value.
				if (!((IModelObject)latteProductCodeProperty).ModifiedRecursive)
				{
					ILatteModel model = (ItemType as IModelItemTypeInternal).Model as ILatteModel;
					latteProductCodeProperty.Value = Convert.ToInt32(model.ProductCode);
					latteProductCodeProperty.MarkedForCommit = true;
				}
			}
		}

		private void ReportUsers_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			// Get the 'user group' that contains all users.
			IReportUserGroup effectiveUserGroup = ReportUserGroups[WellKnownReportUserGroupIds.AllUsersGroup];
			// If that group is absent, membership changes are not mirrored.
			if (effectiveUserGroup != null)
			{
				switch (e.Action)
				{
					case NotifyCollectionChangedAction.Add:
						foreach (IReportUser reportUser in e.NewItems)
						{
							IReportUserReference reportUserReference = effectiveUserGroup.CreateReportUserReference(reportUser.Id);
							effectiveUserGroup.ReportUserReferences.Add(reportUserReference);
						}
						break;
					case NotifyCollectionChangedAction.Remove:
						foreach (IReportUser reportUser in e.OldItems)
						{
							// References are keyed by user id, so the reference added for a user
							// on Add is found again on Remove.
							IReportUserReference reportUserReference = effectiveUserGroup.ReportUserReferences[reportUser.Id];
							effectiveUserGroup.ReportUserReferences.Remove(reportUserReference);
						}
						break;
					// Replace, Move and Reset actions leave the group untouched.
					default:
						break;
				}
			}
		}
	}
}
