/*
 * Holds one error key, whose text equals the one in LatteModelConstants.
 */
namespace FenteNor.Latte.Model.Constants
{
   public static class PersonIdConstants
   {
      public const string ErrorUnknownPerson = "ErrorUnknownPerson";
   }
}
