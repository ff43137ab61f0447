/*
 * Defines a model item type that, when constructed, adds two list or map properties: one for the
 * items the model has locked and one for the items whose lock failed.
 */
namespace FenteNor.Cafe.Model {
    using System;
    using FenteNor.Cafe.Model.Constants;

    public class AbstractModelType : ModelItemType {
        #region Initialization

        public AbstractModelType(IModelProperty parentProperty, Type nativeType, Type nativeTypeInListMapModelItem)
            : base(parentProperty, nativeType, nativeTypeInListMapModelItem) {
            this.Init();
        }

        #endregion

        #region Private

        private void Init() {
            // Both lists get the same two persistence modes, Transient and Reference, and an
            // element type of IModelItem with no parent property.
            AddListMapModelItemPropertyType(AbstractModelConstants.IdLockedItems, AbstractModelConstants.NameLockedItems, new ModelItemType(null, typeof(IModelItem)), PersistenceMode.Transient, PersistenceMode.Reference);
            AddListMapModelItemPropertyType(AbstractModelConstants.IdLockFailedItems, AbstractModelConstants.NameLockFailedItems, new ModelItemType(null, typeof(IModelItem)), PersistenceMode.Transient, PersistenceMode.Reference);
        }

        #endregion
    }
}
