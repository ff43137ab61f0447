/*
 * Kinds of day-view side-pane tab, read and set through IDayViewSidePaneTabDescriptor.Kind:
 * calendar, default favorite, favorite, or recently used activities.
 */
namespace FenteNor.Latte.Model
{
	// -----------------------------------------------------------------------------------------------
	// DayViewSidePaneTabDescriptorKind enumeration
	// -----------------------------------------------------------------------------------------------

	public enum DayViewSidePaneTabDescriptorKind
	{
		Unspecified = 0,
		Calendar = 1,
		DefaultFavoriteActivities = 2,
		FavoriteActivities = 3,
		RecentlyUsedActivities = 4
	}
}
