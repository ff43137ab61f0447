/*
 * Declares a repository of draft items with one typed list map per kind: activities, favorite
 * activities, work types, projects, persons, hourly rates and hourly-rate exceptions. GetItems
 * returns one of these lists, untyped, for a given LatteItemKind. The property names match the
 * Name constants in DraftItemRepositoryConstants.
 */
using FenteNor.Cafe.Model;

namespace FenteNor.Latte.Model
{
	// -----------------------------------------------------------------------------------------------
	// IDraftItemRepository interface
	// -----------------------------------------------------------------------------------------------

	public interface IDraftItemRepository
	{
		// ---------------------------------------------------------------------------------------
		// Properties

		IListMapModelItem<IActivity> Activities { get; }
		IListMapModelItem<IFavoriteActivity> FavoriteActivities { get; }

		IListMapModelItem<IWorkType> WorkTypes { get; }
		IListMapModelItem<IProject> Projects { get; }
		IListMapModelItem<IPerson> Persons { get; }
		IListMapModelItem<IHourlyRate> HourlyRates { get; }
		IListMapModelItem<IHourlyRateException> HourlyRateExceptions { get; }

		IListMapModelItem GetItems(LatteItemKind itemKind);

		IModelVersionNumber VersionNumber { get; set; }
		TipProductCode ProductCode { get; set; }
	}
}
