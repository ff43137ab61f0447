/*
 * Declares the report setup: a list of report users and a list of user groups, each with its own
 * factory, plus a version number and a product code. Groups point to users through
 * IReportUserReference entries.
 */
using FenteNor.Cafe.Model;

namespace FenteNor.Latte.Model
{
	// -----------------------------------------------------------------------------------------------
	// IReportConfiguration interface
	// -----------------------------------------------------------------------------------------------

	public interface IReportConfiguration
	{
		// ---------------------------------------------------------------------------------------
		// Properties

		IListMapModelItem<IReportUser> ReportUsers { get; }
		IReportUser CreateReportUser();

		IListMapModelItem<IReportUserGroup> ReportUserGroups { get; }
		IReportUserGroup CreateReportUserGroup();

		IModelVersionNumber VersionNumber { get; set; }
		TipProductCode ProductCode { get; set; }
	}
}
