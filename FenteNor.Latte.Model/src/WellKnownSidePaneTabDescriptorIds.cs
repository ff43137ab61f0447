namespace FenteNor.Latte.Model
{
    /// <summary>
    /// Contains Ids of side pane tab descriptors that shall be delivered by a view descriptor,
    /// if <see cref="SidePaneDescriptorType.BaseSidePaneTabsShallBeDelivered"/> is set to <b>true</b>.
    /// </summary>
    public static class WellKnownSidePaneTabDescriptorIds
    {
        #region public constants

        /// <summary>Calendar tab descriptor.</summary>
        public const string Calendar = "{58DC20AB-2E74-4bb8-9653-17F1B610D09C}";
        
        /// <summary>Favorite activities tab descriptor.</summary>
        public const string DefaultFavoriteActivities = "{98AFD8D3-53E0-4572-A222-C42C4FD0B563}";
        
        /// <summary>Recently used activities tab descriptor.</summary>
        public const string RecentlyUsedActivities = "{835C5C0A-0265-47a8-8648-D4308DFF7944}";

        /// <summary>Report descriptors tab descriptor.</summary>
        public const string DefaultReportDescriptors = "{57C9ACE4-7519-4511-848E-647DBA392DC1}"; 

        #endregion
    }
}
