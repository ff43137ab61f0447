namespace FenteNor.Latte.Model
{
    /// <summary>
    /// Contains titles of report descriptor records.
    /// </summary>
    public static class WellKnownReportDescriptorTitles
    {
        /// <summary>Separates entry announcements.</summary>
        public const string Separator = "{13DD8E0C-016C-4d60-80B2-67CBA1E322C4}";
    } 
}
