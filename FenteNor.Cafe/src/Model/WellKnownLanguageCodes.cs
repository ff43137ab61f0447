namespace FenteNor.Cafe.Model {
    /// <summary>
    /// contains a list of well known language codes
    /// </summary>
    public static class WellKnownLanguageCodes {
        /// <summary>
        /// default language is essentially language-independent and is used when not finding a specific language code for a localizable property value
        /// note that languages codes are case-insensitive (some code review tools and CA1308 do not know this)
        /// </summary>
        public const string Default = "";
        /// <summary>
        /// Use the codes as written in upper case; comparison is meant to be case-insensitive.
        /// </summary>
        public const string English = "EN";
        public const string German = "DE";
        public const string French = "FR";
    }
}
