using System;

namespace FenteNor.Cafe.Model
{
    /// <summary>
    /// Accessibility of a property or an item.
    /// </summary>
    [Flags]
    public enum Accessibility
    {
        /// <summary>
        /// Writes are gated per phase: before connect, after connect, after commit, or while null.
        /// </summary>
        Unspecified = 0,
        /// <summary>
        /// Reading the value is possible (after Connect).
        /// </summary>
        AllowRead = 0x0001,
        /// <summary>
        /// Writing the value is possible before connect only.
        /// </summary>
        AllowWriteBeforeConnect = 0x0002,
        /// <summary>
        /// Writing the value is possible after connect only.
        /// </summary>
        AllowWriteAfterConnect = 0x0004,
        /// <summary>
        /// Writing the value is possible after commit only.
        /// </summary>
        AllowWriteAfterCommit = 0x0008,
        /// <summary>
        /// Writing the value is allowed only when null.
        /// </summary>
        AllowWriteWhenNull = 0x0010,
        /// <summary>
        /// Resetting the value to its default is allowed.
        /// </summary>
        Reset = 0x0020,
        /// <summary>
        /// Deleting the value is allowed.
        /// </summary>
        Delete = 0x0040,
        /// <summary>
        /// The value is taken over when synchronizing in.
        /// </summary>
        SynchronizeIn = 0x0080,
        /// <summary>
        /// The value is handed on when synchronizing out.
        /// </summary>
        SynchronizeOut = 0x0100,
        /// <summary>
        /// Writing is allowed for the master copy.
        /// </summary>
        MasterWrite = 0x0200,
        /// <summary>
        /// Fully accessible.
        /// </summary>
        AllowFullAccess = AllowRead | AllowWriteBeforeConnect | AllowWriteAfterConnect | AllowWriteAfterCommit | AllowWriteWhenNull,    
    }
}
