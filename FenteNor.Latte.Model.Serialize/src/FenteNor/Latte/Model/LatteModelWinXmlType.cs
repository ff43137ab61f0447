/*
 * Model type for LatteModelWin, exposed as ILatteModel, whose items are serialized by a
 * LatteModelXmlSerializer bound to this type.
 */
using FenteNor.Cafe.Model;
using FenteNor.Cafe.Model.Serialize;
using FenteNor.Latte.Model.Serialize;

namespace FenteNor.Latte.Model
{
  public class LatteModelWinXmlType : LatteModelType
  {
    public LatteModelWinXmlType()
      : base(null, typeof(LatteModelWin), typeof(ILatteModel))
    {
      ItemSerializer = new LatteModelXmlSerializer(this);
    }
  }
}
