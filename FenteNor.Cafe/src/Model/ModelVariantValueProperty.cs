/*
 * Adds a per-instance data type to a plain value property, so the kind of value can differ between
 * instances of the same property type. The data type travels with the value. Copies carry it under
 * the same filter as the value, updates take it from the source, and comparison checks it when the
 * mode asks for it.
 */
namespace FenteNor.Cafe.Model {
    using DataTypes;

    public class ModelVariantValueProperty : ModelValueProperty {
        #region Fields

        /// <summary>
        /// The constructor does not set this field; it is assigned through DataType, CreateCopy or
        /// UpdateFrom.
        /// </summary>
        private DataType dataType;

        #endregion

        #region Initialization

        public ModelVariantValueProperty(IModelPropertyType propertyType, IModelItemInternal parentItem, bool neverCommitted) : base(propertyType, parentItem, neverCommitted)
        {
        }

        #endregion

        #region IModelObject

        public override IModelObject CreateCopy(CopyMode copyMode) {
            ModelVariantValueProperty copy = base.CreateCopy(copyMode) as ModelVariantValueProperty;

            bool copyIfNotTechnical = !copyMode.HasFlag(CopyMode.ExcludeTechnicalProperties);
            bool copyIfSynchronizable = !copyMode.HasFlag(CopyMode.ExcludeNonSynchronizableProperties);
            bool copyIfLoaded = !copyMode.HasFlag(CopyMode.ExcludeNonLoadedProperties);

            bool valueIsTechnical = !this.PropertyType.IsTechnical;
            bool valueIsSynchronizable = this.PropertyType.IsSynchronizable;
            bool valueIsLoaded = this.Loaded;

            // The filter matches the base copy, so the data type is copied exactly when the value
            // is.
            if(valueIsTechnical || copyIfNotTechnical) {
                if(valueIsSynchronizable || copyIfSynchronizable) {
                    if(valueIsLoaded || copyIfLoaded) {
                        copy.dataType = this.DataType;
                    }
                }
            }

            return copy;
        }

        public override bool CompareTo(IModelObject modelObject, CompareMode compareMode) {
            bool compareResult = base.CompareTo(modelObject, compareMode);
            // Without the DataType flag, equal values count as equal even if their data types
            // differ.
            bool compareDataType = compareMode.HasFlag(CompareMode.DataType);

            if(compareResult) {
                if(compareDataType) {
                    ModelVariantValueProperty otherVariantValueProperty = modelObject as ModelVariantValueProperty;
                    compareResult = (this.DataType == otherVariantValueProperty.DataType);
                }
            }

            return compareResult;
        }

        public override void UpdateFrom(IModelObject modelObject, UpdateMode updateMode) {
            base.UpdateFrom(modelObject, updateMode);

            // A source of another property class leaves the data type unchanged.
            if(modelObject is ModelVariantValueProperty) {
                ModelVariantValueProperty variantValueProperty = modelObject as ModelVariantValueProperty;
                this.DataType = variantValueProperty.DataType;
            }
        }

        #endregion


        #region Properties

        public DataType DataType {
            get { return this.dataType; }
            set { this.dataType = value; }
        }

        #endregion
    }
}
