/*
 * Id property value that resolves a stored report user group id to the group object in the model's
 * report configuration.
 */
using FenteNor.Cafe.DataTypes;
using FenteNor.Cafe.Model;
using FenteNor.Cafe.Model.Validation;

namespace FenteNor.Latte.Model {
  public class ReportUserGroupReferenceValueProperty : ModelIdValueProperty {
    public ReportUserGroupReferenceValueProperty(IModelPropertyType propertyType, IModelItemInternal parentItem, bool neverCommitted) : base(propertyType, parentItem, neverCommitted) { 
    }

    public override IModelItem ReferencedItem {
      get {
        IReportUserGroup reportUserGroup = null;
        ILatteModel latteModel = (PropertyType as IModelPropertyTypeInternal).Model as ILatteModel;
        IReportConfiguration reportConfiguration = latteModel.ReportConfiguration;
        // With no report configuration the reference resolves to null. Otherwise the id string is
        // looked up in ReportUserGroups, and a non-string value becomes a null key.
        if (reportConfiguration != null) {
          reportUserGroup = reportConfiguration.ReportUserGroups[Value as string];
        }

        return reportUserGroup;
      }
    }
  }
}
