/*
 * Holds a value that is itself a model object and delegates copy, compare, update and unload to
 * it, so the object stays in place and is changed rather than replaced. The property's Modified
 * state combines its own flag with the object's ModifiedRecursive, and clearing it also clears the
 * object's flag. Loading from storage runs through the property serializer, and only for
 * persistent, committed properties.
 */
namespace FenteNor.Cafe.Model {
    using System;
    using Serialize;

    public class ModelObjectProperty : AbstractModelProperty {
        #region Initialization

        public ModelObjectProperty(IModelPropertyType propertyType, IModelItemInternal parentItem, bool neverCommitted) : base(propertyType, parentItem, neverCommitted) {
        }

        #endregion

        #region IModelObject

        public override IModelObject CreateCopy(CopyMode copyMode) {
            IModelPropertyInternal copy = base.CreateCopy(copyMode) as IModelPropertyInternal;

            bool copyIfNotTechnical = !copyMode.HasFlag(CopyMode.ExcludeTechnicalProperties);
            bool copyIfSynchronizable = !copyMode.HasFlag(CopyMode.ExcludeNonSynchronizableProperties);
            bool copyIfLoaded = !copyMode.HasFlag(CopyMode.ExcludeNonLoadedProperties);

            bool valueIsTechnical = !this.PropertyType.IsTechnical;
            bool valueIsSynchronizable = this.PropertyType.IsSynchronizable;
            bool valueIsLoaded = this.Loaded;

            // The value is copied unless the type is technical and the mode excludes technical
            // properties; the same rule applies to the synchronizable and loaded checks. A skipped
            // value stays as the base copy set it.
            if(valueIsTechnical || copyIfNotTechnical) {
                if(valueIsSynchronizable || copyIfSynchronizable) {
                    if(valueIsLoaded || copyIfLoaded) {
                        IModelObject modelObject = this.Value as IModelObject;
                        // The object is copied deeply with the same mode rather than shared.
                        copy.ValueInternal = ((modelObject != null) ? modelObject.CreateCopy(copyMode) : null);
                    }
                }
            }

            return copy;
        }

        public override bool CompareTo(IModelObject modelObject, CompareMode compareMode) {
            bool compareResult = base.CompareTo(modelObject, compareMode);

            if(compareResult) {
                if (modelObject is IModelPropertyInternal) {
                    IModelPropertyInternal modelProperty = modelObject as IModelPropertyInternal;

                    IModelObject thisModelObject = this.Value as IModelObject;
                    IModelObject otherModelObject = modelProperty.Value as IModelObject;

                    // Equal when both values are null or both objects compare equal under the same
                    // mode.
                    compareResult = ((thisModelObject == null && otherModelObject == null) || (thisModelObject != null && otherModelObject != null && thisModelObject.CompareTo(otherModelObject, compareMode)));
                }
            }

            return compareResult;
        }

        public override void UpdateFrom(IModelObject modelObject, UpdateMode updateMode) {
            base.UpdateFrom(modelObject, updateMode);

            if (modelObject is IModelPropertyInternal) {
                IModelPropertyInternal modelProperty = modelObject as IModelPropertyInternal;

                IModelObject thisModelObject = this.Value as IModelObject;
                IModelObject otherModelObject = modelProperty.Value as IModelObject;

                // Equality is taken before the update, because afterwards both would match and
                // there would be no way to tell whether anything changed.
                bool oldEqual = thisModelObject.CompareTo(otherModelObject, updateMode.ToCompareMode());
                thisModelObject.UpdateFrom(otherModelObject, updateMode);

                // Propagate the property change when applicable
                if (!oldEqual) {
                    ModelItem modelItem = this.ParentItem as ModelItem;

                    if (modelItem != null) {
                        modelItem.NotifyPropertyChanged(this);
                    }
                }
            }
        }

        public override bool Unload() {
            bool result = false;

            if (this.Loaded && (this.PropertyType.PersistenceMode == PersistenceMode.Persistent)) {
                IModelObject modelObject = this.ValueInternal as IModelObject;
                // The object drops its own content but remains the value of this property.
                modelObject.Unload();

                this.Loaded = false;
                this.Modified = false;

                result = true;
            }

            return result;
        }

        #endregion

        #region AbstractModelProperty

        public override bool Modified {
            get {
                bool value = base.Modified;

                // An unloaded property reports only its own flag; a loaded one also counts changes
                // inside its object.
                if(!value && this.Loaded && (base.Value != null)) {
                    value = this.ObjectValue.ModifiedRecursive;
                }

                return value;
            }
            set {
                base.Modified = value;

                // Clearing the flag also clears the object's, so the getter then reports false.
                // Setting the flag to true leaves the object unchanged.
                if (!value && this.Loaded) {
                    object propertyValue = base.Value;

                    if (propertyValue != null) {
                        this.ObjectValue.Modified = false;
                    }
                }
            }
        }

        public override void EnsureLoaded() {
            if(!this.Loaded) {
                if((this.PropertyType.PersistenceMode == PersistenceMode.Persistent) && (!this.NeverCommitted) && (this.PropertyType.PropertySerializer != null)) {
                    IModelPropertySerializerInternal serializer = this.PropertyType.PropertySerializer as IModelPropertySerializerInternal;
                    serializer.Load(this);
                    // Loaded content counts as unmodified, so the flag is cleared afterwards.
                    this.Modified = false;
                }

                this.Loaded = true;
            }
        }

        #endregion

        #region Private

        protected IModelObjectInternal ObjectValue {
            get { return this.Value as IModelObjectInternal; }
            set { this.Value = value; }
        }

        #endregion
    }
}
