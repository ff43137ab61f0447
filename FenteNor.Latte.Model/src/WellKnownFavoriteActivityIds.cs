namespace FenteNor.Latte.Model
{
    /// <summary>Well-known favorite activity ids</summary>
    public static class WellKnownFavoriteActivityIds
    {
        #region Constants

        /// <summary>Design</summary>
        public const string Design = "953A371B-FE52-4DDF-8E45-D28D0F283655";

        /// <summary>Development</summary>
        public const string Development = "3C45740C-9611-47D4-B76F-DF259982DCB7";

        /// <summary>Documentation</summary>
        public const string Documentation = "2A73623D-36F9-4BEF-9930-92B04095C0CF";

        /// <summary>Test</summary>
        public const string Test = "4144A2ED-FEAB-4F9C-B340-3A3CFFB36A9E";

        /// <summary>Debugging</summary>
        public const string Debugging = "DF0D42AE-BD09-4E38-9B7D-9BC77DC408F5";

        /// <summary>LunchBreak</summary>
        public const string LunchBreak = "B731B24C-8C61-4CA2-9BEB-FCF223106A97";

        /// <summary>E-Mail</summary>
        public const string Email = "A4C71E9C-9E9C-44D0-8AD2-27C6D34931B7";

        /// <summary>DesignMeeting</summary>
        public const string DesignMeeting = "455C913A-9AF4-4DA2-AD55-02F99CA6C705";

        /// <summary>ProjectMeeting</summary>
        public const string ProjectMeeting = "F7EE2C9C-1849-40BD-8AAC-7AFED0AA1C89";

        /// <summary>DepartmentMeeting</summary>
        public const string DepartmentMeeting = "4A8809E7-F4B2-4D26-A8DD-D6754AD46528";

        /// <summary>Break</summary>
        public const string Break = "5F105C91-2692-43C1-9566-F3D99E55AB6D";

        #endregion
    }
}
