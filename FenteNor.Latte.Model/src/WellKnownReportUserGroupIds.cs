namespace FenteNor.Latte.Model
{
    /// <summary> Defines well know user group that are included in report management.</summary>
    public static class WellKnownReportUserGroupIds
    {
        #region Constants

        /// <summary> Represents the <see cref="UserGroup"/> with the name "All Users" that is included in all reports regardless of any existing report related user group lists. </summary>
        /// <remarks>Hard-coded, do not modify!</remarks>
        public const string AllUsersGroup = "{52D738B2-43BF-4236-996B-8C01A8CA2288}";

        #endregion
    }
}
