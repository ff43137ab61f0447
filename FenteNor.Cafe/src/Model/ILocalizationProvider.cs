using System;

namespace FenteNor.Cafe.Model
{
    /// <summary>
    /// interface for language-specific names of quarters and halfyears
    /// </summary>
    public interface ILocalizationProvider
    {
        /// <summary>
        /// Returns the name used by the QuarterNameAndYear and HalfYearNameAndYear date formats.
        /// </summary>
        string GetQuarterName(DateTime date);
        string GetHalfYearName(DateTime date);
    }
}
