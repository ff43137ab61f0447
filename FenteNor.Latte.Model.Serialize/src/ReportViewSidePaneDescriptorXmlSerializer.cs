/*
 * Writes the report view side pane descriptor to its own XML file with root PaneDescriptors,
 * holding tipVersion and productCode values, a file time and the list of tab descriptors. Like
 * ReportConfigurationXmlSerializer, it is a folder serializer. FolderFullName, when set, replaces
 * the caller's directory in both path methods.
 */
using FenteNor.Cafe.Model;

using FenteNor.Cafe.Model.Serialize;
using FenteNor.Cafe.Platform;
using System;
using System.IO;


using FenteNor.Cafe.DataTypes;
using FenteNor.Latte.Model.Constants;

namespace FenteNor.Latte.Model.Serialize
{
    public class ReportViewSidePaneDescriptorXmlSerializer : XmlFileModelItemSerializer, IFolderModelItemSerializerInternal
    {
        public ReportViewSidePaneDescriptorXmlSerializer(IModelItemType modelItemType)
            : base(modelItemType)
        {
            //CompletePropertyDescription
            base.AddXmlModelPropertySerializer(ReportViewSidePaneDescriptorConstants.IdVersionNumber, "tipVersion", typeof(XmlSimpleAttributeValuePropertySerializer), false, DataType.String);
            base.AddXmlModelPropertySerializer(ReportViewSidePaneDescriptorConstants.IdProductCodeNumber, "productCode", typeof(XmlSimpleAttributeValuePropertySerializer), false, DataType.String);
            // The modification time is bound to LastWriteTimeUtc through FilePropertySerializer,
            // not written as an XML entry.
            base.AddModelPropertySerializer(ReportViewSidePaneDescriptorConstants.IdModificationDateUtc, "LastWriteTimeUtc", typeof(FilePropertySerializer), true);
            // Tabs are written as PaneDescriptor entries inside a PaneDescriptors container, which
            // has the same name as the root node. This is the only list in these serializers that
            // passes true for both trailing flags.
            base.AddXmlModelItemListMapPropertySerializer(ReportViewSidePaneDescriptorConstants.IdSidePaneTabDescriptors, "PaneDescriptors", "PaneDescriptor", typeof(IReportViewSidePaneTabDescriptor), typeof(ReportViewSidePaneTabDescriptorXmlSerializer), true, true);
            //EndOfPropertyDescription

        }

        /// <summary>
        /// Folder that replaces directoryInfo in the path methods. Null or empty means use
        /// directoryInfo.FullName.
        /// </summary>
        public string FolderFullName
        {
            get;
            set;
        }


        /// <summary>
        /// Example: with FolderFullName set, the file is C_FILE_NAME in that folder, whatever
        /// directoryInfo points to.
        /// </summary>
        public override string GetFileFullName(IModelProperty parentProperty, ICafeDirectoryInfo directoryInfo, bool createDirectory)
        {
            string fileFullName = null;
            if (String.IsNullOrEmpty(FolderFullName))
                fileFullName = Path.Combine(directoryInfo.FullName, C_FILE_NAME);
            else
                fileFullName = Path.Combine(FolderFullName, C_FILE_NAME);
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

        public const string C_XML_ROOT_NODE_NAME = "PaneDescriptors";
        public const string C_FILE_NAME = WellKnownLatteXmlFileNames.ReportViewSidePaneDescriptor;
    }
}
