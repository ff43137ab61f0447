/*
 * Defines the schema for the category dictionary: the constructor binds CategoryDictionary to
 * ICategoryDictionary and registers every property ID that CategoryDictionary reads and writes. It
 * reconfigures the inherited Id property and adds version metadata, an integer product code with a
 * derived enum view, and seven owned list-map properties, each given the item type used to create
 * its elements.
 */
using System;
using FenteNor.Cafe.Model;
using FenteNor.Cafe.Platform;
using FenteNor.Cafe.DataTypes;
using FenteNor.Cafe.Model.Constants;
using FenteNor.Latte.Model.Constants;

namespace FenteNor.Latte.Model
{
    public class CategoryDictionaryType : ModelItemType
    {
        public CategoryDictionaryType() : 
                base(typeof(CategoryDictionary), typeof(ICategoryDictionary))
        {
            // The Id property inherited from the base type is reconfigured so it is persisted,
            // defaults to the fixed category-dictionary ID and allows only reads.
            IModelPropertyType modelIdPropertyType = this.GetPropertyType(CafeModelConstants.IdId);
            modelIdPropertyType.PersistenceMode = PersistenceMode.Persistent;
            modelIdPropertyType.DefaultValue = LatteModelConstants.IdCategoryDictionary;
            modelIdPropertyType.Accessibility = Accessibility.AllowRead;
            this.AddVersionNumberPropertyType(
                CategoryDictionaryConstants.IdVersionNumber, "VersionNumber", true);
            this.AddPropertyType(
                CategoryDictionaryConstants.IdProductCodeNumber, "ProductCodeNumber", DataType.Integer, 
                true, null, null, Accessibility.AllowFullAccess, true, true);
            // ProductCode has no storage; CategoryDictionary derives it from ProductCodeNumber in
            // its derived-value overrides.
            this.AddDerivedValuePropertyType(
                CategoryDictionaryConstants.IdProductCode, "ProductCode", DataType.Enum);
            this.AddVersionNumberPropertyType(
                CategoryDictionaryConstants.IdMinimumCompatibleVersionNumber, "MinimumCompatibleVersionNumber", true);
            // Each list is owned under both persistence modes. Its element schema instance is what
            // CreateItem uses for the matching Create method in CategoryDictionary.
            this.AddListMapModelItemPropertyType(CategoryDictionaryConstants.IdWorkTypes, "WorkTypes", new WorkTypeType(), PersistenceMode.Owned, PersistenceMode.Owned, false);
            this.AddListMapModelItemPropertyType(CategoryDictionaryConstants.IdProjects, "Projects", new ProjectType(), PersistenceMode.Owned, PersistenceMode.Owned, false);
            this.AddListMapModelItemPropertyType(CategoryDictionaryConstants.IdCollaborationTypes, "CollaborationTypes", new CollaborationTypeType(), PersistenceMode.Owned, PersistenceMode.Owned, false);
            this.AddListMapModelItemPropertyType(CategoryDictionaryConstants.IdPersons, "Persons", new PersonType(), PersistenceMode.Owned, PersistenceMode.Owned, false);
            this.AddListMapModelItemPropertyType(CategoryDictionaryConstants.IdLeaveTypes, "LeaveTypes", new LeaveTypeType(), PersistenceMode.Owned, PersistenceMode.Owned, false);
            this.AddListMapModelItemPropertyType(CategoryDictionaryConstants.IdHourlyRates, "HourlyRates", new HourlyRateType(), PersistenceMode.Owned, PersistenceMode.Owned, false);
            this.AddListMapModelItemPropertyType(CategoryDictionaryConstants.IdWeekdayDescriptors, "WeekdayDescriptors", new WeekdayDescriptorType(), PersistenceMode.Owned, PersistenceMode.Owned, false);
        }
    }
}
