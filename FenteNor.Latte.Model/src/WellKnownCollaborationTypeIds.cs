namespace FenteNor.Latte.Model
{
    /// <summary>Well-known collaboration type ids</summary>
    public static class WellKnownCollaborationTypeIds
    {
        #region Constants

        /// <summary>ImpromptuMeeting</summary>
        public const string ImpromptuMeeting = "10";

        /// <summary>ImpromptuMeetingExternal</summary>
        public const string ImpromptuMeetingExternal = "3";

        /// <summary>ImpromptuMeetingSelf</summary>
        public const string ImpromptuMeetingSelf = "4";

        /// <summary>IndividualWork</summary>
        public const string IndividualWork = "0";

        /// <summary>InstantMessaging</summary>
        public const string InstantMessaging = "8";

        /// <summary>InstantMessagingIncoming</summary>
        public const string InstantMessagingIncoming = "9";

        /// <summary>PhoneCallElse</summary>
        public const string PhoneCallElse = "7";

        /// <summary>PhoneCallIncoming</summary>
        public const string PhoneCallIncoming = "5";

        /// <summary>PhoneCallOutgoing</summary>
        public const string PhoneCallOutgoing = "6";

        /// <summary>ScheduledMeeting</summary>
        public const string ScheduledMeeting = "2";

        /// <summary>Teamwork</summary>
        public const string Teamwork = "1";

        #endregion
    }
}
