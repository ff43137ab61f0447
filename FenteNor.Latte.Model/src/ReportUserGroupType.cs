/*
 * Defines the schema of a report user group: a name, an owned list-map of user references, a
 * modification date and the derived IsAllUsersGroup flag. Both constructors run Init so subtypes
 * share the same properties. CreateInstance gives never-committed groups a fresh GUID id.
 */
using FenteNor.Cafe;
using FenteNor.Cafe.DataTypes;
using FenteNor.Cafe.Model;
using FenteNor.Cafe.Model.Validation;
using FenteNor.Latte.Model.Validation;
using FenteNor.Cafe.Model.Constants;
using FenteNor.Latte.Model.Constants;

namespace FenteNor.Latte.Model {
  public class ReportUserGroupType : ListModelItemType {
    public ReportUserGroupType() : base(typeof(ReportUserGroup), typeof(IReportUserGroup)) {
      Init();
    }

    public ReportUserGroupType(System.Type type, System.Type typeInModelItemCollection) : base(type, typeInModelItemCollection) {
      Init();
    }

    private void Init() {
      AddPropertyType                 (ReportUserGroupConstants.IdName,                          "Name",                         DataType.String,        true,  null, null, Accessibility.AllowFullAccess, false, true, null);      
      // Each reference follows ReportUserReferenceType, and ReportUserReferencesValidator checks
      // the list as a whole.
      AddListMapModelItemPropertyType (ReportUserGroupConstants.IdReportUserReferences,          "ReportUserReferences",         new ReportUserReferenceType(), PersistenceMode.Owned, PersistenceMode.Owned, false,
                                                                                                                                                                                        new ReportUserReferencesValidator());
      AddPropertyType                 (ReportUserGroupConstants.IdModificationDateUtc,           "ModificationDateUtc",          DataType.DateTime,        true,  null, null, Accessibility.AllowFullAccess, true, true, null);      
      // No value is stored; ReportUserGroup computes it by comparing its Id with the well-known
      // all-users id.
      AddDerivedValuePropertyType     (ReportUserGroupConstants.IdIsAllUsersGroup,               "IsAllUsersGroup",              DataType.Boolean,              null);      
    }

    public override IModelItem CreateInstance(bool neverCommitted) {
      ReportUserGroup reportUserGroup = base.CreateInstance(neverCommitted) as ReportUserGroup;
      if (neverCommitted) {
        IModelPropertyInternal idProperty = reportUserGroup.GetProperty(CafeModelConstants.IdId, null, true) as IModelPropertyInternal;
        idProperty.Value = CreateGuid();
        // Clearing Modified keeps the generated id from counting as a change; groups created with
        // neverCommitted false get no id here.
        idProperty.Modified = false;
      }

      return reportUserGroup;
    }
  }
}
