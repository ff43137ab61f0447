namespace FenteNor.Latte.Model.Constants
{
    /// <summary>Activity table</summary>
    /// <remarks>DO NOT modify or change naming without making corresponding changes in the
    /// database schema.</remarks>
    public static class ActivityConstants
    {
        #region Constants

        /// <summary>Id of ModificationDateUtc</summary>
        public const string IdModificationDateUtc = "97DE9799-730A-4EB5-84F7-6DE8E5BE0DD2";

        /// <summary>Id of Title</summary>
        public const string IdTitle = "E5B37CAB-A4C3-4528-BD3E-24C11183D050";

        /// <summary>Id of Comment</summary>
        public const string IdComment = "5ABD35F2-B132-44E3-9D7B-8C1F093EEF0D";

        /// <summary>Id of StartTime</summary>
        public const string IdStartTime = "93CEC9C6-9572-44FB-95AA-10E6545AA07F";

        /// <summary>Id of StartTimeDisplayText</summary>
        public const string IdStartTimeDisplayText = "EDD7F9AD-F886-4F3A-8002-2989A6899EAA";

        /// <summary>Id of EndTime</summary>
        public const string IdEndTime = "D4CFEF42-4F66-4EE1-AF7E-64E9CA9CB429";

        /// <summary>Id of EndTimeDisplayText</summary>
        public const string IdEndTimeDisplayText = "B0050C2A-44F3-4526-BF3D-5AC4BD441E9B";

        /// <summary>Id of TimeDisplayText</summary>
        public const string IdTimeDisplayText = "41EE4133-3DD2-43AF-827C-A4FCE7BE80F6";

        /// <summary>Id of Duration</summary>
        public const string IdDuration = "A151706F-A47F-4E6F-B2CF-97B18C7D96C5";

        /// <summary>Id of DurationDisplayText</summary>
        public const string IdDurationDisplayText = "66F005A8-2C11-49A1-AC65-70F833D9AE9A";

        /// <summary>Id of ProjectId</summary>
        public const string IdProjectId = "99D4112A-AA0A-433C-B768-00FECA0DD6D0";

        /// <summary>Id of Project</summary>
        public const string IdProject = "CAFF46B2-0DEE-4750-85A0-856AC1490497";

        /// <summary>Id of ProjectDisplayText</summary>
        public const string IdProjectDisplayText = "E2EA47C5-EB1D-49D4-B5B9-C3FA78408158";

        /// <summary>Id of WorkTypeId</summary>
        public const string IdWorkTypeId = "D70A5ACC-F9F1-4D0C-9A92-EC1B80913124";

        /// <summary>Id of WorkType</summary>
        public const string IdWorkType = "AD416A54-7592-4A7E-A9B5-F0358B1429BE";

        /// <summary>Id of WorkTypeDisplayText</summary>
        public const string IdWorkTypeDisplayText = "186BC501-71E1-4262-9C58-8E06516C1532";

        /// <summary>Id of CollaborationTypeId</summary>
        public const string IdCollaborationTypeId = "E8A03086-04B5-40F1-A619-A9D937588637";

        /// <summary>Id of CollaborationType</summary>
        public const string IdCollaborationType = "991EE354-B42D-4DC3-99BE-8C9139F85AE6";

        /// <summary>Id of CollaborationTypeDisplayText</summary>
        public const string IdCollaborationTypeDisplayText = "F051BCA3-4A9E-4CAA-A7A3-45896A1C96AF";

        /// <summary>Id of PersonIds</summary>
        public const string IdPersonIds = "22C3989B-5D68-441B-86D4-AC6B84F29785";

        /// <summary>Id of PersonsDisplayText</summary>
        public const string IdPersonsDisplayText = "AF348313-9C87-42FC-8639-5876C7F2CE3B";

        /// <summary>Id of Flags</summary>
        public const string IdFlags = "283DABAD-257B-4AE3-9104-D2E1B8ABC29D";

        /// <summary>Id of Flag1</summary>
        public const string IdFlag1 = "B051D801-7B9B-4736-A4F3-2C739CA17B3A";

        /// <summary>Id of Flag2</summary>
        public const string IdFlag2 = "272EF16D-0705-4439-82EC-4505BB637B9B";

        /// <summary>Id of HasNewDay</summary>
        public const string IdHasNewDay = "8F7E4D95-3E81-43D8-9918-EE48D61D947E";

        /// <summary>Id of Index</summary>
        public const string IdIndex = "68928A8B-8158-493C-9D05-328C7DAFDC36";

        /// <summary>Id of DurationSeconds</summary>
        public const string IdDurationSeconds = "1283EB16-F0FD-4461-B5DF-148F2EE39446";

        /// <summary>Id of FixedCostCents</summary>
        public const string IdFixedCostCents = "CAC63227-2E12-46B1-9C2A-435B638B4FAD";

        /// <summary>Id of FixedCostCurrencySymbol</summary>
        public const string IdFixedCostCurrencySymbol = "8EEA360D-B11C-40CF-B697-B8567BDAB735";

        /// <summary>Id of FixedCostQuantityHundredth</summary>
        public const string IdFixedCostQuantityHundredth = "3AC4C950-80FA-4A4F-AF75-42EB7376A28D";

        /// <summary>Id of FixedCostQuantityUnit</summary>
        public const string IdFixedCostQuantityUnit = "7A93407B-DF89-4F13-A701-EE8C468E5DAC";

        /// <summary>Id of EntryType</summary>
        public const string IdEntryType = "83EED738-6160-4D92-A457-6CFEAC523EF9";

        /// <summary>Name of ModificationDateUtc</summary>
        public const string NameModificationDateUtc = "CreationDate";

        /// <summary>Name of Title</summary>
        public const string NameTitle = "Title";

        /// <summary>Name of comment</summary>
        public const string NameComment = "Comment";

        /// <summary>Name of starttime</summary>
        public const string NameStartTime = "StartTime";

        /// <summary>Name of StartTimeDisplayText</summary>
        public const string NameStartTimeDisplayText = "StartTimeDisplayText";

        /// <summary>Name of endtime</summary>
        public const string NameEndTime = "EndTime";

        /// <summary>Name of EndTimeDisplayText</summary>
        public const string NameEndTimeDisplayText = "EndTimeDisplayText";

        /// <summary>Name of TimeDisplayText</summary>
        public const string NameTimeDisplayText = "TimeDisplayText";

        /// <summary>Name of Duration</summary>
        public const string NameDuration = "Duration";

        /// <summary>Name of DurationDisplayText</summary>
        public const string NameDurationDisplayText = "DurationDisplayText";

        /// <summary>Name of ProjectId</summary>
        public const string NameProjectId = "ProjectId";

        /// <summary>Name of Project</summary>
        public const string NameProject = "Project";

        /// <summary>Name of ProjectDisplayText</summary>
        public const string NameProjectDisplayText = "ProjectDisplayText";

        /// <summary>Name of WorkTypeId</summary>
        public const string NameWorkTypeId = "WorkTypeId";

        /// <summary>Name of WorkType</summary>
        public const string NameWorkType = "WorkType";

        /// <summary>Name of WorkTypeDisplayText</summary>
        public const string NameWorkTypeDisplayText = "WorkTypeDisplayText";

        /// <summary>Name of CollaborationTypeId</summary>
        public const string NameCollaborationTypeId = "CollaborationTypeId";

        /// <summary>Name of CollaborationType</summary>
        public const string NameCollaborationType = "CollaborationType";

        /// <summary>Name of CollaborationTypeDisplayText</summary>
        public const string NameCollaborationTypeDisplayText = "CollaborationTypeDisplayText";

        /// <summary>Name of PersonIds</summary>
        public const string NamePersonIds = "PersonIds";

        /// <summary>Name of PersonsDisplayText</summary>
        public const string NamePersonsDisplayText = "PersonsDisplayText";

        /// <summary>Name of Flags</summary>
        public const string NameFlags = "Flags";

        /// <summary>Name of Flag1</summary>
        public const string NameFlag1 = "Flag1";

        /// <summary>Name of Flag2</summary>
        public const string NameFlag2 = "Flag2";

        /// <summary>Name of HasNewDay</summary>
        public const string NameHasNewDay = "HasNewDay";

        /// <summary>Name of Index</summary>
        public const string NameIndex = "Index";

        /// <summary>Name of DurationSeconds</summary>
        public const string NameDurationSeconds = "DurationSeconds";

        /// <summary>Name of FixedCostCents</summary>
        public const string NameFixedCostCents = "FixedCostCents";

        /// <summary>Name of FixedCostCurrencySymbol</summary>
        public const string NameFixedCostCurrencySymbol = "FixedCostCurrencySymbol";

        /// <summary>Name of FixedCostQuantityHundredth</summary>
        public const string NameFixedCostQuantityHundredth = "FixedCostQuantityHundredths";

        /// <summary>Name of FixedCostQuantityUnit</summary>
        public const string NameFixedCostQuantityUnit = "FixedCostQuantityUnit";

        /// <summary>Name of EntryType</summary>
        public const string NameEntryType = "EntryType";

        /// <summary>Error text: EndTime less than StartTime</summary>
        public const string ErrorEndTimeLessThanStartTime = "ErrorEndTimeLessThanStartTime";

        /// <summary>Error text: Unknown user</summary>
        public const string ErrorUnknownPerson = "ErrorUnknownPerson";

        #endregion
    }
}
