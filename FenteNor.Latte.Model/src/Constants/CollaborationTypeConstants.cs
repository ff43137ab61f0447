/*
 * Supplies Id and Name key pairs for a collaboration type's two boolean-named members, solo effort
 * and interrupting.
 */
namespace FenteNor.Latte.Model.Constants
{
   public static class CollaborationTypeConstants
   {
      public const string IdIsSoloEffort = "8E28E77D-5794-4661-876B-F19F1F9E3F4F";
      public const string IdIsInterrupting = "D1C4DA4C-4730-4796-BDE7-5E60BA445802";

      public const string NameIsSoloEffort = "IsSoloEffort";
      public const string NameIsInterrupting = "IsInterrupting";
   }
}
