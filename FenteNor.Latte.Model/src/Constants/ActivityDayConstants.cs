namespace FenteNor.Latte.Model.Constants
{
    /// <summary>ActivityDay table.</summary>
    /// <remarks>DO NOT modify or change naming without making corresponding changes in the
    /// database schema.</remarks>
    public static class ActivityDayConstants
    {
        #region Constants

        /// <summary>Id of Date</summary>
        public const string IdDate = "9AE6D729-42B6-4780-BAA8-F6DCAC67B4BF";

        /// <summary>Id of Activities</summary>
        public const string IdActivities = "DBFBFD0F-11F8-43C9-AC30-B7E469FEF2BB";

        /// <summary>Id of ChargeableDuration</summary>
        public const string IdChargeableDuration = "C23ED6F8-07DB-431F-ACF5-1CE6DEF1BCD2";

        /// <summary>Id of ModificationDateUtc</summary>
        public const string IdModificationDateUtc = "7D4E798E-D690-4BE1-BAD7-0C9E2A6F1474";

        /// <summary>Id of VersionNumber</summary>
        public const string IdVersionNumber = "FBE56BBC-ABD5-4F30-8074-44E1996B42B3";

        /// <summary>Name of Date</summary>
        public const string NameDate = "Date";

        /// <summary>Name of Activities</summary>
        public const string NameActivities = "Activities";

        /// <summary>Name of ChargeableDuration</summary>
        public const string NameChargeableDuration = "ChargeableDuration";

        /// <summary>Name of ModificationDateUtc</summary>
        public const string NameModificationDateUtc = "ModificationDateUtc";

        /// <summary>Name of VersionNumber</summary>
        public const string NameVersionNumber = "VersionNumber";

        #endregion
    }
}
