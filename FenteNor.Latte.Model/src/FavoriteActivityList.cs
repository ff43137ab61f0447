/*
 * Keeps the user's ordered list of favourite activities, with a version number, a product code and
 * a modification time. Initialize fills a default set; CreateFavoriteActivity and CreateSeparator
 * make new items, which the caller still has to add to FavoriteActivities. List order survives
 * storage through StartTime: PreprocessCommit spaces the StartTimes one minute apart in list
 * order, and HandleListMapModelItemSort later sorts by StartTime to restore that order. On commit,
 * a version number and product code that were not changed are filled in from the executing
 * assembly and from the model.
 */
using System;

using FenteNor.Cafe.Model;
using FenteNor.Cafe.Model.Serialize;
using FenteNor.Cafe.Model.Validation;
using FenteNor.Cafe.Platform;
using FenteNor.Latte.Model.Constants;

namespace FenteNor.Latte.Model
{
    public class FavoriteActivityList : ModelItem, IFavoriteActivityList
    {
        public FavoriteActivityList( IModelProperty parentProperty, IModelItemType itemType )
            : base( parentProperty, itemType )
        {
        }

        public IListMapModelItem<IFavoriteActivity> FavoriteActivities
        {
            get
            {
                return GetPropertyValue( FavoriteActivityListConstants.IdFavoriteActivities ) as IListMapModelItem<IFavoriteActivity>;
            }
        }

        public IFavoriteActivity CreateFavoriteActivity()
        {
            // CreateItem only builds an item of the list's item type; it is not added to
            // FavoriteActivities here.
            return CreateItem( FavoriteActivityListConstants.IdFavoriteActivities ) as IFavoriteActivity;
        }

        public IFavoriteActivity CreateSeparator()
        {
            IFavoriteActivity separator = CreateItem( FavoriteActivityListConstants.IdFavoriteActivities ) as IFavoriteActivity;
            // A separator is just a favourite whose Title is the well-known separator title,
            // matching FavoriteActivity.IsSeparator.
            separator.Title = WellKnownFavoriteActivityTitles.Separator;
            return separator;
        }

        public IModelVersionNumber VersionNumber
        {
            get
            {
                return GetPropertyValue( FavoriteActivityListConstants.IdVersionNumber ) as IModelVersionNumber;
            }
            set
            {
                SetPropertyValue( FavoriteActivityListConstants.IdVersionNumber, value, false );
            }
        }

        public TipProductCode ProductCode
        {
            get
            {
                return (TipProductCode)GetPropertyValue( FavoriteActivityListConstants.IdProductCode );
            }
            set
            {
                SetPropertyValue( FavoriteActivityListConstants.IdProductCode, value, false );
            }
        }

        public int ProductCodeNumber
        {
            get
            {
                return (int)GetPropertyValue( FavoriteActivityListConstants.IdProductCodeNumber );
            }
            set
            {
                SetPropertyValue( FavoriteActivityListConstants.IdProductCodeNumber, value, false );
            }
        }

        public virtual DateTime ModificationDateUtc
        {
            get
            {
                // Read-only here, with no setter in this class; the unboxing cast throws if no
                // date is stored.
                return (DateTime)GetPropertyValue( FavoriteActivityListConstants.IdModificationDateUtc );
            }
        }

        /// <summary>
        /// Same scheme as in DraftItemRepository: only ProductCode is derived, from
        /// ProductCodeNumber, and any other id gives null.
        /// </summary>
        public override object GetDerivedPropertyValue( IModelProperty property )
        {
            object result = null;

            if ( property.Id == FavoriteActivityListConstants.IdProductCode )
            {
                result = Enum.ToObject( typeof( TipProductCode ), ProductCodeNumber );
            }

            return result;
        }

        public override void SetDerivedPropertyValue( IModelProperty property, object value )
        {
            if ( property.Id == FavoriteActivityListConstants.IdProductCode )
            {
                // A null value converts to 0, which is then stored as the product code number.
                ProductCodeNumber = Convert.ToInt32( value );
            }
        }

        public override void PreprocessCommit()
        {
            // The base step runs first, before this list is renumbered and its version and product
            // code are filled in.
            base.PreprocessCommit();

            IModelPropertyInternal favoriteActivitiesProperty = GetProperty( FavoriteActivityListConstants.IdFavoriteActivities, null, true ) as IModelPropertyInternal;
            // Skipped when the list was never loaded, so an unloaded list is neither renumbered
            // nor passed to its serializer.
            if ( favoriteActivitiesProperty.Loaded )
            {
                // Assign a dummy date to favorite activities order management
                int count = 0;
                // Gives each favourite a StartTime one minute later than the one before, in list
                // order, so a later sort by StartTime keeps this order. For example, the third
                // item gets 00:02 and the 61st 01:00.
                foreach ( IFavoriteActivity favorite in FavoriteActivities )
                {
                    favorite.StartTime = new DateTime( 1999, 1, 1 ).AddMinutes( count );
                    // EndTime equals StartTime, so each favourite has zero length and only its
                    // position in time carries meaning.
                    favorite.EndTime = new DateTime( 1999, 1, 1 ).AddMinutes( count );
                    count++;
                }

                IModelPropertySerializerInternal serializerInternal = favoriteActivitiesProperty.PropertyType.PropertySerializer as IModelPropertySerializerInternal;
                // Only serializers that implement the internal interface get the extra pre-commit
                // step; the others are passed over without error.
                if ( serializerInternal != null )
                {
                    serializerInternal.PreprocessCommit( favoriteActivitiesProperty );
                }
            }

            // The version and product code are only filled in when this item itself is going to be
            // committed.
            if ( MarkedForCommit )
            {
                IModelPropertyInternal versionNumberProperty = GetProperty( FavoriteActivityListConstants.IdVersionNumber, null, true ) as IModelPropertyInternal;
                // An explicitly changed version number is kept; only an unchanged one is replaced
                // by the assembly's version.
                if ( !versionNumberProperty.ModifiedRecursive )
                {
                    IModelInternal model = ( ItemType as IModelItemTypeInternal ).Model as IModelInternal;
                    IPlatformProvider platformProvider = model.PlatformProvider;
                    // Without a platform provider the version number is left as it is and not
                    // marked for commit.
                    if ( platformProvider != null )
                    {
                        // Try to process version at time of commit
                        IModelVersionNumber versionNumber = versionNumberProperty.Value as IModelVersionNumber;
                        // Writes into the existing version number object that the property already
                        // holds, instead of assigning a new one.
                        platformProvider.ReadVersionNumberFromExecutingAssembly( AssemblyVersionKind.InformationalVersion, versionNumber );

                        versionNumberProperty.MarkedForCommit = true;
                    }
                }

                IModelPropertyInternal productCodeNumberProperty = GetProperty( FavoriteActivityListConstants.IdProductCodeNumber, null, true ) as IModelPropertyInternal;
                // As with the version, a product code number that was already changed is left
                // alone.
                if ( !productCodeNumberProperty.ModifiedRecursive )
                {
                    ILatteModel model = ( ItemType as IModelItemTypeInternal ).Model as ILatteModel;
                    // The model's ProductCode enum is stored as its integer value; for example, a
                    // member with value 3 is stored as 3.
                    productCodeNumberProperty.Value = Convert.ToInt32( model.ProductCode ); 

                    productCodeNumberProperty.MarkedForCommit = true;
                }
            }
        }

        /// <summary>
        /// Only the favourites list is sorted here; any other list passed in is left in the order
        /// it has.
        /// </summary>
        public override void HandleListMapModelItemSort( IListMapModelItemInternal listMapModelItem )
        {
            IModelProperty property = listMapModelItem.ParentObject as IModelProperty;
            if( property.PropertyType.Id == FavoriteActivityListConstants.IdFavoriteActivities )
            {
                IListMapModelItem<IFavoriteActivity> listMapModelItemTyped =
                    listMapModelItem as ListMapModelItem<IFavoriteActivity>;
                // Sorting by StartTime restores list order because PreprocessCommit gave each
                // favourite a StartTime one minute after the one before it.
                listMapModelItemTyped.Sort( (favorite) => favorite.StartTime, null, true );
            }
        }

        /// <summary>
        /// With full set, adds eleven favourites in the order listed below, with LunchBreak sixth;
        /// without it, adds only LunchBreak. Each call appends, so calling it twice adds the set
        /// again.
        /// </summary>
        public void Initialize( bool full )
        {
            IModelItemTypeInternal itemTypeInternal = ItemType as IModelItemTypeInternal;
            ILatteModel latteModel = itemTypeInternal.Model as ILatteModel;
            // May be null; CreateAndAddFavoriteActivity then uses the id itself as the title.
            ILatteLocalizationProvider localizationProvider = latteModel.LocalizationProvider;

            // Create and add default FavoriteActivities
            if( full )
            {
                CreateAndAddFavoriteActivity( WellKnownFavoriteActivityIds.Design, WellKnownWorkTypeIds.Design, WellKnownCollaborationTypeIds.IndividualWork, localizationProvider );
                CreateAndAddFavoriteActivity( WellKnownFavoriteActivityIds.Development, WellKnownWorkTypeIds.Development, WellKnownCollaborationTypeIds.IndividualWork, localizationProvider );
                CreateAndAddFavoriteActivity( WellKnownFavoriteActivityIds.Documentation, WellKnownWorkTypeIds.Documentation, WellKnownCollaborationTypeIds.IndividualWork, localizationProvider );
                CreateAndAddFavoriteActivity( WellKnownFavoriteActivityIds.Test, WellKnownWorkTypeIds.Test, WellKnownCollaborationTypeIds.IndividualWork, localizationProvider );
                CreateAndAddFavoriteActivity( WellKnownFavoriteActivityIds.Debugging, WellKnownWorkTypeIds.Debugging, WellKnownCollaborationTypeIds.IndividualWork, localizationProvider );
            }
            CreateAndAddFavoriteActivity( WellKnownFavoriteActivityIds.LunchBreak, WellKnownWorkTypeIds.LunchBreak, WellKnownCollaborationTypeIds.Teamwork, localizationProvider );
            if( full )
            {
                CreateAndAddFavoriteActivity( WellKnownFavoriteActivityIds.Email, WellKnownWorkTypeIds.Email, WellKnownCollaborationTypeIds.IndividualWork, localizationProvider );
                // The design meeting reuses the Design work type and differs from the Design
                // favourite only in its collaboration type.
                CreateAndAddFavoriteActivity( WellKnownFavoriteActivityIds.DesignMeeting, WellKnownWorkTypeIds.Design, WellKnownCollaborationTypeIds.ScheduledMeeting, localizationProvider );
                CreateAndAddFavoriteActivity( WellKnownFavoriteActivityIds.ProjectMeeting, WellKnownWorkTypeIds.ProjectManagement, WellKnownCollaborationTypeIds.ScheduledMeeting, localizationProvider );
                CreateAndAddFavoriteActivity( WellKnownFavoriteActivityIds.DepartmentMeeting, WellKnownWorkTypeIds.DepartmentMeeting, WellKnownCollaborationTypeIds.ScheduledMeeting, localizationProvider );
                CreateAndAddFavoriteActivity( WellKnownFavoriteActivityIds.Break, WellKnownWorkTypeIds.Break, WellKnownCollaborationTypeIds.IndividualWork, localizationProvider );
            }
        }

        /// <summary>
        /// Builds one favourite from well-known ids, appends it to FavoriteActivities and leaves
        /// its order to be set at commit time.
        /// </summary>
        private void CreateAndAddFavoriteActivity( string id, string workTypeId, string collaborationTypeId,
            ILatteLocalizationProvider localizationProvider )
        {
            IFavoriteActivity favorite = CreateFavoriteActivity();
            favorite.Id = id;
            favorite.Title = localizationProvider != null ? localizationProvider.GetFavoriteActivityTitle( id ) : id;
            favorite.WorkTypeId = workTypeId;
            favorite.CollaborationTypeId = collaborationTypeId;
            // All defaults share one base time; list order, not time, fixes their position until
            // PreprocessCommit respaces them.
            favorite.StartTime = new DateTime( 1999, 1, 1, 0, 0, 0 );
            favorite.EndTime = new DateTime( 1999, 1, 1, 0, 0, 0 );
            FavoriteActivities.Add( favorite );
        }
    }
}
