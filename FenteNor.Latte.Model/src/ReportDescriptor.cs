/*
 * ReportDescriptor is a list entry describing a report by title, icon name and the user group it
 * belongs to. The group is stored only as ReportUserGroupId. The ReportUserGroup property is
 * derived: it resolves that id on read and writes back only the group's Id.
 */
using FenteNor.Cafe.Model;
using FenteNor.Latte.Model.Constants;

namespace FenteNor.Latte.Model
{
	public class ReportDescriptor : ListModelItem, IReportDescriptor
	{
		public ReportDescriptor(FenteNor.Cafe.Model.IModelProperty parentProperty, FenteNor.Cafe.Model.IModelItemType itemType):base (parentProperty, itemType)
		{}

		public string Title
		{
			get { return (string) GetPropertyValue(ReportDescriptorConstants.IdTitle); }
			set { SetPropertyValue(ReportDescriptorConstants.IdTitle, value); }
		}

		public string ReportUserGroupId
		{
			get { return (string) GetPropertyValue(ReportDescriptorConstants.IdReportUserGroupId); }
			set { SetPropertyValue(ReportDescriptorConstants.IdReportUserGroupId, value); }
		}

		public IReportUserGroup ReportUserGroup
		{
			get { return GetPropertyValue(ReportDescriptorConstants.IdReportUserGroup) as IReportUserGroup; }
			set { SetPropertyValue(ReportDescriptorConstants.IdReportUserGroup, value); }
		}
	
		public string IconName
		{
			get { return (string) GetPropertyValue(ReportDescriptorConstants.IdIconName); }
			set { SetPropertyValue(ReportDescriptorConstants.IdIconName, value); }
		}
		
		#region Base Overrides

		public override object GetDerivedPropertyValue(IModelProperty property)
		{
			object retVal = null;
			switch (property.Id)
			{
				case ReportDescriptorConstants.IdReportUserGroup:
					ModelIdValueProperty idProp = GetProperty(ReportDescriptorConstants.IdReportUserGroupId) as ModelIdValueProperty;
					// The lookup is done by the id property's ReferencedItem, and the as cast
					// yields null for anything that is not a user group.
					retVal = idProp.ReferencedItem as IReportUserGroup;
					break;
			}
			// Other ids read as null, and the base class is not consulted.
			return retVal;
		}
		
		public override void SetDerivedPropertyValue(IModelProperty property, object value)
		{
			switch (property.Id)
			{
				case ReportDescriptorConstants.IdReportUserGroup:
					var userGroup = value as IReportUserGroup;
					// Null or a non-group value clears the id.
					ReportUserGroupId = (userGroup != null) ? userGroup.Id : null;
					break;
			}
		}
		#endregion
	}
}
