/*
 * Supplies Id and Name key pairs for a favorite activity's keyboard shortcut and its option to
 * ignore the current project.
 */
namespace FenteNor.Latte.Model.Constants
{
   public static class FavoriteActivityConstants
   {
      public const string IdKeyboardShortcut = "6FF821D2-C3F8-4CFC-A5B1-B42BC6040AB7";
      public const string IdIgnoreCurrentProject = "2DF5B2B3-A976-4571-8795-0F09F4C27077";

      public const string NameKeyboardShortcut = "KeyboardShortcut";
      public const string NameIgnoreCurrentProject = "IgnoreCurrentProject";
   }
}
