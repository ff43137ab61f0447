namespace FenteNor.Latte.Model
{
    /// <summary>Well-known leave type ids</summary>
    public static class WellKnownLeaveTypeIds
    {
        #region Constants

        /// <summary>AnnualLeave</summary>
        public const string AnnualLeave = "0";

        /// <summary>SickLeave</summary>
        public const string SickLeave = "1";

        /// <summary>SpecialLeave</summary>
        public const string SpecialLeave = "2";

        /// <summary>Flexitime</summary>
        public const string Flexitime = "3";

        #endregion
    }
}
