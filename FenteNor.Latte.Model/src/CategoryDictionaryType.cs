using System;
using FenteNor.Cafe.Model;
using FenteNor.Cafe.Platform;
using FenteNor.Cafe.DataTypes;

namespace FenteNor.Latte.Model
{
    /// <summary>
    /// Schema for CategoryDictionary. The property ids registered here are the keys its accessors
    /// read and write, so any change must be made in both places.
    /// </summary>
    public class CategoryDictionaryType : ModelItemType
    {
        public CategoryDictionaryType() : 
                base(typeof(CategoryDictionary), typeof(ICategoryDictionary))
        {
            // Changes the inherited model-id property: a fixed default id that is read-only and
            // persisted according to the parent's setting.
            IModelPropertyType modelIdPropertyType = this.GetPropertyType("C9E7033A-C611-4213-B6E0-3E1B7329C92B");
            modelIdPropertyType.PersistenceMode = PersistenceMode.Persistent;
            modelIdPropertyType.DefaultValue = "EB1F7C27-D3BE-4476-AB84-014AC87459B7";
            modelIdPropertyType.Accessibility = Accessibility.AllowRead;
            this.AddVersionNumberPropertyType(
                "0D7B5EEC-8416-49E1-A767-67C378A367CF", "VersionNumber", true);
            // The stored integer behind the derived ProductCode below. Its id must match the one
            // CategoryDictionary stamps in PreprocessCommit.
            this.AddPropertyType(
                "E02B654B-4476-4FAB-8910-A2752FD3D6AF", "ProductCodeNumber", DataType.Integer, 
                true, null, null, Accessibility.AllowFullAccess, true, true);
            this.AddDerivedValuePropertyType(
                "76303BDF-FEF4-4BEC-B9DE-87BC62004FFE", "ProductCode", DataType.Enum);
            this.AddVersionNumberPropertyType(
                "9D59FCED-A4FA-4C7A-B0D4-7EE5167F2C7C", "MinimumCompatibleVersionNumber", true);
            // Every category list, including the weekday descriptors, is saved to XML inside the
            // dictionary.
            this.AddListMapModelItemPropertyType("6078775E-FF5D-4CD6-8FC1-DD28170ECCEB", "WorkTypes", new WorkTypeType(), PersistenceMode.Owned, PersistenceMode.Owned, false);
            this.AddListMapModelItemPropertyType("DAB20D31-F56C-4277-81E5-3F72783F093F", "Projects", new ProjectType(), PersistenceMode.Owned, PersistenceMode.Owned, false);
            this.AddListMapModelItemPropertyType("56321013-C168-49B0-9254-1F1DCC225CA3", "CollaborationTypes", new CollaborationTypeType(), PersistenceMode.Owned, PersistenceMode.Owned, false);
            this.AddListMapModelItemPropertyType("63CA78DF-DF12-4726-8CDD-F2A430F3B18F", "Persons", new PersonType(), PersistenceMode.Owned, PersistenceMode.Owned, false);
            this.AddListMapModelItemPropertyType("D5BAA33D-E943-4279-9BEF-AC1F35D0AE05", "LeaveTypes", new LeaveTypeType(), PersistenceMode.Owned, PersistenceMode.Owned, false);
            this.AddListMapModelItemPropertyType("09F257A3-715A-470E-901C-13E1132D13A2", "HourlyRates", new HourlyRateType(), PersistenceMode.Owned, PersistenceMode.Owned, false);
            this.AddListMapModelItemPropertyType("C4F498E3-D7EA-4EDF-A5DB-AF4FE1D309FE", "WeekdayDescriptors", new WeekdayDescriptorType(), PersistenceMode.Owned, PersistenceMode.Owned, false);
        }
    }
}
