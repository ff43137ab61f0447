/*
 * Holds a plain value, compares it with Equals and assigns it as is when copying or updating.
 * Persistent properties load the value through the property serializer on the first EnsureLoaded
 * and reset it to the type's default when unloaded.
 */
namespace FenteNor.Cafe.Model {
    using Serialize;

    public class ModelValueProperty : AbstractModelProperty {
        #region Initialization

        public ModelValueProperty(IModelPropertyType propertyType, IModelItemInternal parentItem, bool neverCommitted) : base(propertyType, parentItem, neverCommitted) {
        }

        #endregion

        #region IModelObject

        public override IModelObject CreateCopy(CopyMode copyMode) {
            ModelValueProperty copy = base.CreateCopy(copyMode) as ModelValueProperty;

            bool copyIfNotTechnical = !copyMode.HasFlag(CopyMode.ExcludeTechnicalProperties);
            bool copyIfSynchronizable = !copyMode.HasFlag(CopyMode.ExcludeNonSynchronizableProperties);
            bool copyIfLoaded = !copyMode.HasFlag(CopyMode.ExcludeNonLoadedProperties);

            bool valueIsTechnical = !this.PropertyType.IsTechnical;
            bool valueIsSynchronizable = this.PropertyType.IsSynchronizable;
            bool valueIsLoaded = this.Loaded;

            // This is the same filter as in the other property classes: a value is skipped only
            // when its type is technical, non-synchronizable or unloaded and the mode excludes
            // that kind.
            if(valueIsTechnical || copyIfNotTechnical) {
                if(valueIsSynchronizable || copyIfSynchronizable) {
                    if(valueIsLoaded || copyIfLoaded) {
                        // The value is read through Value and stored through ValueInternal on the
                        // copy, so the copy's Value setter does not run.
                        copy.ValueInternal = Value;
                    }
                }
            }

            return copy;
        }

        public override bool CompareTo(IModelObject modelObject, CompareMode compareMode) {
            bool compareResult = base.CompareTo(modelObject, compareMode);

            if(compareResult) {
                if(modelObject is IModelPropertyInternal) {
                    IModelPropertyInternal modelProperty = modelObject as IModelPropertyInternal;
                    object value = this.Value;
                    object otherValue = modelProperty.Value;

                    // Both null counts as equal; otherwise Equals decides. For example, a boxed
                    // int 3 equals another boxed int 3 but not a boxed long 3.
                    compareResult = ((value == null && otherValue == null) || (value != null && otherValue != null && value.Equals(otherValue)));
                }
            }

            return compareResult;
        }

        public override void UpdateFrom(IModelObject modelObject, UpdateMode updateMode) {
            base.UpdateFrom(modelObject, updateMode);

            if(modelObject is IModelPropertyInternal) {
                IModelPropertyInternal modelProperty = modelObject as IModelPropertyInternal;
                // The value is assigned through Value without comparing first, so whatever the
                // setter does runs on every update.
                Value = modelProperty.Value;
            }
        }

        public override bool Unload() {
            bool result = false;

            if(this.Loaded && (this.PropertyType.PersistenceMode == PersistenceMode.Persistent)) {
                // The value falls back to the type's default rather than null, and Loaded is
                // cleared so the next EnsureLoaded loads again.
                this.ValueInternal = this.PropertyType.DefaultValue;
                this.Loaded = false;
                this.Modified = false;

                result = true;
            }

            return result;
        }

        #endregion

        #region AbstractModelProperty

        public override void EnsureLoaded() {
            if(!this.Loaded) {
                if(this.PropertyType.PersistenceMode == PersistenceMode.Persistent && (!this.NeverCommitted) && (this.PropertyType.PropertySerializer != null)) {
                    IModelPropertySerializerInternal serializer = this.PropertyType.PropertySerializer as IModelPropertySerializerInternal;
                    serializer.Load(this);
                    // Loaded content counts as unmodified.
                    this.Modified = false;
                }

                this.Loaded = true;
            }
        }

        #endregion
    }
}
