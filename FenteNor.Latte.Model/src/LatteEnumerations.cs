using System;

namespace FenteNor.Latte.Model
{
    /// <summary> Defines types of icon sources.</summary>
    public enum IconSourceType
    {
        /// <summary>Unspecified icon source type</summary>
        Unspecified = 0,

        /// <summary>No icon</summary>
        None = 1,

        /// <summary>Icon is stored in a resource file</summary>
        Resource = 2,

        /// <summary>Icon is stored in a file on disk</summary>
        File = 3
    }

    /// <summary> Defines states of latte flags.</summary>
    public enum LatteFlagState
    {
        /// <summary>Unspecified state.</summary>
        Unspecified = 0,

        /// <summary>Flag state is unset.</summary>
        False = 1,

        /// <summary>Flag state is set.</summary>
        True = 2
    }

    /// <summary> Defines kinds of latte items.</summary>
    [Flags]
    public enum LatteItemKind
    {
        /// <summary> The unspecified item kind</summary>
        Unspecified = 0,

        /// <summary> Activities.</summary>
        Activity = 1,

        /// <summary> Favorite activities.</summary>
        FavoriteActivity = 2,

        /// <summary> Work types.</summary>
        WorkType = 4,

        /// <summary> Projects.</summary>
        Project = 8,

        /// <summary> Persons.</summary>
        Person = 16,

        /// <summary> Collaboration types.</summary>
        CollaborationType = 32,

        /// <summary> Hourly data.</summary>
        HourlyRate = 64,

        /// <summary> Hourly rate exceptions.</summary>
        HourlyRateException = 128,

        /// <summary> Leave types.</summary>
        LeaveType = 256,

        /// <summary>Activity days</summary>
        ActivityDay = 512,

        /// <summary> Favorite activity groups.</summary>
        FavoriteActivityGroup = 1024,

        /// <summary> All items.</summary>
        All = 2047,
    }

    /// <summary> Defines side pane icon modes.</summary>
    public enum SidePaneTabDescriptorIconMode
    {
        /// <summary> Unspecified side pane tab descriptor icon mode</summary>
        Unspecified = 0,

        /// <summary> No icons.</summary>
        NoIcons = 1,

        /// <summary> Small icons.</summary>
        SmallIcons = 2,

        /// <summary> Large icons.</summary>
        LargeIcons = 3
    }

    /// <summary> Defines activity time adjustment modes.</summary>
    public enum TimeAdjustmentMode
    {
        /// <summary>Unspecified mode</summary>
        Unspecified = 0,

        /// <summary>Adjust the previous activity.</summary>
        AdjustPreviousActivity = 1,

        /// <summary>Adjust the next activity.</summary>
        AdjustNextActivity = 2,

        /// <summary>Do not apply time corrections automatically.</summary>
        Off = 3
    }

    /// <summary> Defines holiday and leave day duration units.</summary>
    public enum TipDayDurationUnit : int
    {
        /// <summary>Unspecified</summary>
        Unspecified = 0,

        /// <summary>A duration specified in minutes</summary>
        Minutes = 1,

        /// <summary>A duration specified as a percentage</summary>
        Percent = 2
    }

    /// <summary> Defines days of the week.</summary>
    public enum TipDayOfWeek : int
    {
        /// <summary>Unspecified</summary>
        Unspecified = -1,

        /// <summary>Monday</summary>
        Monday = 0,

        /// <summary>Tuesday</summary>
        Tuesday = 1,

        /// <summary>Wednesday</summary>
        Wednesday = 2,

        /// <summary>Thursday</summary>
        Thursday = 3,

        /// <summary>Friday</summary>
        Friday = 4,

        /// <summary>Saturday</summary>
        Saturday = 5,

        /// <summary>Sunday</summary>
        Sunday = 6
    }

    /// <summary> Specifies various FenteNor product codes.</summary>
    public enum TipProductCode
    {
        /// <summary>The unspecified product code</summary>
        Unspecified = 0,

        /// <summary>The product code for FenteNor for Windows</summary>
        FenteNorForWindows = 1,

        /// <summary>The product code for FenteNor for Windows &amp; Pocket PC</summary>
        FenteNorForWindowsAndPocketPC = 2,

        /// <summary>The product code for FenteNor for USB drives</summary>
        FenteNorForUSBDrives = 3,

        /// <summary>The product code for FenteNor for Pocket PC</summary>
        FenteNorForPocketPC = 4,

        /// <summary>The product code for FenteNor for Windows FE</summary>
        FenteNorForWindowsFE = 5,

        /// <summary>The product code for FenteNor for Windows Phone</summary>
        FenteNorForWindowsPhone = 6,

        /// <summary>The product code for FenteNor Sync for Windows</summary>
        FenteNorSyncForWindows = 7,

        /// <summary>A custom product code</summary>
        Custom = 8
    };

    /// <summary> Defines various work type image source types.</summary>
    public enum WorkTypeImageSourceType
    {
        /// <summary>Unspecified image source</summary>
        Unspecified = -1,

        /// <summary>Image is stored in a image file/resource</summary>
        Resource = 0,

        /// <summary>Image is stored in a image file on a disk</summary>
        File = 1
    }
}
