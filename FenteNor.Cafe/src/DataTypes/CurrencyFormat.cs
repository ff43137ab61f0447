/*
 * Flag options for where a currency symbol goes relative to a value; the Option members bundle the
 * basic bits.
 */
using System;

namespace FenteNor.Cafe.DataTypes
{
    [Flags]
    public enum CurrencyFormat
    {
        Unspecified = 0,
        ShowCurrencySymbol = 0x0001,
        ShowCurrencySymbolInFrontOfValue = 0x0002,
        InsertSpace = 4,
        OptionCurrencySymbolInFrontOfValue = ShowCurrencySymbol | ShowCurrencySymbolInFrontOfValue,
        /// <summary>
        /// Value 5: the symbol bit plus the space bit, without the front-of-value bit.
        /// </summary>
        OptionCurrencySymbolAfterOfValue = ShowCurrencySymbol | InsertSpace, // e.g. "123456,78 $"
    }
}
