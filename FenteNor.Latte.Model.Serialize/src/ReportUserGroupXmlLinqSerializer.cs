/*
 * Declares the XML layout of a report user group: an ID, a name, a nested UserReferences list and
 * a modification time. ReportConfigurationXmlSerializer uses it for its GroupDescriptors list.
 */
using FenteNor.Cafe.Model;

using FenteNor.Cafe.Model.Serialize;
using FenteNor.Cafe.Platform;


using FenteNor.Cafe.DataTypes;
using FenteNor.Cafe.Model.Constants;

namespace FenteNor.Latte.Model.Serialize
{
    public class ReportUserGroupXmlLinqSerializer : XmlModelItemSerializer
    {
        public ReportUserGroupXmlLinqSerializer(IModelItemType modelItemType)
            : base(modelItemType)
        {
            //CompletePropertyDescription
            base.AddXmlModelPropertySerializer(CafeModelConstants.IdId, "Id", null, false, DataType.String);
            base.AddXmlModelPropertySerializer("F5C3A69C-EA1D-41E3-BCBB-3DD0AB5F9F14", "Name", null, false, DataType.String);
            // Members are stored as UserReference entries written by
            // ReportUserReferenceXmlSerializer, which carry only an Id, so users are referenced
            // and not copied into the group.
            base.AddXmlModelItemListMapPropertySerializer("34B04745-2797-427B-970C-5140E8ED3A5D", "UserReferences", "UserReference", typeof(IReportUserReference), typeof(ReportUserReferenceXmlSerializer), false, false);
            base.AddXmlModelPropertySerializer("B2CB051F-D6EE-45AE-B32D-FEEE42F75D40", "ModificationDateUTC", null, false, DataType.String);
            //EndOfPropertyDescription
        }
    }
}
