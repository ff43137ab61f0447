namespace FenteNor.Cafe.Model.Constants
{
    /// <summary>
    /// The fixed ids and names of the two lock lists kept by IModel.
    /// </summary>
    public static class AbstractModelConstants
    {
        /// <summary>
        /// ListMapModelItem that stores all locked items.
        /// </summary>
        public const string IdLockedItems = "E756C3D2-1A66-45A6-8D99-1075B2A4542B";

        /// <summary>
        /// ListMapModelItem that stores all items whose locking failed.
        /// </summary>
        public const string IdLockFailedItems = "8455FD36-B013-4003-957F-87B00164D326";

        /// <summary>
        /// ListMapModelItem that stores all locked items.
        /// </summary>
        public const string NameLockedItems = "LockedItems";

        /// <summary>
        /// ListMapModelItem that stores all items whose locking failed.
        /// </summary>
        public const string NameLockFailedItems = "LockFailedItems";
    }
}
