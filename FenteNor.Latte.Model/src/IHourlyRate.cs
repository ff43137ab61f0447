/*
 * A category that carries a decimal rate, a currency symbol and a formatted display text. It also
 * holds its own list of exceptions, made by CreateHourlyRateException. Projects point to a rate
 * through IProject.HourlyRateId.
 */
using FenteNor.Cafe.Model;

namespace FenteNor.Latte.Model
{
	// -----------------------------------------------------------------------------------------------
	// IHourlyRate interface
	// -----------------------------------------------------------------------------------------------

	public interface IHourlyRate : ICategory
	{
		// ---------------------------------------------------------------------------------------
		// Properties

		decimal Rate { get; set; }
		string RateDisplayText { get; }

		string CurrencySymbol { get; set; }

		// ---------------------------------------------------------------------------------------
		// Properties

		IListMapModelItem<IHourlyRateException> HourlyRateExceptions { get; }
		IHourlyRateException CreateHourlyRateException();
	}
}
