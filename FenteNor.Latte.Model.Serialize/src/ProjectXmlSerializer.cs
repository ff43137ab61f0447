/*
 * Declares the XML layout of a project item, including its localized name, cost center, parent
 * category and hourly rate. The parent and the hourly rate are stored as ID strings, not as nested
 * items.
 */
using FenteNor.Cafe.Model;

using FenteNor.Cafe.Model.Serialize;
using FenteNor.Cafe.Platform;


using FenteNor.Cafe.DataTypes;
using FenteNor.Cafe.Model.Constants;
using FenteNor.Latte.Model.Constants;

namespace FenteNor.Latte.Model.Serialize
{
    public class ProjectXmlSerializer : XmlModelItemSerializer
    {
        public ProjectXmlSerializer(IModelItemType modelItemType)
            : base(modelItemType)
        {
            //CompletePropertyDescription
            base.AddXmlModelPropertySerializer(CafeModelConstants.IdId, "Id", null, false, DataType.String);
            base.AddXmlModelPropertySerializer(CategoryConstants.IdNames, "Name", typeof(XmlLocalizedStringPropertySerializer), false, DataType.String);
            base.AddXmlModelPropertySerializer(CategoryConstants.IdIsVisible, "Visible", null, true, DataType.String);
            base.AddXmlModelPropertySerializer(CategoryConstants.IdComment, "Comment", null, false, DataType.String);
            // CostCenter and HourlyRateId use literal property IDs instead of constants, and both
            // are written as plain strings.
            base.AddXmlModelPropertySerializer("77EA803F-73F4-473A-8B00-20E39B4D1F72", "CostCenter", null, false, DataType.String);
            base.AddXmlModelPropertySerializer(CategoryConstants.IdCreationDate, "CreationDate", null, false, DataType.String);
            base.AddXmlModelPropertySerializer(CategoryConstants.IdUseCount, "UseCount", null, false, DataType.String);
            base.AddXmlModelPropertySerializer(CategoryConstants.IdModificationDateUtc, "ModificationDateUTC", null, false, DataType.String);
            base.AddXmlModelPropertySerializer(CategoryConstants.IdParentCategoryId, "ParentId", null, false, DataType.String);
            // The rate is kept here only as a string ID.
            base.AddXmlModelPropertySerializer("CCC78BAF-238A-4EF7-A919-D2F79DF02A4F", "HourlyRateId", null, false, DataType.String);
            //EndOfPropertyDescription
        }
    }
}
