/*
 * Passes the item type to ModelItemSerializer and adds no behaviour of its own.
 */
using FenteNor.Cafe.Model;

namespace FenteNor.Cafe.Model.Serialize
{
  public class ModelItemTypeSerializer : ModelItemSerializer
  {
    public ModelItemTypeSerializer(IModelItemType modelItemType)
      : base(modelItemType)
    {
    }
  }
}
