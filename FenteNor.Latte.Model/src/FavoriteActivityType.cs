using System;

using FenteNor.Cafe.DataTypes;
using FenteNor.Cafe.Model;
using FenteNor.Cafe.Model.Validation;

namespace FenteNor.Latte.Model
{
    /// <summary>
    /// Adds shortcut and project flag properties on top of the activity properties.
    /// </summary>
    public class FavoriteActivityType : ActivityType
    {
        public FavoriteActivityType()
            : base( typeof( FavoriteActivity ), typeof( IFavoriteActivity ) )
        {
            Init();
        }

        /// <summary>
        /// Ids must match the getters and setters in FavoriteActivity.
        /// </summary>
        private void Init()
        {
            AddPropertyType( "6FF821D2-C3F8-4CFC-A5B1-B42BC6040AB7", "KeyboardShortcut",
                DataType.Integer, true, null, null, Accessibility.AllowFullAccess, false, true, null );

            AddPropertyType( "2DF5B2B3-A976-4571-8795-0F09F4C27077", "IgnoreCurrentProject",
                DataType.Boolean, true, null, null, Accessibility.AllowFullAccess, false, true, null );
        }
    }
}
