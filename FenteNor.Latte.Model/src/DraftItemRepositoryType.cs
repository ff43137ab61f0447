using System;

using FenteNor.Cafe.DataTypes;
using FenteNor.Cafe.Model;
using FenteNor.Cafe.Model.Validation;

namespace FenteNor.Latte.Model
{
    public class DraftItemRepositoryType : ModelItemType
    {
        public DraftItemRepositoryType()
            : base( typeof( DraftItemRepository ), typeof( IDraftItemRepository ) )
        {
            // Overrides the base persistence-mode property so it is read from the latest commit
            // only, defaults to this repository's mode id and cannot be written.
            IModelPropertyType persistenceModePropertyType = GetPropertyType( "C9E7033A-C611-4213-B6E0-3E1B7329C92B" );
            persistenceModePropertyType.PersistenceMode = PersistenceMode.Persistent;
            persistenceModePropertyType.DefaultValue = "C8FF8C22-CBAC-4A1C-9A31-AF59A940E288";
            persistenceModePropertyType.Accessibility = Accessibility.AllowRead;

            AddVersionNumberPropertyType( "21623483-2FB3-42EE-9543-EA1BA343DA8B", "VersionNumber", true );

            // Product code number is stored as Int32; ProductCode is derived from it rather than
            // persisted.
            AddPropertyType( "20A5C120-1E53-4D28-BA8B-690CF13F15A0", "ProductCodeNumber",
                DataType.Integer, true, null, null, Accessibility.AllowFullAccess, true, true, null );

            AddDerivedValuePropertyType( "0FF84D36-5F82-40FB-9A0A-705AC4CF8F58", "ProductCode",
                FenteNor.Cafe.DataTypes.DataType.Enum, null );

            // All lists load and save at commit. Each id must equal the key the matching getter in
            // DraftItemRepository reads.
            AddListMapModelItemPropertyType( "C8DE89D7-2546-4F9D-8FE7-F1331F9E80FE", "Activities",
                new ActivityType(), PersistenceMode.Owned, PersistenceMode.Owned, false, null );

            AddListMapModelItemPropertyType( "8CDCDB4E-8FD5-4A5E-9579-86DED3F93A5D", "FavoriteActivities",
                new FavoriteActivityType(), PersistenceMode.Owned, PersistenceMode.Owned, false, null );

            AddListMapModelItemPropertyType( "2B45F8FB-C708-4C9C-9F5F-F114D25FD5CA", "WorkTypes",
                new WorkTypeType(), PersistenceMode.Owned, PersistenceMode.Owned, false, null );

            AddListMapModelItemPropertyType( "ECFEA5DB-CB29-4822-BFC6-01AF5550CC9A", "Projects",
                new ProjectType(), PersistenceMode.Owned, PersistenceMode.Owned, false, null );

            AddListMapModelItemPropertyType( "995FE45D-672F-4F8C-983E-4CD4FAEB85BB", "Persons",
                new PersonType(), PersistenceMode.Owned, PersistenceMode.Owned, false, null );

            AddListMapModelItemPropertyType( "ADF89D4F-1584-4B6D-9637-ED56F661ED76", "HourlyRates",
                new HourlyRateType(), PersistenceMode.Owned, PersistenceMode.Owned, false, null );

            AddListMapModelItemPropertyType( "6898466E-1B1A-4F8E-B7AC-D5050E6CD481", "HourlyRateExceptions",
                new HourlyRateExceptionType(), PersistenceMode.Owned, PersistenceMode.Owned, false, null );
        }
    }
}
