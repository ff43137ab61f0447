using FenteNor.Cafe.Model;

using FenteNor.Cafe.Model.Serialize;
using FenteNor.Cafe.Platform;


using FenteNor.Cafe.DataTypes;
using FenteNor.Cafe.Model.Constants;

namespace FenteNor.Latte.Model.Serialize
{
    /// <summary>
    /// Describes how a report user is written, including the path of that user's data folder.
    /// </summary>
    public class ReportUserXmlSerializer : XmlModelItemSerializer
    {
        public ReportUserXmlSerializer(IModelItemType modelItemType)
            : base(modelItemType)
        {
            //CompletePropertyDescription
            base.AddXmlModelPropertySerializer(CafeModelConstants.IdId, "Id", null, false, DataType.String);
            base.AddXmlModelPropertySerializer("5E4D8B07-6C73-4813-8D7C-3E433C899B74", "Name", null, false, DataType.String);
            base.AddXmlModelPropertySerializer("D3FFCC0C-3325-4FE6-9012-FC63E3D68A9B", "DataDirPathName", null, false, DataType.String);
            // This ModificationDateUTC GUID is different from the one the other model serializers
            // use.
            base.AddXmlModelPropertySerializer("524F8DA0-E0FE-41DA-857B-468EB08958EE", "ModificationDateUTC", null, false, DataType.String);
            //EndOfPropertyDescription
        }
    }
}
