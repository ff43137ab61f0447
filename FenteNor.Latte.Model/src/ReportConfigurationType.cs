/*
 * Defines the report configuration schema: a fixed, read-only persistent id, keyed lists of report
 * users and user groups, a version number, and a product code kept as a persisted integer with a
 * derived enum alongside it.
 */
using FenteNor.Cafe.DataTypes;
using FenteNor.Cafe.Model;
using FenteNor.Cafe.Model.Constants;

namespace FenteNor.Latte.Model
{
	public class ReportConfigurationType : ModelItemType
	{
		public const string ReportConfigurationId = "2CD4937B-5773-4A3E-AF14-A6D075BAD2C3";
		public const string ReportUsersPropId = "D5D145B0-DBA5-4168-A725-15141D9A351C";
		public const string ReportUserGroupsPropId = "{A2F47DB-75B8-43D6-B80A-156A4466BDFA";
		public const string VersionNumberPropId = "78597AFE-3883-4DEC-B5EE-73BE21E05566";
		public const string ProductCodeNumberPropId = "408919D8-1891-4656-BC4B-A123D8415CDD";
		public const string ProductCodePropId = "869D1C7B-B78D-451A-9DEC-B638BBB74BB3";

		public ReportConfigurationType() : base(typeof(ReportConfiguration), typeof(IReportConfiguration))
		{
			var idProperty = GetPropertyType(CafeModelConstants.IdId);
			// The inherited id is made persistent, defaults to ReportConfigurationId and is
			// readable but not writable, so a configuration carries this fixed id.
			idProperty.PersistenceMode = PersistenceMode.Persistent;
			idProperty.DefaultValue = ReportConfigurationType.ReportConfigurationId;
			idProperty.Accessibility = Accessibility.AllowRead;
			
			AddListMapModelItemPropertyType(ReportUsersPropId, "ReportUsers", new ReportUserType());
			AddListMapModelItemPropertyType(ReportUserGroupsPropId, "ReportUserGroups", new ReportUserGroupType());
			AddVersionNumberPropertyType(VersionNumberPropId, "VersionNumber");
			AddPropertyType(ProductCodeNumberPropId, "ProductCodeNumber", DataType.Integer, true, null, null, Accessibility.AllowFullAccess, true);
			// ReportConfiguration computes this enum from ProductCodeNumber and writes it back as
			// a number.
			AddDerivedValuePropertyType(ProductCodePropId, "ProductCode", DataType.Enum, null);
		}
	}
}
