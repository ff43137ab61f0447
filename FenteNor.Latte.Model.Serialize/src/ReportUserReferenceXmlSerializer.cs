/*
 * Serializes a user reference inside a report user group as a single Id entry, the only property
 * registered, so it carries nothing beyond the referenced identifier.
 */
using FenteNor.Cafe.Model;

using FenteNor.Cafe.Model.Serialize;
using FenteNor.Cafe.Platform;


using FenteNor.Cafe.DataTypes;
using FenteNor.Cafe.Model.Constants;

namespace FenteNor.Latte.Model.Serialize
{
    public class ReportUserReferenceXmlSerializer : XmlModelItemSerializer
    {
        public ReportUserReferenceXmlSerializer(IModelItemType modelItemType)
            : base(modelItemType)
        {
            //CompletePropertyDescription
            base.AddXmlModelPropertySerializer(CafeModelConstants.IdId, "Id", null, false, DataType.String);
            //EndOfPropertyDescription
        }
    }
}
