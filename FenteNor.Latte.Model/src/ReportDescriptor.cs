using FenteNor.Cafe.Model;

namespace FenteNor.Latte.Model
{
	/// <summary>
	/// Stores the user group as an id and derives the group object from it, as Project does for its
	/// parent.
	/// </summary>
	public class ReportDescriptor : ListModelItem, IReportDescriptor
	{
		public ReportDescriptor(FenteNor.Cafe.Model.IModelProperty parentProperty, FenteNor.Cafe.Model.IModelItemType itemType):base (parentProperty, itemType)
		{}

		public string Title
		{
			get { return (string) GetPropertyValue("059F2926-96A5-4764-B888-D21E5D9EAA74"); }
			set { SetPropertyValue("059F2926-96A5-4764-B888-D21E5D9EAA74", value); }
		}

		public string ReportUserGroupId
		{
			get { return (string) GetPropertyValue("3D1F2C7E-1A58-4637-93E7-34169F61FCCB"); }
			set { SetPropertyValue("3D1F2C7E-1A58-4637-93E7-34169F61FCCB", value); }
		}

		public IReportUserGroup ReportUserGroup
		{
			get { return GetPropertyValue("D94CECE6-76EB-4D3F-9B99-20D1CDDCA2F7") as IReportUserGroup; }
			set { SetPropertyValue("D94CECE6-76EB-4D3F-9B99-20D1CDDCA2F7", value); }
		}
	
		public string IconName
		{
			get { return (string) GetPropertyValue("355F5EE9-EAC6-4BC9-B111-2D1DA23020F4"); }
			set { SetPropertyValue("355F5EE9-EAC6-4BC9-B111-2D1DA23020F4", value); }
		}
		
		#region Base Overrides

		public override object GetDerivedPropertyValue(IModelProperty property)
		{
			object retVal = null;
			switch (property.Id)
			{
				case "D94CECE6-76EB-4D3F-9B99-20D1CDDCA2F7":
					ModelIdValueProperty idProp = GetProperty("3D1F2C7E-1A58-4637-93E7-34169F61FCCB") as ModelIdValueProperty;
					// The group is looked up from the stored id on each read; an id with no match
					// gives null.
					retVal = idProp.ReferencedItem as IReportUserGroup;
					break;
			}
			return retVal;
		}
		
		public override void SetDerivedPropertyValue(IModelProperty property, object value)
		{
			switch (property.Id)
			{
				case "D94CECE6-76EB-4D3F-9B99-20D1CDDCA2F7":
					var userGroup = value as IReportUserGroup;
					// Anything that is not a user group, including null, clears the stored id.
					ReportUserGroupId = (userGroup != null) ? userGroup.Id : null;
					break;
			}
		}
		#endregion
	}
}
