namespace FenteNor.Latte.Model.Constants
{
    /// <summary>ActivityDays aggregate</summary>
    /// <remarks>DO NOT modify or change naming without making corresponding changes in the
    /// database schema.</remarks>
    public static class ActivityDaysConstants
    {
        #region Constants

        /// <summary>Id of Day</summary>
        public const string IdDay = "270DDA1A-635A-425D-B7F8-29F6A1F2E053";

        /// <summary>Name of Day</summary>
        public const string NameDay = "Day";

        #endregion
    }
}
