using FenteNor.Cafe.Model;

using FenteNor.Cafe.Model.Serialize;
using FenteNor.Cafe.Platform;


using FenteNor.Cafe.DataTypes;
using FenteNor.Cafe.Model.Constants;

namespace FenteNor.Latte.Model.Serialize
{
    /// <summary>
    /// Describes how one report entry in the favourites file is written to XML.
    /// </summary>
    public class ReportDescriptorXmlSerializer : XmlModelItemSerializer
    {
        public ReportDescriptorXmlSerializer(IModelItemType modelItemType)
            : base(modelItemType)
        {
            //CompletePropertyDescription
            base.AddXmlModelPropertySerializer(CafeModelConstants.IdId, "Id", null, false, DataType.String);
            base.AddXmlModelPropertySerializer("059F2926-96A5-4764-B888-D21E5D9EAA74", "Title", null, false, DataType.String);
            // UserGroupId holds a group Id as text, which matches the Id of a GroupDescriptor in
            // the report configuration.
            base.AddXmlModelPropertySerializer("3D1F2C7E-1A58-4637-93E7-34169F61FCCB", "UserGroupId", null, false, DataType.String);
            base.AddXmlModelPropertySerializer("355F5EE9-EAC6-4BC9-B111-2D1DA23020F4", "IconName", null, false, DataType.String);
            //EndOfPropertyDescription
        }



    }
}
