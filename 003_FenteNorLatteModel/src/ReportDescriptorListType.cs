using System;
using FenteNor.Cafe;
using FenteNor.Cafe.DataTypes;
using FenteNor.Cafe.Model;
using FenteNor.Cafe.Model.Validation;

namespace FenteNor.Latte.Model {
  /// <summary>
  /// Item type for the single report descriptor list; its id is constant and is not stored, so
  /// every instance has the same fixed id.
  /// </summary>
  public class ReportDescriptorListType : ModelItemType {
    public ReportDescriptorListType() : base(typeof(ReportDescriptorList), typeof(IReportDescriptorList)) {
      IModelPropertyType idProp = GetPropertyType(CID.ModelItem.Id);
      idProp.PersistenceMode = PersistenceMode.Transient; //Constant
      idProp.DefaultValue = CID.ModelItem.ItemReportDescriptorListId;      

      AddVersionNumberPropertyType      (PID.ReportDescriptorList.VersionNumber,                       "VersionNumber",               true);                           
      // ProductCodeNumber is the stored form of ProductCode, which is registered last as a derived
      // value built from it.
      AddPropertyType                   (PID.ReportDescriptorList.ProductCodeNumber,     "ProductCodeNumber",   DataType.Integer,      true,      null, null, Accessibility.AllowFullAccess, true,  true, null);      
      AddVersionNumberPropertyType      (PID.ReportDescriptorList.MinimumCompatibleVersionNumber,      "MinimumCompatibleVersionNumber", true);
      AddPropertyType                   (PID.ReportDescriptorList.ModificationDateUtc,   "ModificationDateUtc", DataType.DateTime,     true,      null, null, Accessibility.AllowFullAccess, true,  false,  null);      
      // Descriptors are kept as stored child elements, each described by a ReportDescriptorType.
      AddListMapModelItemPropertyType   (PID.ReportDescriptorList.ReportDescriptors,         "ReportDescriptors",           new ReportDescriptorType(), PersistenceMode.Owned, PersistenceMode.Owned, true, (IModelPropertyValidator)null);
      AddDerivedValuePropertyType       (PID.ReportDescriptorList.ProductCode,               "ProductCode",                 DataType.Enum,     (IModelPropertyValidator)null);      
    }
  }
}
