/*
 * Resolves a leave-type id held by a property to the matching ILeaveType via LeaveTypes of the
 * owning model's category dictionary, giving null when the model has no dictionary.
 */
using FenteNor.Cafe.Model;

namespace FenteNor.Latte.Model
{
  public class LeaveTypeIdValueProperty : ModelIdValueProperty
  {
    public LeaveTypeIdValueProperty(IModelPropertyType propertyType, IModelItemInternal parentItem, bool neverCommitted)
      : base(propertyType, parentItem, neverCommitted)
    {
    }

    public override IModelItem ReferencedItem
    {
      get
      {
        ILeaveType leaveType = null;
        IModelPropertyTypeInternal propertyTypeAsObjectModel = this.PropertyType as IModelPropertyTypeInternal;
        ILatteModel latteModel = propertyTypeAsObjectModel.Model as ILatteModel;
        ICategoryDictionary categoryDictionary = latteModel.CategoryDictionary;
        if (categoryDictionary != null)
        {
          // Value is read as a string, so a non-string value gives a null key.
          leaveType = categoryDictionary.LeaveTypes[Value as string];
        }
        return leaveType;
      }
    }
  }
}
