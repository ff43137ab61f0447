/*
 * Supplies keys for one day view side pane tab: visibility, title, file name, favorite list,
 * expansion, icon mode, tray menu options, a maximum count, current project data and flags. Each
 * GUID-style Id constant is paired by suffix with a Name constant. The members largely match
 * ReportViewSidePaneTabDescriptorConstants, whose shared Name values are equal but whose Id values
 * differ, so the Id tells the two tab kinds apart.
 */
using System;

namespace FenteNor.Latte.Model.Constants
{
   public static class DayViewSidePaneTabDescriptorConstants
   {
      public const string IdIsVisible = "25C9A5EA-839B-468F-8CF4-DF197E293A6C";
      public const string IdTitle = "29C992D0-E9E4-4BF3-B3C2-51F222AE4DB6";
      public const string IdFileName = "10BD396C-C123-47A4-B3B5-99B4F6BD3BF6";
      public const string IdFavoriteActivityList = "41A9C376-FC55-47F3-94E4-A0AB2099FAC4";
      public const string IdIsExpanded = "EFB975A8-0941-455F-835A-7300168B25FF";
      public const string IdEnableCurrentProject = "A2E47F3C-A017-41EC-B0A6-BDF2800AD0CF";
      public const string IdIconMode = "7271C798-2B15-4150-A407-3812D4AD8913";
      public const string IdShowInTrayMenu = "833B2DD6-8392-4287-9A2F-DE059672130A";
      public const string IdShowAsTraySubMenu = "EE117015-4C9D-4117-85BB-68846FF5CA88";
      public const string IdAddCurrentProjectToTitle = "00961614-35A0-443B-A91B-281FE2C8253D";
      public const string IdMaxCount = "0E83C2EA-55C8-4BB1-AEB0-285E07C730F0";
      /// <summary>
      /// The current project is keyed three ways, as an id, as the project itself and as display
      /// text, each with its own pair.
      /// </summary>
      public const string IdCurrentProjectId = "EDD5CF2C-DE1E-461E-A106-8304736089A7";
      public const string IdCurrentProject = "7BDB1806-8174-4881-9409-4760BF851E05";
      public const string IdCurrentProjectDisplayText = "B6D7D9D8-93A9-462F-BC2B-7A5E250AD3CA";
      public const string IdFlags = "E39D94F7-5256-4F1F-B7D5-0D385EFCFF45";

      /// <summary>
      /// The Name value here is "Visible", not the "IsVisible" suffix, so any lookup that builds
      /// the name by stripping the "Id" prefix from the Id member name would not find it.
      /// </summary>
      public const string NameIsVisible = "Visible";
      public const string NameTitle = "Title";
      public const string NameFileName = "FileName";
      public const string NameFavoriteActivityList = "FavoriteActivityList";
      public const string NameIsExpanded = "IsExpanded";
      public const string NameEnableCurrentProject = "EnableCurrentProject";
      public const string NameIconMode = "IconMode";
      public const string NameShowInTrayMenu = "ShowInTrayMenu";
      public const string NameShowAsTraySubMenu = "ShowAsTraySubMenu";
      public const string NameAddCurrentProjectToTitle = "AddCurrentProjectToTitle";
      public const string NameMaxCount = "MaxCount";
      public const string NameCurrentProjectId = "CurrentProjectId";
      public const string NameCurrentProject = "CurrentProject";
      public const string NameCurrentProjectDisplayText = "CurrentProjectDisplayText";
      public const string NameFlags = "Flags";
   }
}
