using FenteNor.Cafe.DataTypes;
using FenteNor.Cafe.Commands;
using FenteNor.Cafe.Model.Serialize;
using FenteNor.Cafe.Platform;

namespace FenteNor.Cafe.Model
{
    /// <summary>
    /// The <b>CopyKind</b> of an <b>IModelItem</b> describes the transactional lifecycle that the <b>IModelItem</b> is in. It is assumed that the <b>IModelItem</b>'s that the application manipulates are the top-level <b>IModelItem</b>'s in the tree. The lifecycle is as follows:
    /// 
    /// 1) <b>Unspecified</b> - new <b>IModelItem</b> as yet undefined,
    /// 
    /// 2) <b>Duplicate</b> - new <b>IModelItem</b> reflecting an intention of making a copy of an existing <b>IModelItem</b>, but this transaction hasn't been committed yet,
    /// 
    /// 3) <b>Original</b> - this transaction that created the <b>IModelItem</b> hasn't been committed yet,
    /// 
    /// 4) <b>Copy</b> - this transaction that created a copy of an existing <b>IModelItem</b> has been committed, but it has not been edited ("Saved") yet,
    /// 
    /// 5) <b>WorkingCopy</b> - after the transaction has been commited, an existing <b>IModelItem</b> has been edited.
    /// 
    /// 6) It is possible that changes that resulted in a <i>WorkingCopy</i> have been fully commited to storage. Our mechanisms require that these committed changes resulting in a <i>WorkingCopy</i> can be undone, i.e. the <i>WorkingCopy</i> can be turned back into a <i>Copy</i> returning the <i>IModelItem</i> to its state before committing. In other words, after committing, the <b>CopyKind</b> of an <i>IModelItem</i> can be a <i>Copy</i> or a <i>WorkingCopy</i>, in which case arrow keys can be used to toggle between the <i>Copy</i> and <i>WorkingCopy</i> state.
    /// 
    /// It is assumed that the above steps are performed in sequential order. There are no mechanisms to "wind back" to a previous state in the transactional lifecycle, until after an <i>IModelItem</i> has been committed back to storage, in which case the above mentioned undo/redo mechanisms can be used to ensure an <i>IModelItem</i> can be reverted back to its committed lifecycle state.
    /// </summary>
    public enum CopyKind
    {
        /// <summary>
        /// The numeric order Original, Duplicate does not match the numbered lifecycle in the
        /// summary, so compare members by name, not by value.
        /// </summary>
        Unspecified = 0,
        Original,
        Duplicate,
        Copy,
        WorkingCopy,
    }

    /// <summary>
    /// <b>IModelInternal</b> defines the public internal members to be implemented by the <b>Model</b> class.
    /// </summary>
    public interface IModelInternal : IModel
    {
        /// <summary>
        /// <b>PlatformProvider</b> is an object facilitator instance to access internal implementations outside the Model schemes.
        /// </summary>
        Platform.IPlatformProvider PlatformProvider { get; set; }
    }
}
