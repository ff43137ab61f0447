using System;
using System.Globalization;

namespace FenteNor.Cafe.DataTypes
{
    /// <summary>
    /// Formats amounts of money as display texts, chosen by CurrencyFormat flags.
    /// </summary>
    public static class CurrencyUtil
    {
        /// <summary>
        /// The amount is shown with two decimals in the current culture; the currency symbol is
        /// added only with ShowCurrencySymbol, in front of the value or after it, with a space
        /// between them when InsertSpace is set.
        /// </summary>
        public static string ToDisplayText(this decimal value, CurrencyFormat currencyFormat, string currencySymbol)
        {
            string displayText = value.ToString("N2", CultureInfo.CurrentCulture);
            if (currencyFormat.HasFlag(CurrencyFormat.ShowCurrencySymbol) && !string.IsNullOrEmpty(currencySymbol))
            {
                string space = currencyFormat.HasFlag(CurrencyFormat.InsertSpace) ? " " : "";
                if (currencyFormat.HasFlag(CurrencyFormat.ShowCurrencySymbolInFrontOfValue))
                {
                    displayText = currencySymbol + space + displayText;
                }
                else
                {
                    displayText = displayText + space + currencySymbol;
                }
            }
            return displayText;
        }
    }
}
