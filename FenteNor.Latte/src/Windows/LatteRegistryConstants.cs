namespace FenteNor.Latte.Windows
{
    /// <summary>
    /// Latte constants specific to Windows
    /// </summary>
    public static class LatteRegistryConstants
    {
        ///<summary>FenteNor</summary>
        public const string KeyNameFenteNor = "FenteNor";

        ///<summary>TipDesk</summary>
        public const string KeyNameTipDesk = "TipDesk";

        ///<summary>TipDeskSync</summary>
        public const string KeyNameTipDeskSync = "TipDeskSync";

        ///<summary>SOFTWARE\FenteNor</summary>
        public const string KeyFullNameFenteNor = @"SOFTWARE\FenteNor";

        ///<summary>SOFTWARE\FenteNor\TipDesk</summary>
        public const string KeyFullNameTipDesk = @"SOFTWARE\FenteNor\TipDesk";

        ///<summary>SOFTWARE\FenteNor\TipDeskSync</summary>
        public const string KeyFullNameTipDeskSync = @"SOFTWARE\FenteNor\TipDeskSync";

        ///<summary>InstallPath</summary>
        public const string ValueNameInstallPath = "InstallPath";

        ///<summary>PreferencesFile</summary>
        public const string ValueNamePreferencesFileName = "PreferencesFile";
    }
}
