/*
 * Resolves an hourly-rate id held by a property to the matching IHourlyRate, looking it up in
 * HourlyRates of the category dictionary of the model that owns the property type; with no
 * dictionary the result is null.
 */
using FenteNor.Cafe.Model;

namespace FenteNor.Latte.Model
{
  public class HourlyRateIdValueProperty : ModelIdValueProperty
  {
    public HourlyRateIdValueProperty(IModelPropertyType propertyType, IModelItemInternal parentItem, bool neverCommitted)
      : base(propertyType, parentItem, neverCommitted)
    {
    }

    public override IModelItem ReferencedItem
    {
      get
      {
        IHourlyRate hourlyRate = null;
        IModelPropertyTypeInternal propertyTypeAsObjectModel = this.PropertyType as IModelPropertyTypeInternal;
        ILatteModel latteModel = propertyTypeAsObjectModel.Model as ILatteModel;
        ICategoryDictionary categoryDictionary = latteModel.CategoryDictionary;
        if (categoryDictionary != null)
        {
          // A Value that is not a string becomes a null key.
          hourlyRate = categoryDictionary.HourlyRates[Value as string];
        }
        return hourlyRate;
      }
    }
  }
}
