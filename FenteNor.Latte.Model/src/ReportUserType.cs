/*
 * Defines the schema of a report user: name, data folder name and modification date, added in Init
 * by both constructors so subtypes share them. CreateInstance gives never-committed users a fresh
 * GUID id and clears Modified, so the generated id does not count as a change.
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
  public class ReportUserType : ListModelItemType {
    public ReportUserType() : base(typeof(ReportUser), typeof(IReportUser)) {
      Init();
    }

    public ReportUserType(Type type, Type typeInModelItemCollection) : base(type, typeInModelItemCollection) {
      Init();
    }

    private void Init() {
      AddPropertyType(ReportUserConstants.IdName,                    "Name",                     DataType.String, true, null, null, Accessibility.AllowFullAccess, false, true, null);
      AddPropertyType(ReportUserConstants.IdDataFolderFullName,  "DataFolderFullName",       DataType.String, true, null, null, Accessibility.AllowFullAccess, false, true, null);
      // ReportUser stamps this date before commit when it has not been set.
      AddPropertyType(ReportUserConstants.IdModificationDateUtc,     "ModificationDateUtc",      DataType.DateTime, true, null, null, Accessibility.AllowFullAccess, true, true, null);
    }

    public override IModelItem CreateInstance(bool neverCommitted) {
      ReportUser reportUser = base.CreateInstance(neverCommitted) as ReportUser;
      if (neverCommitted) {
        IModelPropertyInternal idProperty = reportUser.GetProperty(CafeModelConstants.IdId, null, true) as IModelPropertyInternal;
        idProperty.Value = CreateGuid();
        idProperty.Modified = false;
      }

      return reportUser;
    }
  }
}
