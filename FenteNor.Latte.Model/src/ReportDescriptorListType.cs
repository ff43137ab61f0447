/*
 * Defines the schema of a report descriptor list. The constructor ties ReportDescriptorList and
 * its interface to this type, then registers each property by id, name and data type.
 */
using System;
using FenteNor.Cafe;
using FenteNor.Cafe.DataTypes;
using FenteNor.Cafe.Model;
using FenteNor.Cafe.Model.Validation;
using FenteNor.Cafe.Model.Constants;
using FenteNor.Latte.Model.Constants;

namespace FenteNor.Latte.Model {
  public class ReportDescriptorListType : ModelItemType {
    public ReportDescriptorListType() : base(typeof(ReportDescriptorList), typeof(IReportDescriptorList)) {
      IModelPropertyType idProp = GetPropertyType(CafeModelConstants.IdId);
      idProp.PersistenceMode = PersistenceMode.Transient; //Constant
      // Every list takes this fixed default as its id.
      idProp.DefaultValue = ReportViewSidePaneTabDescriptorConstants.IdReportDescriptorList;      

      AddVersionNumberPropertyType      (ReportDescriptorListConstants.IdVersionNumber,                       "VersionNumber",               true);                           
      // ProductCodeNumber is the stored integer; ProductCode, registered below as a derived enum,
      // gets its value from it through ReportDescriptorList.
      AddPropertyType                   (ReportDescriptorListConstants.IdProductCodeNumber,     "ProductCodeNumber",   DataType.Integer,      true,      null, null, Accessibility.AllowFullAccess, true,  true, null);      
      AddVersionNumberPropertyType      (ReportDescriptorListConstants.IdMinimumCompatibleVersionNumber,      "MinimumCompatibleVersionNumber", true);
      AddPropertyType                   (ReportDescriptorListConstants.IdModificationDateUtc,   "ModificationDateUtc", DataType.DateTime,     true,      null, null, Accessibility.AllowFullAccess, true,  false,  null);      
      // The descriptors form an owned list-map whose items follow the ReportDescriptorType schema.
      AddListMapModelItemPropertyType   (ReportDescriptorListConstants.IdReportDescriptors,         "ReportDescriptors",           new ReportDescriptorType(), PersistenceMode.Owned, PersistenceMode.Owned, true, (IModelPropertyValidator)null);
      AddDerivedValuePropertyType       (ReportDescriptorListConstants.IdProductCode,               "ProductCode",                 DataType.Enum,     (IModelPropertyValidator)null);      
    }
  }
}
