/*
 * Model item with a settable selection flag and a read-only last-item flag.
 */
using System.ComponentModel;

namespace FenteNor.Cafe.Model
{
    public interface IListModelItem : IModelItem, INotifyPropertyChanged
    {
        bool IsSelected { get; set; }
        bool IsLastItem { get; }

    }
}
