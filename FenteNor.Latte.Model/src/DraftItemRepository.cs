using System;

using FenteNor.Cafe.Model;

namespace FenteNor.Latte.Model
{
    /// <summary>
    /// Draft store holding one keyed list per item kind, plus a version stamp and product code for
    /// the saved data.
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
                // Each key must match the id registered for the same property in
                // DraftItemRepositoryType; a mismatch makes the "as" cast yield null rather than
                // throw.
                return GetPropertyValue( "C8DE89D7-2546-4F9D-8FE7-F1331F9E80FE" ) as IListMapModelItem<IActivity>;
            }
        }

        public IListMapModelItem<IFavoriteActivity> FavoriteActivities
        {
            get
            {
                return GetPropertyValue( "8CDCDB4E-8FD5-4A5E-9579-86DED3F93A5D" ) as IListMapModelItem<IFavoriteActivity>;
            }
        }

        public IListMapModelItem<IWorkType> WorkTypes
        {
            get
            {
                return GetPropertyValue( "2B45F8FB-C708-4C9C-9F5F-F114D25FD5CA" ) as IListMapModelItem<IWorkType>;
            }
        }

        public IListMapModelItem<IProject> Projects
        {
            get
            {
                return GetPropertyValue( "ECFEA5DB-CB29-4822-BFC6-01AF5550CC9A" ) as IListMapModelItem<IProject>;
            }
        }

        public IListMapModelItem<IPerson> Persons
        {
            get
            {
                return GetPropertyValue( "995FE45D-672F-4F8C-983E-4CD4FAEB85BB" ) as IListMapModelItem<IPerson>;
            }
        }

        public IListMapModelItem<IHourlyRate> HourlyRates
        {
            get
            {
                return GetPropertyValue( "ADF89D4F-1584-4B6D-9637-ED56F661ED76" ) as IListMapModelItem<IHourlyRate>;
            }
        }

        public IListMapModelItem<IHourlyRateException> HourlyRateExceptions
        {
            get
            {
                return GetPropertyValue( "6898466E-1B1A-4F8E-B7AC-D5050E6CD481" ) as IListMapModelItem<IHourlyRateException>;
            }
        }

        /// <summary>
        /// Maps an item kind to its list. Any kind not listed here throws NotSupportedException, so
        /// a new kind needs a case added here as well as a list property.
        /// </summary>
        public IListMapModelItem GetItems( LatteItemKind itemKind )
        {
            IListMapModelItem result = null;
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
                    throw new NotSupportedException( "Item kind '" + itemKind + "' not supported." );
            }
            return result;
        }

        /// <summary>
        /// The property id must stay equal to the one passed to AddVersionNumberPropertyType in
        /// DraftItemRepositoryType.
        /// </summary>
        public IModelVersionNumber VersionNumber
        {
            get
            {
                return GetPropertyValue( "21623483-2FB3-42EE-9543-EA1BA343DA8B" ) as IModelVersionNumber;
            }
            set
            {
                SetPropertyValue( "21623483-2FB3-42EE-9543-EA1BA343DA8B", value, false );
            }
        }

        public int ProductCodeNumber
        {
            get
            {
                // A direct cast, so this throws if the stored value is null or not an Int32.
                return (int)GetPropertyValue( "20A5C120-1E53-4D28-BA8B-690CF13F15A0" );
            }
            set
            {
                SetPropertyValue( "20A5C120-1E53-4D28-BA8B-690CF13F15A0", value, false );
            }
        }

        /// <summary>
        /// Registered as a derived value, so reads and writes go through GetDerivedPropertyValue
        /// and SetDerivedPropertyValue rather than a stored value.
        /// </summary>
        public TipProductCode ProductCode
        {
            get
            {
                return (TipProductCode)GetPropertyValue( "0FF84D36-5F82-40FB-9A0A-705AC4CF8F58" );
            }
            set
            {
                SetPropertyValue( "0FF84D36-5F82-40FB-9A0A-705AC4CF8F58", value, false );
            }
        }

        /// <summary>
        /// Only ProductCode is derived here, from ProductCodeNumber; any other property id yields
        /// null.
        /// </summary>
        public override object GetDerivedPropertyValue( IModelProperty property )
        {
            object result = null;

            if ( property.Id == "0FF84D36-5F82-40FB-9A0A-705AC4CF8F58" )
            {
                result = Enum.ToObject( typeof( TipProductCode ), ProductCodeNumber );
            }

            return result;
        }

        public override void SetDerivedPropertyValue( IModelProperty property, object value )
        {
            if ( property.Id == "0FF84D36-5F82-40FB-9A0A-705AC4CF8F58" )
            {
                ProductCodeNumber = Convert.ToInt32( value );
            }
        }
    }
}
