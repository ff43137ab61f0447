/*
 * Serializes an item through a single mapping from the shared ID property to the XML name Id, so
 * only the identifier is registered for reading and writing.
 */
using FenteNor.Cafe.Model;

using FenteNor.Cafe.Model.Serialize;
using FenteNor.Cafe.Platform;


using FenteNor.Cafe.DataTypes;
using FenteNor.Cafe.Model.Constants;

namespace FenteNor.Latte.Model.Serialize
{
    public class PersonIdXmlSerializer : XmlModelItemSerializer
    {
        public PersonIdXmlSerializer(IModelItemType modelItemType)
            : base(modelItemType)
        {
            //CompletePropertyDescription
            base.AddXmlModelPropertySerializer(CafeModelConstants.IdId, "Id", null, false, DataType.String);
            //EndOfPropertyDescription
        }
    }
}
