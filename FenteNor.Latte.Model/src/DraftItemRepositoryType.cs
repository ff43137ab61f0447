/*
 * Declares the property schema for DraftItemRepository: the persistent Id with its fixed default,
 * a version number, a stored integer product code, a derived enum product code, and seven owned
 * list properties, one per item kind. The constructor ties this type to the DraftItemRepository
 * class and the IDraftItemRepository interface, and each added property id is the constant that
 * the item class reads and writes.
 */
using System;

using FenteNor.Cafe.DataTypes;
using FenteNor.Cafe.Model;
using FenteNor.Cafe.Model.Validation;
using FenteNor.Cafe.Model.Constants;
using FenteNor.Latte.Model.Constants;

namespace FenteNor.Latte.Model
{
    public class DraftItemRepositoryType : ModelItemType
    {
        public DraftItemRepositoryType()
            : base( typeof( DraftItemRepository ), typeof( IDraftItemRepository ) )
        {
            // Despite the variable name, this fetches the type of the inherited Id property and
            // configures it.
            IModelPropertyType persistenceModePropertyType = GetPropertyType( CafeModelConstants.IdId );
            persistenceModePropertyType.PersistenceMode = PersistenceMode.Persistent;
            persistenceModePropertyType.DefaultValue = LatteModelConstants.IdDraftItemRepository;
            persistenceModePropertyType.Accessibility = Accessibility.AllowRead;

            AddVersionNumberPropertyType( DraftItemRepositoryConstants.IdVersionNumber, "VersionNumber", true );

            AddPropertyType( DraftItemRepositoryConstants.IdProductCodeNumber, "ProductCodeNumber",
                DataType.Integer, true, null, null, Accessibility.AllowFullAccess, true, true, null );

            AddDerivedValuePropertyType( DraftItemRepositoryConstants.IdProductCode, "ProductCode",
                FenteNor.Cafe.DataTypes.DataType.Enum, null );

            // All seven lists follow one pattern, an item type instance with both persistence
            // arguments Owned; the boolean is false here, whereas FavoriteActivityListType passes
            // true for its favourites list.
            AddListMapModelItemPropertyType( DraftItemRepositoryConstants.IdActivities, "Activities",
                new ActivityType(), PersistenceMode.Owned, PersistenceMode.Owned, false, null );

            AddListMapModelItemPropertyType( DraftItemRepositoryConstants.IdFavoriteActivities, "FavoriteActivities",
                new FavoriteActivityType(), PersistenceMode.Owned, PersistenceMode.Owned, false, null );

            AddListMapModelItemPropertyType( DraftItemRepositoryConstants.IdWorkTypes, "WorkTypes",
                new WorkTypeType(), PersistenceMode.Owned, PersistenceMode.Owned, false, null );

            AddListMapModelItemPropertyType( DraftItemRepositoryConstants.IdProjects, "Projects",
                new ProjectType(), PersistenceMode.Owned, PersistenceMode.Owned, false, null );

            AddListMapModelItemPropertyType( DraftItemRepositoryConstants.IdPersons, "Persons",
                new PersonType(), PersistenceMode.Owned, PersistenceMode.Owned, false, null );

            AddListMapModelItemPropertyType( DraftItemRepositoryConstants.IdHourlyRates, "HourlyRates",
                new HourlyRateType(), PersistenceMode.Owned, PersistenceMode.Owned, false, null );

            AddListMapModelItemPropertyType( DraftItemRepositoryConstants.IdHourlyRateExceptions, "HourlyRateExceptions",
                new HourlyRateExceptionType(), PersistenceMode.Owned, PersistenceMode.Owned, false, null );
        }
    }
}
