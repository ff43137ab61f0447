namespace FenteNor.Cafe.Model {
    using System;

    /// <summary>
    /// Model type that also declares lists of locked items and items whose lock failed. These are
    /// the lists EnsureLoaded fills when auto-locking is on.
    /// </summary>
    public class AbstractModelType : ModelItemType {
        #region Initialization

        public AbstractModelType(IModelProperty parentProperty, Type nativeType, Type nativeTypeInListMapModelItem)
            : base(parentProperty, nativeType, nativeTypeInListMapModelItem) {
            this.Init();
        }

        #endregion

        #region Private

        private void Init() {
            // Technical lists hold references to items, so the lists themselves are not persisted.
            AddListMapModelItemPropertyType("E756C3D2-1A66-45A6-8D99-1075B2A4542B", "LockedItems", new ModelItemType(null, typeof(IModelItem)), PersistenceMode.Transient, PersistenceMode.Reference);
            AddListMapModelItemPropertyType("8455FD36-B013-4003-957F-87B00164D326", "LockFailedItems", new ModelItemType(null, typeof(IModelItem)), PersistenceMode.Transient, PersistenceMode.Reference);
        }

        #endregion
    }
}
