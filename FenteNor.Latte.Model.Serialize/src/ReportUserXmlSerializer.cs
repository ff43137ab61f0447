/*
 * Declares the XML layout of one report user, with ID, name, data folder path and modification
 * time. ReportConfigurationXmlSerializer writes each entry of its UserDescriptors list with it.
 */
using FenteNor.Cafe.Model;

using FenteNor.Cafe.Model.Serialize;
using FenteNor.Cafe.Platform;


using FenteNor.Cafe.DataTypes;
using FenteNor.Cafe.Model.Constants;
using FenteNor.Latte.Model.Constants;

namespace FenteNor.Latte.Model.Serialize
{
    public class ReportUserXmlSerializer : XmlModelItemSerializer
    {
        public ReportUserXmlSerializer(IModelItemType modelItemType)
            : base(modelItemType)
        {
            //CompletePropertyDescription
            base.AddXmlModelPropertySerializer(CafeModelConstants.IdId, "Id", null, false, DataType.String);
            base.AddXmlModelPropertySerializer(ReportUserConstants.IdName, "Name", null, false, DataType.String);
            // The XML name DataDirPathName differs from the property constant's name, so renaming
            // either side changes which entry is read.
            base.AddXmlModelPropertySerializer(ReportUserConstants.IdDataFolderFullName, "DataDirPathName", null, false, DataType.String);
            base.AddXmlModelPropertySerializer(ReportUserConstants.IdModificationDateUtc, "ModificationDateUTC", null, false, DataType.String);
            //EndOfPropertyDescription
        }
    }
}
