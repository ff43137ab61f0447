/*
 * Id property value that resolves a stored report user id to the user object in the model's report
 * configuration.
 */
using FenteNor.Cafe.DataTypes;
using FenteNor.Cafe.Model;
using FenteNor.Cafe.Model.Validation;

namespace FenteNor.Latte.Model {
  public class ReportUserReferenceValueProperty : ModelIdValueProperty {
    public ReportUserReferenceValueProperty(IModelPropertyType propertyType, IModelItemInternal parentItem, bool neverCommitted) : base(propertyType, parentItem, neverCommitted) { 
    }

    public override IModelItem ReferencedItem {
      get {
        IReportUser reportUser = null;
        ILatteModel latteModel = (PropertyType as IModelPropertyTypeInternal).Model as ILatteModel;
        IReportConfiguration reportConfiguration = latteModel.ReportConfiguration;
        // With no report configuration the reference is null. Otherwise the id string is looked up
        // in ReportUsers, and a non-string value becomes a null key.
        if (reportConfiguration != null) {
          reportUser = reportConfiguration.ReportUsers[Value as string];
        }

        return reportUser;
      }
    }
  }
}
