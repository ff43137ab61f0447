/*
 * Supplies the key pair for a preference section's collection of entries.
 */
namespace FenteNor.Latte.Model.Constants
{
   public static class UserPreferencesSectionConstants
   {
      public const string IdEntries = "0AAC6999-A4B9-4469-B660-B6544439276C";

      public const string NameEntries = "Entries";
   }
}
