/*
 * Describes favourite activities: all the properties of an activity type, plus an integer keyboard
 * shortcut and a boolean flag for ignoring the current project.
 */
using System;

using FenteNor.Cafe.DataTypes;
using FenteNor.Cafe.Model;
using FenteNor.Cafe.Model.Validation;
using FenteNor.Latte.Model.Constants;

namespace FenteNor.Latte.Model
{
    public class FavoriteActivityType : ActivityType
    {
        public FavoriteActivityType()
            : base( typeof( FavoriteActivity ), typeof( IFavoriteActivity ) )
        {
            // Runs after the ActivityType base constructor, so the two favourite properties are
            // added on top of the activity properties.
            Init();
        }

        private void Init()
        {
            // These ids must match the ones FavoriteActivity reads, or its getters find no value.
            AddPropertyType( FavoriteActivityConstants.IdKeyboardShortcut, "KeyboardShortcut",
                DataType.Integer, true, null, null, Accessibility.AllowFullAccess, false, true, null );

            AddPropertyType( FavoriteActivityConstants.IdIgnoreCurrentProject, "IgnoreCurrentProject",
                DataType.Boolean, true, null, null, Accessibility.AllowFullAccess, false, true, null );
        }
    }
}
