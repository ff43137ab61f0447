namespace FenteNor.Latte.Model
{
    /// <summary>Well-known user preferences section ids</summary>
    /// <seealso cref="WellKnownUserPreferencesEntryIds"/>
    public static class WellKnownUserPreferencesSectionIds
    {
        #region Constants

        /// <summary>General</summary>
        public const string General = "General";

        /// <summary>Directories</summary>
        public const string Directories = "Paths";

        /// <summary>Flags</summary>
        public const string Flags = "Flags";

        /// <summary>DayView</summary>
        public const string DayView = "DayView";

        /// <summary>Options</summary>
        public const string Options = "PropOptions";

        /// <summary>ManageProjects</summary>
        public const string ManageProjects = "ManageProjects";

        /// <summary>ManageFavoriteActivities</summary>
        public const string ManageFavoriteActivities = "ManageFavoriteActivities";

        /// <summary>Custom</summary>
        public const string Custom = "Custom";

        #endregion
    }
}
