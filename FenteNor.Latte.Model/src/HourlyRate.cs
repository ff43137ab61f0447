/*
 * Represents an hourly rate as a category with a decimal rate, a currency symbol and an owned list
 * of rate exceptions. RateDisplayText formats the rate with the currency format from the model's
 * user preferences, falling back to a default when there are none. ParentCategoryId, inherited
 * from Category, throws on both read and write.
 */
using System;

using FenteNor.Cafe.DataTypes;
using FenteNor.Cafe.Model;
using FenteNor.Cafe.Model.Validation;
using FenteNor.Latte.Model.Constants;

namespace FenteNor.Latte.Model
{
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
                // Unboxing cast to decimal: throws if the stored value is null or of another type.
                return (decimal)GetPropertyValue( HourlyRateConstants.IdRate );
            }

            set
            {
                SetPropertyValue( HourlyRateConstants.IdRate, value, false );
            }
        }


        public string RateDisplayText
        {
            get
            {
                // The model is reached through the item type, so this getter needs an item type
                // that implements the internal interface and belongs to an ILatteModel.
                IModelItemTypeInternal itemTypeInternal = this.ItemType as IModelItemTypeInternal;
                ILatteModel latteModel = itemTypeInternal.Model as ILatteModel;
                IUserPreferences userPreferences = latteModel.UserPreferences;
                // Used when the model has no user preferences, so a display text can still be
                // built.
                CurrencyFormat currencyFormat = CurrencyFormat.OptionCurrencySymbolAfterOfValue; // Use the default
                if( userPreferences != null )
                {
                    currencyFormat = userPreferences.CurrencyFormat;
                }
                // The text is computed on each read and not stored, so a change to Rate,
                // CurrencySymbol or the preferred format shows up at once.
                return CurrencyUtil.ToDisplayText( Rate, currencyFormat, CurrencySymbol );
            }
        }

        public string CurrencySymbol
        {
            get
            {
                return (string)GetPropertyValue( HourlyRateConstants.IdCurrencySymbol );
            }

            set
            {
                SetPropertyValue( HourlyRateConstants.IdCurrencySymbol, value, false );
            }
        }

        public IListMapModelItem<IHourlyRateException> HourlyRateExceptions
        {
            get
            {
                return GetPropertyValue( HourlyRateConstants.IdHourlyRateExceptions ) as IListMapModelItem<IHourlyRateException>;
            }
        }

        public IHourlyRateException CreateHourlyRateException()
        {
            // Creates an exception item of the list's item type; the caller must still add it to
            // HourlyRateExceptions.
            return CreateItem( HourlyRateConstants.IdHourlyRateExceptions ) as IHourlyRateException;
        }

        public override LatteItemKind ItemKind
        {
            get
            {
                // Matches the HourlyRate case in DraftItemRepository.GetItems.
                return LatteItemKind.HourlyRate;
            }
        }

        public override string ParentCategoryId
        {
            get
            {
                // Both accessors throw, so any code that walks category parents must not read or
                // set this on an hourly rate.
                throw new NotSupportedException( "Property IHourlyRate.ParentCategoryId not supported for backwards compatibility, reserved for future use" );
            }
            set
            {
                throw new NotSupportedException( "Property IHourlyRate.ParentCategoryId not supported for backwards compatibility, reserved for future use" );
            }
        }
    }
}
