/*
 * Declares the property schema for FavoriteActivityList: a persistent Id with a fixed default, a
 * version number, a stored integer product code, a UTC modification date, an owned list of
 * favourite activities and a derived enum product code. The constructor binds the schema to the
 * FavoriteActivityList class and its interface, and each property id here is the one the item
 * class reads or writes.
 */
using System;

using FenteNor.Cafe.DataTypes;
using FenteNor.Cafe.Model;
using FenteNor.Cafe.Model.Validation;
using FenteNor.Cafe.Model.Constants;
using FenteNor.Latte.Model.Constants;

namespace FenteNor.Latte.Model
{
    public class FavoriteActivityListType : ModelItemType
    {
        public FavoriteActivityListType()
            : base( typeof( FavoriteActivityList ), typeof( IFavoriteActivityList ) )
        {
            // The variable holds the type of the inherited Id property, not a persistence mode.
            IModelPropertyType persistenceModePropertyType = GetPropertyType( CafeModelConstants.IdId );
            persistenceModePropertyType.PersistenceMode = PersistenceMode.Persistent;
            // The default Id is the same constant the day-view side-pane tab descriptor uses for
            // the favourites list.
            persistenceModePropertyType.DefaultValue = DayViewSidePaneTabDescriptorConstants.IdFavoriteActivityList;

            AddVersionNumberPropertyType( FavoriteActivityListConstants.IdVersionNumber, "VersionNumber", true );

            AddPropertyType( FavoriteActivityListConstants.IdProductCodeNumber, "ProductCodeNumber",
                DataType.Integer, true, null, null, Accessibility.AllowFullAccess, true, true, null );

            AddPropertyType( FavoriteActivityListConstants.IdModificationDateUtc, "ModificationDateUtc",
                DataType.DateTimeUtc, true, null, null, Accessibility.AllowFullAccess, true, false, null );

            // Each item is built from a new FavoriteActivityType; unlike DraftItemRepositoryType's
            // lists, this one passes true for the boolean flag.
            AddListMapModelItemPropertyType( FavoriteActivityListConstants.IdFavoriteActivities, "FavoriteActivities",
                new FavoriteActivityType(), PersistenceMode.Owned, PersistenceMode.Owned, true, null );

            // ProductCode has no storage; FavoriteActivityList derives it from ProductCodeNumber.
            AddDerivedValuePropertyType( FavoriteActivityListConstants.IdProductCode, "ProductCode",
                DataType.Enum, null );
        }
    }
}
