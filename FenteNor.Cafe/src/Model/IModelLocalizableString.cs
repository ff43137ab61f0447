using System.Collections.Generic;
namespace FenteNor.Cafe.Model
{
    /// <summary>
    /// a localized property value, containing localized strings in several languages
    /// </summary>
    public interface IModelLocalizableString : IModelObject
    {
        /// <summary>
        /// Returns localized string.
        /// If not found, the string for the default language is chosen.
        /// If also the default language is not available, an exception is raised.
        /// </summary>
        string GetString(string languageCode, bool useDefaulting = true);
        /// <summary>
        /// Stores localized string.
        /// </summary>
        void SetString(string languageCode, string localizedString);
        /// <summary>
        /// Returns the effective language code if a localized string is defined otherwise it returns the first available language or the default language code.
        /// </summary>
        string GetEffectiveLanguageCode(string languageCode);
        /// <summary>
        /// Count of all localized strings.
        /// </summary>
        int Count { get; }
        /// <summary>
        /// Returns the internal format used to store the data.
        /// Assure that dictionary is not modified!
        /// </summary>
        IDictionary<string, string> Dictionary { get; }
    }
}
