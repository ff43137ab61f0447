/*
 * Defines the schema of a report descriptor item: a title, an icon name, a report user group id
 * and a derived ReportUserGroup. Both constructors run Init, so a subtype passed in through the
 * second constructor gets the same properties. CreateInstance gives never-committed descriptors a
 * new GUID id.
 */
using System;
using FenteNor.Cafe;
using FenteNor.Cafe.DataTypes;
using FenteNor.Cafe.Model;
using FenteNor.Cafe.Model.Validation;
using FenteNor.Latte.Model.Validation;
using FenteNor.Cafe.Model.Constants;
using FenteNor.Latte.Model.Constants;

namespace FenteNor.Latte.Model {
  public class ReportDescriptorType : ListModelItemType {
    public ReportDescriptorType() : base(typeof(ReportDescriptor), typeof(IReportDescriptor)) {
      Init();
    }

    public ReportDescriptorType(Type type, Type typeInModelItemCollection) : base(type, typeInModelItemCollection) {
      Init();
    }

    private void Init() {
      AddPropertyType(ReportDescriptorConstants.IdTitle,               "Title",                  DataType.String, true,          null, null, Accessibility.AllowFullAccess, false, true, null);
      // The group id is held in a ReportUserGroupReferenceValueProperty, which resolves it to a
      // group in the model's report configuration, and it is checked by
      // ReportUserGroupIdValidator.
      AddIdPropertyType(ReportDescriptorConstants.IdReportUserGroupId, "ReportUserGroupId",      true,              true,          Accessibility.AllowFullAccess, typeof(ReportUserGroupReferenceValueProperty), new ReportUserGroupIdValidator(true));
      AddPropertyType(ReportDescriptorConstants.IdIconName,            "IconName",               DataType.String, true,          null, null, Accessibility.AllowFullAccess, false, true, null);
      AddDerivedValuePropertyType(ReportDescriptorConstants.IdReportUserGroup,                   "ReportUserGroup",        DataType.ModelItem, null);
    }

    public override IModelItem CreateInstance(bool neverCommitted) {
      ReportDescriptor reportDescriptor = base.CreateInstance(neverCommitted) as ReportDescriptor;
      if (neverCommitted) {
        IModelPropertyInternal idProperty = reportDescriptor.GetProperty(CafeModelConstants.IdId, null, true) as IModelPropertyInternal;
        idProperty.Value = CreateGuid();
        // Clearing Modified keeps the generated id from counting as a change; items created with
        // neverCommitted false get no id here.
        idProperty.Modified = false;
      }

      return reportDescriptor;
    }
  }
}
