/*
 * Defines the project item schema on top of the category schema. It adds a stored cost center, a
 * validated hourly rate id and four derived properties whose values Project computes. It also
 * replaces the property class of the parent project id so those references resolve to projects.
 */
using FenteNor.Cafe.DataTypes;
using FenteNor.Cafe.Model;
using FenteNor.Cafe.Model.Validation;

namespace FenteNor.Latte.Model
{
	public class ProjectType : CategoryType
	{
		public const string CostCenterPropId = "77EA803F-73F4-473A-8B00-20E39B4D1F72";
		public const string HourlyRateIdPropId = "CCC78BAF-238A-4EF7-A919-D2F79DF02A4F";
		public const string HourlyRatePropId = "9A92D84F-65C6-498E-AA4E-8401D2408AB1";
		public const string HourlyRateDisplayTextPropId = "BC9AC158-5A5F-4C0D-860D-511589D59E1B";
		public const string ParentProjectPropId = "69D57C99-DF29-4CB2-8385-933CED902B51";
		public const string RootProjectPropId = "74FBD612-73AA-45D9-B559-E6C54211ACC0";
		public const string ParentProjectIdPropId = "7F68BB57-C0EC-4F5B-B5E3-F7D37E165295";

		public ProjectType() : base(typeof(Project), typeof(IProject))
		{
			AddPropertyType(CostCenterPropId, "CostCenter", DataType.String, true);
			// The id property uses HourlyRateIdValueProperty as its native type and a validator
			// tied to the HourlyRate item kind.
			AddIdPropertyType(HourlyRateIdPropId, "HourlyRateId", true, true, Accessibility.AllowFullAccess, typeof(HourlyRateIdValueProperty), new Model.Validation.ItemCategoryIdValidator(LatteItemKind.HourlyRate, true));		
			// The values of these four come from Project.GetDerivedPropertyValue, keyed by the ids
			// above.
			AddDerivedValuePropertyType(HourlyRatePropId, "HourlyRate", DataType.ModelItem, null);
			AddDerivedValuePropertyType(HourlyRateDisplayTextPropId, "HourlyRateDisplayText", DataType.String, null);
			AddDerivedValuePropertyType(ParentProjectPropId, "ParentProject", DataType.ModelItem, null);
			AddDerivedValuePropertyType(RootProjectPropId, "RootProject", DataType.ModelItem, null);
			
			// change property type for ParentProjectId to new inherited type
			var parentProjectPropertyType = PropertyTypes[ParentProjectIdPropId] as ModelIdValuePropertyType;
			parentProjectPropertyType.NativePropertyType = typeof(ProjectIdValueProperty);
		}
	}
}
