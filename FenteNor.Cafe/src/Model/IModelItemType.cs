using System;
using System.Collections.Generic;
using FenteNor.Cafe.Model.Serialize;
using FenteNor.Cafe.Model.Validation;

namespace FenteNor.Cafe.Model
{
    /// <summary>
    /// Interface to a type definition that may be instantiated to multiple item instances and to the item instances.
    /// Similar to a database table.
    /// </summary>
    public interface IModelItemType : IModelItem
    {
        /// <summary>
        /// The definitions are keyed by property type id.
        /// </summary>
        IDictionary<string, IModelPropertyType> PropertyTypes { get; }
        IModelPropertyType GetPropertyType(string id);
        IModelItemSerializer ItemSerializer { get; set; }
        IModelItemValidator Validator { get; set; }

        /// <summary>
        /// The CLR run-time type that an instance is created as.
        /// </summary>
        Type NativeType { get; } // the CLR type of the actual item, e.g. typeof(TargetGroupEntity), which is the actual run-time type (since IModelItem relies on a type of its namespace)
        Type NativeTypeInListMapModelItem { get; } // the CLR type for IListMapModelItem generics, e.g. typeof(TargetGroupEntity)

        /// <summary>
        /// neverCommitted marks a new instance that has not been stored yet.
        /// </summary>
        IModelItem CreateInstance(bool neverCommitted);
    }
}
