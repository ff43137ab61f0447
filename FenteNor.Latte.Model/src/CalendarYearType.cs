using System;
using FenteNor.Cafe.Model;
using FenteNor.Cafe.Platform;
using FenteNor.Cafe.DataTypes;

namespace FenteNor.Latte.Model
{
    /// <summary>
    /// Schema for a calendar year: version and product stamps like the category dictionary's, the
    /// year it refers to, and an XML-persisted list of its days.
    /// </summary>
    public class CalendarYearType : ModelItemType
    {
        public CalendarYearType() : 
                base(typeof(CalendarYear), typeof(ICalendarYear))
        {
            this.AddVersionNumberPropertyType("5A0D92F6-3A9E-406D-A704-6A26CAE41DEA", "VersionNumber", true);
            this.AddPropertyType(
                "BA3A9399-2119-424E-96FA-6F39BE4FF7B6", "ProductCodeNumber", DataType.Integer, 
                true, null, null, Accessibility.AllowFullAccess, true, true);
            // Derived from ProductCodeNumber; only the integer is stored, so the enum and the
            // number cannot disagree.
            this.AddDerivedValuePropertyType(
                "D789498D-B0C4-4492-94C8-C89E5F69734D", "ProductCode", DataType.Enum);
            this.AddVersionNumberPropertyType(
                "3BF21D78-1199-4CA1-84AB-D12C9E11ABDA", "MinimumCompatibleVersionNumber", true);
            // Refers to the model-id property, the same id that CategoryDictionaryType sets to a
            // fixed default.
            this.AddReferenceValuePropertyType("DBB78DA4-8F8C-46E8-9981-DD66CEBBA6AF", "Year", "C9E7033A-C611-4213-B6E0-3E1B7329C92B", DataType.Integer);
            this.AddListMapModelItemPropertyType("19283A3F-5E5E-46C3-B910-7EB30C555C08", "CalendarYearDays", new CalendarDayType(), PersistenceMode.Owned, PersistenceMode.Owned, false);
        }
    }
}
