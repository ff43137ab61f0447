using System;

using FenteNor.Cafe.DataTypes;
using FenteNor.Cafe.Model;
using FenteNor.Cafe.Model.Validation;

namespace FenteNor.Latte.Model
{
    public class FavoriteActivityListType : ModelItemType
    {
        public FavoriteActivityListType()
            : base( typeof( FavoriteActivityList ), typeof( IFavoriteActivityList ) )
        {
            // Persistence-mode property is read from the latest commit only, with this list's
            // default mode id.
            IModelPropertyType persistenceModePropertyType = GetPropertyType( "C9E7033A-C611-4213-B6E0-3E1B7329C92B" );
            persistenceModePropertyType.PersistenceMode = PersistenceMode.Persistent;
            persistenceModePropertyType.DefaultValue = "41A9C376-FC55-47F3-94E4-A0AB2099FAC4";

            AddVersionNumberPropertyType( "E81008B4-AD8B-4F1B-A613-E44F451589EB", "VersionNumber", true );

            AddPropertyType( "2CBD567F-2EF2-4022-A2AE-DB9E538D23ED", "ProductCodeNumber",
                DataType.Integer, true, null, null, Accessibility.AllowFullAccess, true, true, null );

            AddPropertyType( "E3C9901D-8534-4E9B-B512-688D4A58EAD2", "ModificationDateUtc",
                DataType.DateTimeUtc, true, null, null, Accessibility.AllowFullAccess, true, false, null );

            // The list is persisted at commit. The "true" differs from the draft repository's
            // lists, and the list id must match the key used throughout FavoriteActivityList.
            AddListMapModelItemPropertyType( "9102D519-C24F-4D41-9CE6-2AB6FA67AE96", "FavoriteActivities",
                new FavoriteActivityType(), PersistenceMode.Owned, PersistenceMode.Owned, true, null );

            // ProductCode is derived from ProductCodeNumber by FavoriteActivityList.
            AddDerivedValuePropertyType( "C409768A-DA4D-4E1C-A1E6-A08BAC77AF85", "ProductCode",
                DataType.Enum, null );
        }
    }
}
