using System;

using FenteNor.Cafe.DataTypes;
using FenteNor.Cafe.Model;
using FenteNor.Cafe.Model.Validation;

namespace FenteNor.Latte.Model
{
    /// <summary>
    /// Rate category holding a decimal rate, a currency symbol and its own exceptions; parent
    /// categories are not supported.
    /// </summary>
    public class HourlyRate : Category, IHourlyRate
    {
        public HourlyRate( IModelProperty parentProperty, IModelItemType itemType )
            : base( parentProperty, itemType )
        {
        }

        public decimal Rate
        {
            get
            {
                return (decimal)GetPropertyValue( "95705D5F-BD49-4CB2-B2A6-A805E7ED02CB" );
            }

            set
            {
                SetPropertyValue( "95705D5F-BD49-4CB2-B2A6-A805E7ED02CB", value, false );
            }
        }


        /// <summary>
        /// Formats with the user's currency format, or the dollar-suffix default when no
        /// preferences exist.
        /// </summary>
        public string RateDisplayText
        {
            get
            {
                IModelItemTypeInternal itemTypeInternal = this.ItemType as IModelItemTypeInternal;
                ILatteModel latteModel = itemTypeInternal.Model as ILatteModel;
                IUserPreferences userPreferences = latteModel.UserPreferences;
                CurrencyFormat currencyFormat = CurrencyFormat.OptionCurrencySymbolAfterOfValue; // Use the default
                if( userPreferences != null )
                {
                    currencyFormat = userPreferences.CurrencyFormat;
                }
                // The symbol is passed through as stored, so it may be null when none has been
                // set.
                return CurrencyUtil.ToDisplayText( Rate, currencyFormat, CurrencySymbol );
            }
        }

        public string CurrencySymbol
        {
            get
            {
                return (string)GetPropertyValue( "07B70DD2-67C1-42F6-98D7-BC0A426076BD" );
            }

            set
            {
                SetPropertyValue( "07B70DD2-67C1-42F6-98D7-BC0A426076BD", value, false );
            }
        }

        public IListMapModelItem<IHourlyRateException> HourlyRateExceptions
        {
            get
            {
                return GetPropertyValue( "4771ED1F-E53A-4ED6-9BB8-3C67E7AC8044" ) as IListMapModelItem<IHourlyRateException>;
            }
        }

        public IHourlyRateException CreateHourlyRateException()
        {
            return CreateItem( "4771ED1F-E53A-4ED6-9BB8-3C67E7AC8044" ) as IHourlyRateException;
        }

        public override LatteItemKind ItemKind
        {
            get
            {
                return LatteItemKind.HourlyRate;
            }
        }

        /// <summary>
        /// Both getter and setter always throw, so generic category code must not touch
        /// ParentCategoryId on rates.
        /// </summary>
        public override string ParentCategoryId
        {
            get
            {
                throw new NotSupportedException( "Property IHourlyRate.ParentCategoryId not supported for backwards compatibility, reserved for future use" );
            }
            set
            {
                throw new NotSupportedException( "Property IHourlyRate.ParentCategoryId not supported for backwards compatibility, reserved for future use" );
            }
        }
    }
}
