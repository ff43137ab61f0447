/*
 * An activity kept as a favorite. It adds a keyboard shortcut number, a separator flag for list
 * entries, and a flag to ignore the current project.
 */
namespace FenteNor.Latte.Model
{
	// -----------------------------------------------------------------------------------------------
	// IFavoriteActivity interface
	// -----------------------------------------------------------------------------------------------

	public interface IFavoriteActivity : IActivity
	{
		// ---------------------------------------------------------------------------------------
		// Properties

		int KeyboardShortcut { get; set; }

		bool IsSeparator { get; set; }
		bool IgnoreCurrentProject { get; set; }
	}
}
