using System;

namespace FenteNor.Cafe.DataTypes
{
    /// <summary>
    /// Selects how a property value is stored. The numeric values are fixed explicitly, so new
    /// entries must not reuse them.
    /// </summary>
    public enum TechnicalDataType
    {
        Unspecified=0,
        Object=1,           // An object that will be serialized by a general serializer
        XmlString=2,        // A string that will be further serialized as an Xml object
        /// <summary>
        /// ModelCreator uses this for the root model property.
        /// </summary>
        Registry=3,         // A string that acts as the base for a registry path
        SqliteObject=4,     // An object that will be serialized by a Sqlite serializer
        SqliteString=5,     // A string that can be queried in Sqlite
    }
}
