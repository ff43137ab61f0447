namespace FenteNor.Latte.Model
{
    /// <summary>Well-known theme backgrounds</summary>
    public static class WellKnownThemeBackgrounds
    {
        #region Constants

        /// <summary>Theme background 'Default' value</summary>
        public const string Default = "Default";

        /// <summary>Theme background 'Dark' value</summary>
        public const string Dark = "Dark";

        /// <summary>Theme background 'Light' value</summary>
        public const string Light = "Light";

        #endregion
    }
}
