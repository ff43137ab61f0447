using FenteNor.Cafe.Model;

using FenteNor.Cafe.Model.Serialize;
using FenteNor.Cafe.Platform;


using FenteNor.Cafe.DataTypes;

namespace FenteNor.Latte.Model.Serialize
{
    /// <summary>
    /// Writes only the Id, which refers to a user in the configuration's UserDescriptors list.
    /// </summary>
    public class ReportUserReferenceXmlSerializer : XmlModelItemSerializer
    {
        public ReportUserReferenceXmlSerializer(IModelItemType modelItemType)
            : base(modelItemType)
        {
            //CompletePropertyDescription
            base.AddXmlModelPropertySerializer("C9E7033A-C611-4213-B6E0-3E1B7329C92B", "Id", null, false, DataType.String);
            //EndOfPropertyDescription
        }
    }
}
