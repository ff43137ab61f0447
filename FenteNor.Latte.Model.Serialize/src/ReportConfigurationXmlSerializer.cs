/*
 * Writes the report configuration to its own XML file with root TipRepConfiguration, holding user
 * and group descriptor lists plus tipVersion and productCode values. As a folder serializer it
 * exposes FolderFullName. When that is set, both path methods use it instead of the directory
 * passed in by the caller.
 */
using FenteNor.Cafe.Model;

using FenteNor.Cafe.Model.Serialize;
using FenteNor.Cafe.Platform;
using System;
using System.IO;


using FenteNor.Cafe.DataTypes;

namespace FenteNor.Latte.Model.Serialize
{
    public class ReportConfigurationXmlSerializer : XmlFileModelItemSerializer, IFolderModelItemSerializerInternal
    {
        public ReportConfigurationXmlSerializer(IModelItemType modelItemType)
            : base(modelItemType)
        {
            //CompletePropertyDescription
            base.AddXmlModelItemListMapPropertySerializer("D5D145B0-DBA5-4168-A725-15141D9A351C", "UserDescriptors", "UserDescriptor", typeof(IReportUser), typeof(ReportUserXmlSerializer), false, false);
            base.AddXmlModelItemListMapPropertySerializer("{A2F47DB-75B8-43D6-B80A-156A4466BDFA", "GroupDescriptors", "GroupDescriptor", typeof(IReportUserGroup), typeof(ReportUserGroupXmlLinqSerializer), false, false);
            // tipVersion and productCode go through XmlSimpleAttributeValuePropertySerializer
            // rather than passing null as the other entries do.
            base.AddXmlModelPropertySerializer("78597AFE-3883-4DEC-B5EE-73BE21E05566", "tipVersion", typeof(XmlSimpleAttributeValuePropertySerializer), false, DataType.String);
            base.AddXmlModelPropertySerializer("408919D8-1891-4656-BC4B-A123D8415CDD", "productCode", typeof(XmlSimpleAttributeValuePropertySerializer), false, DataType.String);
            //EndOfPropertyDescription

        }

        /// <summary>
        /// Folder that overrides the caller's directory. Null or empty means both path methods fall
        /// back to directoryInfo.FullName.
        /// </summary>
        public string FolderFullName
        {
            get;
            set;
        }


        /// <summary>
        /// Example: with FolderFullName empty, the file is C_CONFIG_FILE_NAME under
        /// directoryInfo.FullName. Once FolderFullName is set, directoryInfo is not read at all.
        /// </summary>
        public override string GetFileFullName(IModelProperty parentProperty, ICafeDirectoryInfo directoryInfo, bool createDirectory)
        {
            string fileFullName = null;
            if (String.IsNullOrEmpty(FolderFullName))
                fileFullName = Path.Combine(directoryInfo.FullName, C_CONFIG_FILE_NAME);
            else
                fileFullName = Path.Combine(FolderFullName, C_CONFIG_FILE_NAME);
            return fileFullName;
        }

        public override string GetRootFolderFullName(IModelProperty parentProperty, ICafeDirectoryInfo directoryInfo, bool createDirectory)
        {
            string folderFullName = null;
            if (String.IsNullOrEmpty(FolderFullName))
                folderFullName = directoryInfo.FullName;
            else
                folderFullName = FolderFullName;
            return folderFullName;
        }

        protected override string GetXmlRootNodeName()
        {
            return C_XML_ROOT_NODE_NAME;
        }


        /// <summary>
        /// Both path rules join this name to the chosen folder. Its text comes from
        /// WellKnownLatteXmlFileNames.
        /// </summary>
        public const string C_CONFIG_FILE_NAME = WellKnownLatteXmlFileNames.ReportConfiguration;
        private const string C_XML_ROOT_NODE_NAME = "TipRepConfiguration";

    }
}
