/*
 * Id-valued property that resolves its stored work type id to the matching work type in the
 * model's category dictionary.
 */
using FenteNor.Cafe.Model;

namespace FenteNor.Latte.Model
{
    /// <summary>
    /// Describes a <see cref="ModelPropertyValue"/> value that relates to a reference.
    /// </summary>
    public class WorkTypeIdValueProperty : ModelIdValueProperty
    {
        #region constructors

        /// <summary>
        /// Initializes the object.
        /// </summary>
        public WorkTypeIdValueProperty(IModelPropertyType propertyType, IModelItemInternal parentItem,
            bool neverCommitted)
            : base(propertyType, parentItem, neverCommitted)
        {
        } 

        #endregion

        #region public properties

        /// <summary>
        /// Resolved through the property type's model on each read: the Value is cast to a string
        /// and used as a key into WorkTypes, a non-string Value becomes a null key, and with no
        /// dictionary loaded the result is null without any lookup.
        /// </summary>
        public override IModelItem ReferencedItem
        {
            get
            {
                IWorkType referencedItem = null;

                IModelPropertyTypeInternal propertyTypeInternal =
                        this.PropertyType as IModelPropertyTypeInternal;

                ILatteModel model = propertyTypeInternal.Model as ILatteModel;
                ICategoryDictionary categoryDictionary = model.CategoryDictionary;

                if (categoryDictionary != null)
                    referencedItem = categoryDictionary.WorkTypes[this.Value as string];

                return referencedItem;
            }
        }

        #endregion
    }
}
