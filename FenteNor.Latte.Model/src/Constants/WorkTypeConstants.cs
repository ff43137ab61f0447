/*
 * Supplies keys for a work type: a chargeable flag, icon data, image data and a solo effort hint,
 * each as a GUID-style Id paired with a Name.
 */
namespace FenteNor.Latte.Model.Constants
{
   public static class WorkTypeConstants
   {
      public const string IdIsChargeable = "F058B000-F241-4465-A124-EDCAD9205853";
      /// <summary>
      /// The icon is keyed by name, by full file name and by source type, so one icon can be
      /// described in three ways.
      /// </summary>
      public const string IdIconName = "4CF71154-106B-41C7-934D-AA70DE060355";
      public const string IdIconFileFullName = "6E65CF44-F21F-42A0-8F19-1E5A12999E99";
      public const string IdIconSourceType = "B3D89CA3-EF6D-40EB-A790-8654988FB813";
      /// <summary>
      /// The images have separate normal and focus ids and their own source type key, kept apart
      /// from the icon keys above.
      /// </summary>
      public const string IdNormalImageId = "CD514797-6659-4A27-8E4C-CF778B158BC3";
      public const string IdFocusImageId = "2AB8D7A7-4AA4-47BB-8E60-98B0A0A1B0ED";
      public const string IdImageSourceType = "85930470-22AB-414D-8FC7-C1CE8AEDD26C";
      /// <summary>
      /// This hint key sits beside the IsSoloEffort key in CollaborationTypeConstants, but it has a
      /// different Id and Name.
      /// </summary>
      public const string IdIsSoloEffortHint = "30035440-3EE0-4473-A2E8-F6D10C782120";

      public const string NameIsChargeable = "IsChargeable";
      public const string NameIconName = "IconName";
      public const string NameIconFileFullName = "IconFileFullName";
      public const string NameIconSourceType = "IconSourceType";
      public const string NameNormalImageId = "NormalImageId";
      public const string NameFocusImageId = "FocusImageId";
      public const string NameImageSourceType = "ImageSourceType";
      public const string NameIsSoloEffortHint = "IsSoloEffortHint";
   }
}
