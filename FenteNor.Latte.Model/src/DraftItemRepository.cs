/*
 * Holds a draft copy of each kind of time-tracking item (activities, favourites, work types,
 * projects, persons, hourly rates and their exceptions), plus a version number and a product code,
 * all kept as model properties. Every accessor reads or writes through GetPropertyValue and
 * SetPropertyValue by a constant id, so the property set declared by DraftItemRepositoryType
 * decides what is present. GetItems maps an item kind to the matching typed list. ProductCode is
 * declared as a derived value, and this class rebuilds it from, or writes it back to,
 * ProductCodeNumber.
 */
using System;

using FenteNor.Cafe.Model;
using FenteNor.Latte.Model.Constants;

namespace FenteNor.Latte.Model
{
    /// <summary>
    /// Stores no fields of its own: every value lives in the property table set up by the ModelItem
    /// base from the item type passed in.
    /// </summary>
    public class DraftItemRepository : ModelItem, IDraftItemRepository
    {
        public DraftItemRepository( IModelProperty parentProperty, IModelItemType itemType ) : base( parentProperty, itemType )
        {
        }

        public IListMapModelItem<IActivity> Activities
        {
            get
            {
                // The "as" cast yields null rather than throwing when the property holds nothing
                // or holds a value of another list type, so callers must allow for null here and
                // in the other list getters.
                return GetPropertyValue( DraftItemRepositoryConstants.IdActivities ) as IListMapModelItem<IActivity>;
            }
        }

        public IListMapModelItem<IFavoriteActivity> FavoriteActivities
        {
            get
            {
                return GetPropertyValue( DraftItemRepositoryConstants.IdFavoriteActivities ) as IListMapModelItem<IFavoriteActivity>;
            }
        }

        public IListMapModelItem<IWorkType> WorkTypes
        {
            get
            {
                return GetPropertyValue( DraftItemRepositoryConstants.IdWorkTypes ) as IListMapModelItem<IWorkType>;
            }
        }

        public IListMapModelItem<IProject> Projects
        {
            get
            {
                return GetPropertyValue( DraftItemRepositoryConstants.IdProjects ) as IListMapModelItem<IProject>;
            }
        }

        public IListMapModelItem<IPerson> Persons
        {
            get
            {
                return GetPropertyValue( DraftItemRepositoryConstants.IdPersons ) as IListMapModelItem<IPerson>;
            }
        }

        public IListMapModelItem<IHourlyRate> HourlyRates
        {
            get
            {
                return GetPropertyValue( DraftItemRepositoryConstants.IdHourlyRates ) as IListMapModelItem<IHourlyRate>;
            }
        }

        public IListMapModelItem<IHourlyRateException> HourlyRateExceptions
        {
            get
            {
                return GetPropertyValue( DraftItemRepositoryConstants.IdHourlyRateExceptions ) as IListMapModelItem<IHourlyRateException>;
            }
        }

        /// <summary>
        /// Returns the untyped view of one of the seven lists. For example,
        /// GetItems(LatteItemKind.Project) returns Projects, and a null list comes back as null.
        /// </summary>
        public IListMapModelItem GetItems( LatteItemKind itemKind )
        {
            IListMapModelItem result = null;
            // Each case re-casts the typed list to the non-generic IListMapModelItem, so callers
            // can handle every kind through one interface.
            switch ( itemKind )
            {
                case LatteItemKind.Activity:
                    result = Activities as IListMapModelItem;
                    break;
                case LatteItemKind.FavoriteActivity:
                    result = FavoriteActivities as IListMapModelItem;
                    break;
                case LatteItemKind.WorkType:
                    result = WorkTypes as IListMapModelItem;
                    break;
                case LatteItemKind.Project:
                    result = Projects as IListMapModelItem;
                    break;
                case LatteItemKind.Person:
                    result = Persons as IListMapModelItem;
                    break;
                case LatteItemKind.HourlyRate:
                    result = HourlyRates as IListMapModelItem;
                    break;
                case LatteItemKind.HourlyRateException:
                    result = HourlyRateExceptions as IListMapModelItem;
                    break;
                default:
                    // Any kind without a list here, including any value added to LatteItemKind
                    // later, fails loudly instead of returning null.
                    throw new NotSupportedException( "Item kind '" + itemKind + "' not supported." );
            }
            return result;
        }

        public IModelVersionNumber VersionNumber
        {
            get
            {
                // Read back as a reference with "as", so a missing version number gives null, not
                // an exception.
                return GetPropertyValue( DraftItemRepositoryConstants.IdVersionNumber ) as IModelVersionNumber;
            }
            set
            {
                SetPropertyValue( DraftItemRepositoryConstants.IdVersionNumber, value, false );
            }
        }

        public int ProductCodeNumber
        {
            get
            {
                // An unboxing cast: it throws if the stored value is null or is not a boxed int.
                return (int)GetPropertyValue( DraftItemRepositoryConstants.IdProductCodeNumber );
            }
            set
            {
                SetPropertyValue( DraftItemRepositoryConstants.IdProductCodeNumber, value, false );
            }
        }

        public TipProductCode ProductCode
        {
            get
            {
                // ProductCode is registered as a derived-value property in
                // DraftItemRepositoryType, and GetDerivedPropertyValue below builds it from
                // ProductCodeNumber; the cast fails if the result is null.
                return (TipProductCode)GetPropertyValue( DraftItemRepositoryConstants.IdProductCode );
            }
            set
            {
                SetPropertyValue( DraftItemRepositoryConstants.IdProductCode, value, false );
            }
        }

        /// <summary>
        /// Only ProductCode is derived here, from ProductCodeNumber; any other property id yields
        /// null.
        /// </summary>
        public override object GetDerivedPropertyValue( IModelProperty property )
        {
            object result = null;

            if ( property.Id == DraftItemRepositoryConstants.IdProductCode )
            {
                // Enum.ToObject accepts any int, so a number with no named TipProductCode member
                // still yields an enum value rather than an error.
                result = Enum.ToObject( typeof( TipProductCode ), ProductCodeNumber );
            }

            return result;
        }

        /// <summary>
        /// Writing ProductCode ends up in ProductCodeNumber, the only one of the pair that is
        /// stored; any other property id is ignored.
        /// </summary>
        public override void SetDerivedPropertyValue( IModelProperty property, object value )
        {
            if ( property.Id == DraftItemRepositoryConstants.IdProductCode )
            {
                // Convert.ToInt32 takes the boxed enum or any convertible number; a null value
                // becomes 0.
                ProductCodeNumber = Convert.ToInt32( value );
            }
        }
    }
}
