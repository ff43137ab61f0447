/*
 * Settings for serializing one property: its type, the item serializers around it, its stored name
 * and source data type, and save and reload options.
 */
using System;
using FenteNor.Cafe.DataTypes;

namespace FenteNor.Cafe.Model.Serialize
{
    public interface IModelPropertySerializer : IModelObjectSerializer
    {
        DataType SourceDataType { get; set; }
        bool SaveDefaultValue { get; set; }
        IModelItemSerializer ParentItemSerializer { get; set; }
        IModelPropertyType PropertyType { get; set; }
        IModelItemSerializer ItemSerializer { get; set; }
        String PersistenceName { get; set; }
        bool ReloadAfterCommit { get; set; }
    }
}
