using System;
using System.Collections.Generic;
using System.Collections.Specialized;

namespace FenteNor.Cafe.Model
{
    /// <summary>
    /// Interface for untyped list map model items as required by language Visual Basic.
    /// </summary>
    public interface IListMapModelItem : System.Collections.IEnumerable, IModelItem
    {
        /// <summary>
        /// Untyped counterpart of the generic interface, indexed either by id or by position.
        /// </summary>
        int Count { get; }
        void Add(IModelItem item);
        bool Remove(IModelItem item);
        void Clear();
        IModelItem this[string id] { get; }
        IModelItem this[int index] { get; set; }
        bool ContainsId(string id);
        IModelItem CreateItem();
    }

    /// <summary>
    /// Interface for typed list map model items.
    /// </summary>
    public interface IListMapModelItem<T> : IList<T>, IModelItem, INotifyCollectionChanged
        where T : IModelItem
    {
        /// <summary>
        /// Lookup by the item's string Id, alongside the positional IList indexer.
        /// </summary>
        T this[string id] { get; }

        bool ContainsId(string id);

        /// <summary>
        /// The selectors and comparers define the sort keys; the second overload sorts by the first
        /// key, then by the second.
        /// </summary>
        void Sort<TKey>(Func<T, TKey> selector, IComparer<TKey> comparer, bool ascending);
        void Sort<TKey1, TKey2>(Func<T, TKey1> selector1, IComparer<TKey1> comparer1, bool ascending1, Func<T, TKey2> selector2, IComparer<TKey2> comparer2, bool ascending2);
        /// <summary>
        /// The default order is whatever the implementation defines.
        /// </summary>
        void Sort();
    }
}
