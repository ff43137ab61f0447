/*
 * Stores no value of its own. Reads and writes go to another property of the same parent item, the
 * one named by the type's referenced property type, and CafeConvert converts between the two data
 * types on each pass. When the parent has no such property, reading gives null and writing is
 * dropped.
 */
namespace FenteNor.Cafe.Model {
    using DataTypes;

    public class ModelReferenceValueProperty : AbstractModelProperty {
        #region Initialization

        public ModelReferenceValueProperty(IModelPropertyType propertyType, IModelItemInternal parentItem, bool neverCommitted)
            : base(propertyType, parentItem, neverCommitted) {
        }

        #endregion

        #region IModelProperty

        public override object Value {
            get {
                object modelPropertyValue = null;
                ModelReferenceValuePropertyType referenceValuePropertyType = this.PropertyType as ModelReferenceValuePropertyType;
                // Reads go through the referenced property's public Value, so that property's own
                // Value logic applies.
                IModelProperty referencedModelProperty = this.ParentItem.GetProperty(referenceValuePropertyType.ReferencedPropertyType.Id, null, true);

                if (referencedModelProperty != null) {
                    // The value is converted from the referenced data type to this property's
                    // type; the setter converts the other way.
                    modelPropertyValue = CafeConvert.ToValue(referencedModelProperty.Value, referenceValuePropertyType.ReferencedPropertyType.DataType, this.PropertyType.DataType);
                }

                return modelPropertyValue;
            }
            set {
                ModelReferenceValuePropertyType referenceValuePropertyType = this.PropertyType as ModelReferenceValuePropertyType;
                IModelProperty referencedModelProperty = this.ParentItem.GetProperty(referenceValuePropertyType.ReferencedPropertyType.Id, null, true);

                if (referencedModelProperty != null) {
                    referencedModelProperty.Value = CafeConvert.ToValue(value, this.PropertyType.DataType, referenceValuePropertyType.ReferencedPropertyType.DataType);
                }
            }
        }

        #endregion

        #region IModelPropertyInternal

        /// <summary>
        /// Follows the same path as Value but through the referenced property's ValueInternal,
        /// bypassing its public Value logic. If the lookup does not return an
        /// IModelPropertyInternal, the value counts as missing.
        /// </summary>
        public override object ValueInternal {
            get {
                object modelPropertyValue = null;
                ModelReferenceValuePropertyType referenceValuePropertyType = this.PropertyType as ModelReferenceValuePropertyType;
                IModelPropertyInternal referencedModelPropertyInternal = this.ParentItem.GetProperty(referenceValuePropertyType.ReferencedPropertyType.Id, null, true) as IModelPropertyInternal;

                if (referencedModelPropertyInternal != null) {
                    modelPropertyValue = CafeConvert.ToValue(referencedModelPropertyInternal.ValueInternal, referenceValuePropertyType.ReferencedPropertyType.DataType, this.PropertyType.DataType);
                }

                return modelPropertyValue;
            }
            set {
                ModelReferenceValuePropertyType referenceValuePropertyType = this.PropertyType as ModelReferenceValuePropertyType;
                IModelPropertyInternal referencedModelPropertyInternal = this.ParentItem.GetProperty(referenceValuePropertyType.ReferencedPropertyType.Id, null, true) as IModelPropertyInternal;

                if (referencedModelPropertyInternal != null) {
                    referencedModelPropertyInternal.ValueInternal = CafeConvert.ToValue(value, this.PropertyType.DataType, referenceValuePropertyType.ReferencedPropertyType.DataType);
                }
            }
        }

        #endregion
    }
}
