using System.Linq;

namespace FenteNor.Cafe.Model {
    /// <summary>
    /// Zero is Unspecified, so a property type that was never set is recognisable as invalid.
    /// </summary>
    public enum PersistenceMode {
        /// <summary>
        /// unspecified or invalid state
        /// </summary>
        Unspecified = 0,

        /// <summary>
        /// property value is not persisted
        /// </summary>
        Transient = 1,

        /// <summary>
        /// property value is persisted
        /// </summary>
        Persistent = 2,

        /// <summary>
        /// property value is a reference to another item
        /// </summary>
        Reference = 3,

        /// <summary>
        /// property value is derived from another item
        /// </summary>
        Derived = 4,

        /// <summary>
        /// property value is persisted with its parent item and created together with a new parent
        /// </summary>
        Owned = 5,
    }
}
