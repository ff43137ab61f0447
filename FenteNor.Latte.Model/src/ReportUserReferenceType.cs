using FenteNor.Cafe;
using FenteNor.Cafe.Model;
using FenteNor.Latte.Model.Validation;
using FenteNor.Cafe.Model.Constants;

namespace FenteNor.Latte.Model {
  /// <summary>
  /// The reference's Id is replaced by a validated property that points at a report user.
  /// ReportUserIdValidator is built with false here.
  /// </summary>
  public class ReportUserReferenceType : ModelItemType {
    public ReportUserReferenceType() : base(typeof(ReportUserReference), typeof(IReportUserReference)) {
      //Remove based model's CafeModelConstants.IdId property
      PropertyTypes.Remove(CafeModelConstants.IdId);

      //Add new property for the referenced item Id property 
      AddIdPropertyType(CafeModelConstants.IdId, null, true, true, Accessibility.AllowFullAccess, typeof(ReportUserReferenceValueProperty), new ReportUserIdValidator(false));
    }
  }
}
