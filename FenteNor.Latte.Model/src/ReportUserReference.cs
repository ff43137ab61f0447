using System.Resources;

using FenteNor.Cafe.Model;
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
        // The property is looked up by a fixed GUID key on every read.
        ModelIdValueProperty prop =
          GetProperty("C9E7033A-C611-4213-B6E0-3E1B7329C92B", null, true) as ModelIdValueProperty;
        // Yields null when the referenced item is not an IReportUser.
        return prop.ReferencedItem as IReportUser;
      }
    }

    #endregion
  }
}
