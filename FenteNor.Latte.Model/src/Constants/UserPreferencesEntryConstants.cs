/*
 * Supplies Id and Name key pairs for a preference entry's value and its data type, which are
 * stored under separate keys.
 */
namespace FenteNor.Latte.Model.Constants
{
   public static class UserPreferencesEntryConstants
   {
      public const string IdValue = "FC5AB966-80C0-4057-B729-CE9D3896F41B";
      public const string IdDataType = "93306764-AB4C-4B04-815B-1FFA09D5E70C";

      public const string NameValue = "Value";
      public const string NameDataType = "DataType";
   }
}
