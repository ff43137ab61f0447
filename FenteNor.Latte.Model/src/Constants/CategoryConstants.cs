/*
 * Supplies keys for a category's members, such as its names, visibility, parent, use count and
 * dates. Each GUID-style Id constant is paired by suffix with a Name constant, and two error keys
 * follow. Because these are const, their values are copied into every assembly that references
 * them at compile time, so a changed value reaches those assemblies only after they are rebuilt.
 */
namespace FenteNor.Latte.Model.Constants
{
   public static class CategoryConstants
   {
      public const string IdNames = "BBDB2BFC-C435-4A8A-88D5-C4A6A31CCA6E";
      public const string IdName = "A65B35C7-8196-4925-A912-DA7375BC4439";
      public const string IdLongName = "2A15FEC2-2793-4BA5-912B-67FFC52F3B22";
      public const string IdComment = "727DAE72-7376-4F28-B248-58B88AA76F4B";
      public const string IdIsVisible = "D0F8BB3E-28A7-41C3-96C8-8C0AD8546B10";
      /// <summary>
      /// The parent is keyed twice, once as an id and once as the category itself, each with its
      /// own Id and Name pair.
      /// </summary>
      public const string IdParentCategoryId = "7F68BB57-C0EC-4F5B-B5E3-F7D37E165295";
      public const string IdParentCategory = "41A466EF-3B98-488B-9A95-BE81D9B2CF78";
      public const string IdUseCount = "F1ACC43E-121D-4C19-8880-78738ACD4667";
      public const string IdCreationDate = "9557F463-DA4E-4F0D-A500-B2C8BAE7F198";
      public const string IdModificationDateUtc = "2458F5A4-74CA-4767-A97B-001E8188AC37";


      public const string NameNames = "Names";
      public const string NameName = "Name";
      public const string NameLongName = "LongName";
      public const string NameComment = "Comment";
      public const string NameIsVisible = "IsVisible";
      public const string NameParentCategoryId = "ParentCategoryId";
      public const string NameParentCategory = "ParentCategory";
      public const string NameUseCount = "UseCount";
      public const string NameCreationDate = "CreationDate";
      public const string NameModificationDateUtc = "ModificationDateUtc";
      

      /// <summary>
      /// Unlike the Id constants, the error values are identical to their member names, so the text
      /// itself reads as the key.
      /// </summary>
      public const string ErrorNameEmpty = "ErrorNameEmpty";
      public const string ErrorNameAlreadyInUse = "ErrorNameAlreadyInUse";
   }
}
