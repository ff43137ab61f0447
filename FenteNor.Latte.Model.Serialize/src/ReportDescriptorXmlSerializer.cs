/*
 * Declares the XML layout of one report descriptor, with its ID, title, user group ID and icon
 * name all stored as strings. ReportDescriptorListXmlSerializer uses it for each ReportDescriptor
 * entry of its list.
 */
using FenteNor.Cafe.Model;

using FenteNor.Cafe.Model.Serialize;
using FenteNor.Cafe.Platform;


using FenteNor.Cafe.DataTypes;
using FenteNor.Cafe.Model.Constants;
using FenteNor.Latte.Model.Constants;

namespace FenteNor.Latte.Model.Serialize
{
    public class ReportDescriptorXmlSerializer : XmlModelItemSerializer
    {
        public ReportDescriptorXmlSerializer(IModelItemType modelItemType)
            : base(modelItemType)
        {
            //CompletePropertyDescription
            base.AddXmlModelPropertySerializer(CafeModelConstants.IdId, "Id", null, false, DataType.String);
            base.AddXmlModelPropertySerializer(ReportDescriptorConstants.IdTitle, "Title", null, false, DataType.String);
            // The user group is kept as a UserGroupId string reference, not as a nested group
            // item.
            base.AddXmlModelPropertySerializer(ReportDescriptorConstants.IdReportUserGroupId, "UserGroupId", null, false, DataType.String);
            base.AddXmlModelPropertySerializer(ReportDescriptorConstants.IdIconName, "IconName", null, false, DataType.String);
            //EndOfPropertyDescription
        }



    }
}
