/*
 * Describes a property whose value lives in another property of the same item, given by
 * ReferencedPropertyType. Its instances are ModelReferenceValueProperty objects with persistence
 * mode Reference.
 */
namespace FenteNor.Cafe.Model {
    using DataTypes;

    public class ModelReferenceValuePropertyType : ModelPropertyType {
        #region Fields

        private IModelPropertyType referencedPropertyType;

        #endregion

        #region Initialization

        public ModelReferenceValuePropertyType(string id, DataType dataType, IModelPropertyType referencedPropertyType) : base(id, dataType, PersistenceMode.Reference, typeof(ModelReferenceValueProperty)) {
            this.referencedPropertyType = referencedPropertyType;
        }

        #endregion

        #region IModelPropertyType

        public override IModelProperty CreateInstance(IModelItem parentItem, bool neverCommitted) {
            ModelReferenceValueProperty referenceValueProperty = base.CreateInstance(parentItem, neverCommitted) as ModelReferenceValueProperty;
            // Marked loaded at creation because the value is always read through the referenced
            // property, so there is nothing to load.
            referenceValueProperty.Loaded = true;

            return referenceValueProperty;
        }

        #endregion

        #region ModelPropertyType

        /// <summary>
        /// Initial-value checks are delegated to the referenced property type.
        /// </summary>
        public override bool IsInitialValue(object value, IModelProperty property) {
            return this.ReferencedPropertyType.IsInitialValue(value, property);
        }

        #endregion

        #region Properties

        public IModelPropertyType ReferencedPropertyType {
            get { return this.referencedPropertyType; }
            set { this.referencedPropertyType = value; }
        }

        #endregion
    }
}
