/*
 * Supplies Id and Name key pairs for a person's first and last name.
 */
namespace FenteNor.Latte.Model.Constants
{
   public static class PersonConstants
   {
      public const string IdFirstName = "01B14707-CEE0-4F87-A742-2562F15F086C";
      public const string IdLastName = "38EDCA33-A972-462E-94C1-023E1C8099AD";

      public const string NameFirstName = "FirstName";
      public const string NameLastName = "LastName";
   }
}
