/*
 * Declares the XML layout of a leave-type item: its ID, localized name, visibility, paid flag,
 * description and modification time, each bound to a property ID for the base serializer.
 */
using FenteNor.Cafe.Model;

using FenteNor.Cafe.Model.Serialize;
using FenteNor.Cafe.Platform;


using FenteNor.Cafe.DataTypes;
using FenteNor.Cafe.Model.Constants;
using FenteNor.Latte.Model.Constants;

namespace FenteNor.Latte.Model.Serialize
{
    public class LeaveTypeXmlSerializer : XmlModelItemSerializer
    {
        public LeaveTypeXmlSerializer(IModelItemType modelItemType)
            : base(modelItemType)
        {
            //CompletePropertyDescription
            base.AddXmlModelPropertySerializer(CafeModelConstants.IdId, "Id", null, false, DataType.String);
            base.AddXmlModelPropertySerializer(CategoryConstants.IdNames, "Name", typeof(XmlLocalizedStringPropertySerializer), false, DataType.String);
            base.AddXmlModelPropertySerializer(CategoryConstants.IdIsVisible, "Visible", null, false, DataType.String);
            base.AddXmlModelPropertySerializer(LeaveTypeConstants.IdIsPaid, "Paid", null, true, DataType.String);
            // The comment property shared with other categories is written under the XML name
            // Description here, not Comment, so stored data for this type uses that name.
            base.AddXmlModelPropertySerializer(CategoryConstants.IdComment, "Description", null, true, DataType.String);
            base.AddXmlModelPropertySerializer(CategoryConstants.IdModificationDateUtc, "ModificationDateUTC", null, false, DataType.String);
            //EndOfPropertyDescription
        }
    }
}
