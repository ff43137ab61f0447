/*
 * Exposes the report user that a model item refers to, read through the item's id-valued property.
 */
using System.Resources;

using FenteNor.Cafe.Model;
using FenteNor.Cafe.Model.Constants;
namespace FenteNor.Latte.Model
{
  public class ReportUserReference : ModelItem, IReportUserReference
  {
    public ReportUserReference(IModelProperty parentProperty, IModelItemType itemType)
      : base(parentProperty, itemType)
    {
    }

    #region IReportUserReference Members

    public IReportUser ReportUser
    {
      get
      {
        ModelIdValueProperty prop =
          GetProperty(CafeModelConstants.IdId, null, true) as ModelIdValueProperty;
        // Yields null when the referenced item is not an IReportUser.
        return prop.ReferencedItem as IReportUser;
      }
    }

    #endregion
  }
}
