using System;


namespace FenteNor.Latte.Model.Serialize
{
   /// <summary>
   /// How to serialize a user settings entity
   /// </summary>
   [Flags]
   public enum SerializeModeWin
   {
      /// <summary>
      /// Use the default serialization
      /// </summary>
      Unspecified = 0,
      /// <summary>
      /// Serialize whole file in the standard way
      /// </summary>
      Xml = 1,
      /// <summary>
      /// Store an individual XML snippet in the database
      /// </summary>
      SharedXml = 2,
      /// <summary>
      /// Serialize whole file with LINQ to XML
      /// </summary>
      XmlLinq = 3,
      /// <summary>
      /// Store an individual LINQ to XML snippet in the database
      /// </summary>
      SharedXmlLinq = 4,
   }
}
