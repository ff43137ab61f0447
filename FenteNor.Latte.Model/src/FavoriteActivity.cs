/*
 * Extends an activity with a keyboard shortcut number, a flag for ignoring the current project,
 * and a separator marker. A favourite counts as a separator only when its Title equals the
 * well-known separator title, so the marker has no stored property of its own.
 */
using FenteNor.Cafe.Model;
using FenteNor.Cafe.Model.Serialize;
using FenteNor.Cafe.Platform;
using FenteNor.Latte.Model.Constants;

namespace FenteNor.Latte.Model
{
    public class FavoriteActivity : Activity, IFavoriteActivity
    {
        public FavoriteActivity( IModelProperty parentProperty, IModelItemType itemType )
            : base( parentProperty, itemType )
        {
        }

        public int KeyboardShortcut
        {
            get
            {
                // Unboxing cast: throws if the property holds null or a non-int value, and the
                // same holds for the bool getter below.
                return (int)GetPropertyValue( FavoriteActivityConstants.IdKeyboardShortcut );
            }

            set
            {
                SetPropertyValue( FavoriteActivityConstants.IdKeyboardShortcut, value, false );
            }
        }

        public bool IgnoreCurrentProject
        {
            get
            {
                return (bool)GetPropertyValue( FavoriteActivityConstants.IdIgnoreCurrentProject );
            }

            set
            {
                SetPropertyValue( FavoriteActivityConstants.IdIgnoreCurrentProject, value, false );
            }
        }

        public bool IsSeparator
        {
            get
            {
                // The separator state lives entirely in Title, so renaming a separator turns it
                // back into an ordinary favourite.
                return Title == WellKnownFavoriteActivityTitles.Separator;
            }
            set
            {
                // Setting the same state again is a no-op; this guard also stops a false
                // assignment from wiping the Title of a normal favourite.
                if ( IsSeparator != value )
                {
                    if ( value )
                    {
                        Title = WellKnownFavoriteActivityTitles.Separator;
                    }
                    else
                    {
                        // Clearing the separator state leaves the favourite with a null Title
                        // rather than restoring any earlier one.
                        Title = null;
                    }
                }
            }
        }
    }
}
