/*
 * Supplies keys for one report view side pane tab: visibility, title, file name, report descriptor
 * list, expansion, icon mode and flags, each GUID-style Id paired with a Name.
 */
using System;

namespace FenteNor.Latte.Model.Constants
{
   public static class ReportViewSidePaneTabDescriptorConstants
   {
      public const string IdIsVisible = "8A81256B-4CD9-47AF-AF81-AFE296F5AE20";
      public const string IdTitle = "1147E5C0-EC38-4FE3-BC57-E8DE6ED50ECB";
      public const string IdFileName = "CAC6B905-EC8C-4043-96D9-96F55D520A06";
      public const string IdReportDescriptorList = "2602A865-B61B-4C6B-A3DC-03E5FE250C53";
      public const string IdIsExpanded = "DED91F16-7AD6-40C5-AE56-369E7AF4510F";
      public const string IdIconMode = "2421A86D-0291-44A9-BC11-C0E6802A0D54";
      public const string IdFlags = "3F0A9993-D5C1-4A0A-91D6-7F3757843353";

      /// <summary>
      /// As in the day view tab keys, the Name value is "Visible" rather than the "IsVisible"
      /// suffix of the Id member.
      /// </summary>
      public const string NameIsVisible = "Visible";
      public const string NameTitle = "Title";
      public const string NameFileName = "FileName";
      public const string NameReportDescriptorList = "ReportDescriptorList";
      public const string NameIsExpanded = "IsExpanded";
      public const string NameIconMode = "IconMode";
      public const string NameFlags = "Flags";
   }
}
