/*
 * Project is a category item with a cost center, an hourly rate reference and a parent link, plus
 * properties computed on read. Each derived value is rebuilt from a stored id: HourlyRate from
 * HourlyRateId, ParentProject from the parent project id, and RootProject by walking parents
 * upward. Writing HourlyRate or ParentProject stores only the target's Id, so the id properties
 * stay the single source of truth.
 */
using FenteNor.Cafe.Model;

namespace FenteNor.Latte.Model
{
	public class Project : Category, IProject
	{
		public Project(FenteNor.Cafe.Model.IModelProperty parentProperty,FenteNor.Cafe.Model.IModelItemType itemType):base(parentProperty,itemType)
		{}

		public string CostCenter
		{
			get { return (string) GetPropertyValue(ProjectType.CostCenterPropId); }
			set { SetPropertyValue(ProjectType.CostCenterPropId, value); }
		}
		
		public string HourlyRateId
		{
			get { return (string) GetPropertyValue(ProjectType.HourlyRateIdPropId); }
			set { SetPropertyValue(ProjectType.HourlyRateIdPropId, value); }
		}

		public IHourlyRate HourlyRate
		{
			get{ return GetPropertyValue(ProjectType.HourlyRatePropId) as IHourlyRate; }
			set{ SetPropertyValue(ProjectType.HourlyRatePropId, value); }
		}

		public string HourlyRateDisplayText
		{
			get { return (string) GetPropertyValue(ProjectType.HourlyRateDisplayTextPropId); }
		}
		
		public IProject ParentProject
		{
			get{ return GetPropertyValue(ProjectType.ParentProjectPropId) as IProject; }
			set{ SetPropertyValue(ProjectType.ParentProjectPropId, value); }
		}

		public IProject RootProject
		{
			get{ return GetPropertyValue(ProjectType.RootProjectPropId) as IProject; }
			set{ SetPropertyValue(ProjectType.RootProjectPropId, value); }
		}

		public override LatteItemKind ItemKind
		{
			get{ return LatteItemKind.Project; }
		}

		public override object GetDerivedPropertyValue(IModelProperty property)
		{
			object retVal = null;
			switch (property.Id)
			{
				case ProjectType.HourlyRatePropId:
					ModelIdValueProperty idHourlyRateProp = GetProperty(ProjectType.HourlyRateIdPropId) as ModelIdValueProperty;
					retVal = idHourlyRateProp.ReferencedItem as IHourlyRate;
					break;
				case ProjectType.HourlyRateDisplayTextPropId:
					var hourlyRate = HourlyRate;
                    // A rate that is unset or does not resolve yields an empty string, not null.
                    retVal = hourlyRate == null ? "" : hourlyRate.Name;
					break;
				case ProjectType.ParentProjectPropId:
					ModelIdValueProperty idProjectProp = GetProperty(ProjectType.ParentProjectIdPropId) as ModelIdValueProperty;
					// ProjectType swaps this property's native type to ProjectIdValueProperty, so
					// ReferencedItem looks the id up among projects.
					retVal = idProjectProp.ReferencedItem as IProject;
					break;
				case ProjectType.RootProjectPropId:
					IProject category;
					// Climbs while the current project reports a parent id: for a chain C to B to
					// A where A has none, it follows C and B and returns A. An id that resolves to
					// no project ends the walk with null.
					for (category = this; category != null && category.ParentCategoryId != null; )
					{
						idProjectProp = category.GetProperty(ProjectType.ParentProjectIdPropId) as ModelIdValueProperty;
						category = idProjectProp.ReferencedItem as IProject;
					}
					retVal = category;
					break;
			
				default:
					// Ids this class does not handle fall through to Category.
					retVal = base.GetDerivedPropertyValue(property);
					break;			
			}
			return retVal;
		}
		
		public override void SetDerivedPropertyValue(IModelProperty property, object value)
		{
			switch (property.Id)
			{
				case ProjectType.HourlyRatePropId:
					HourlyRateId = (value as IHourlyRate) == null ? null : (value as IHourlyRate).Id;
					break;
				case ProjectType.ParentProjectPropId:
					// Passing null or a non-project clears the parent id.
					ParentCategoryId = (value as IProject) == null ? null : (value as IProject).Id;
					break;
				default:
					base.SetDerivedPropertyValue(property, value);
					break;
			}
		}
	}
}
