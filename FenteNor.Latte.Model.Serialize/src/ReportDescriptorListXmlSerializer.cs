/*
 * Stores one list of report descriptors per side pane tab. Each list goes in its own XML file
 * under root ReportDescriptors, named by the tab's FileName and placed in the parent folder
 * serializer's folder. On load, PreloadIdentifier sets the list's Id from the file name. On
 * commit, PreprocessCommit picks a free file name when the tab has none, so Id and FileName stay
 * in step. GetParentPersistenceObject supplies the directory that PreprocessCommit probes.
 */
using FenteNor.Cafe.Model;

using FenteNor.Cafe.Model.Serialize;
using FenteNor.Cafe.Platform;
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;


using FenteNor.Cafe.DataTypes;
using FenteNor.Cafe.Model.Constants;
using FenteNor.Latte.Model.Constants;

namespace FenteNor.Latte.Model.Serialize
{
    public class ReportDescriptorListXmlSerializer : XmlFileModelItemSerializer
    {
        public ReportDescriptorListXmlSerializer(IModelItemType modelItemType)
            : base(modelItemType)
        {
            //CompletePropertyDescription
            base.AddXmlModelPropertySerializer("303DF114-DE20-4938-B11E-45388033D135", "tipVersion", typeof(XmlSimpleAttributeValuePropertySerializer), false, DataType.String);
            base.AddXmlModelPropertySerializer("62F7FD9E-157A-42EF-A3F8-8CCA7C9FF874", "productCode", typeof(XmlSimpleAttributeValuePropertySerializer), false, DataType.String);
            base.AddXmlModelPropertySerializer("B8AAFE49-2FE5-470E-9276-4320BE0C5A9F", "tipMinCompatibleVersion", typeof(XmlSimpleAttributeValuePropertySerializer), false, DataType.String);
            // LastWriteTimeUtc is added with FilePropertySerializer through
            // AddModelPropertySerializer, not as an XML entry.
            base.AddModelPropertySerializer("665329FF-6901-45B1-8B10-E8D490F898D2", "LastWriteTimeUtc", typeof(FilePropertySerializer), true);
            base.AddXmlModelItemListMapPropertySerializer("6246EAB2-BC04-4D82-99CC-5C88B154401F", "ReportDescriptors", "ReportDescriptor", typeof(IReportDescriptor), typeof(ReportDescriptorXmlSerializer), true, false);
            //EndOfPropertyDescription
        }

        /// <summary>
        /// Runs the base first, then overwrites Id with the file name without its extension; for
        /// example, a file named Reports7.xml gives Id Reports7. When persistenceObject is null or
        /// its root is not an ICafeFileInfo, the Id set by the base stays.
        /// </summary>
        public override void PreloadIdentifier(IModelItemInternal item, IModelPropertyInternal parentProperty, PersistenceObject persistenceObject)
        {
            base.PreloadIdentifier(item, parentProperty, persistenceObject);
            //Id is the file name of the report
            ICafeFileInfo fileInfo = (persistenceObject != null ? persistenceObject.RootPersistenceObject : null) as ICafeFileInfo;
            if (fileInfo != null)
            {
                var idProperty = item.GetProperty(CafeModelConstants.IdId, null, true) as IModelPropertyInternal;
                idProperty.ValueInternal = Path.GetFileNameWithoutExtension(fileInfo.FullName);
            }
        }


        #region Files description

        /// <summary>
        /// Expects parentProperty to belong to a ReportViewSidePaneTabDescriptor. Returns null
        /// while the tab has no FileName or there is no parent folder serializer. Otherwise it
        /// joins FileName to the parent's FolderFullName, or to directoryInfo.FullName when that is
        /// empty.
        /// </summary>
        public override string GetFileFullName(IModelProperty parentProperty, ICafeDirectoryInfo directoryInfo, bool createDirectory)
        {
            String fileFullName = null;
            var reportViewSidePaneTabDescriptor = (parentProperty as IModelPropertyInternal).ParentObject as ReportViewSidePaneTabDescriptor;
            if (!String.IsNullOrEmpty(reportViewSidePaneTabDescriptor.FileName))
            {
                var parentFolder = GetParentFolderModelItemSerializerInternal();
                if (parentFolder != null)
                {
                    if (String.IsNullOrEmpty(parentFolder.FolderFullName))
                        fileFullName = Path.Combine(directoryInfo.FullName, reportViewSidePaneTabDescriptor.FileName);
                    else
                        fileFullName = Path.Combine(parentFolder.FolderFullName, reportViewSidePaneTabDescriptor.FileName);
                }
            }
            return fileFullName;
        }

        /// <summary>
        /// Uses the same folder rule as GetFileFullName, without the file name, and returns null
        /// when there is no parent folder serializer.
        /// </summary>
        public override string GetRootFolderFullName(IModelProperty parentProperty, ICafeDirectoryInfo directoryInfo, bool createDirectory)
        {
            string folderFullName = null;
            var parentFolder = GetParentFolderModelItemSerializerInternal();
            if (parentFolder != null)
            {
                if (String.IsNullOrEmpty(parentFolder.FolderFullName))
                    folderFullName = directoryInfo.FullName;
                else
                    folderFullName = parentFolder.FolderFullName;
            }
            return folderFullName;
        }
        #endregion

        protected override string GetXmlRootNodeName()
        {
            return "ReportDescriptors";
        }

        /// <summary>
        /// Walks seven ParentObject links up from parentProperty and treats that ancestor as a
        /// model item. It then asks that item type's own serializer for its persistence object,
        /// passing false. If the nesting depth of this list in the model changes, the cast here
        /// breaks.
        /// </summary>
        protected override object GetParentPersistenceObject(IModelPropertyInternal parentProperty)
        {
            var reportDescriptorListItem = ((INamedModelObjectInternal)parentProperty).ParentObject.ParentObject.ParentObject.ParentObject.ParentObject.ParentObject.ParentObject as IModelItemInternal;
            var reportDescriptorListItemSerializer = (((IModelItem)reportDescriptorListItem).ItemType.ItemSerializer as IModelItemSerializerInternal);
            return reportDescriptorListItemSerializer.GetCreatePersistenceObject(reportDescriptorListItem, false);
        }

        /// <summary>
        /// The base result is returned unchanged. The name selection below runs only for a non-null
        /// item whose tab has no FileName yet.
        /// </summary>
        public override bool PreprocessCommit(IModelItemInternal item, IModelPropertyInternal parentProperty)
        {
            var preprocessCommitResult = base.PreprocessCommit(item, parentProperty);
            if (item != null)
            {
                var reportViewSidePaneTabDescriptor = ((INamedModelObjectInternal)parentProperty).ParentObject as ReportViewSidePaneTabDescriptor;
                var fileNameProperty = reportViewSidePaneTabDescriptor.GetProperty(ReportViewSidePaneTabDescriptorConstants.IdFileName, null, true) as IModelPropertyInternal;
                if (String.IsNullOrEmpty(fileNameProperty.Value as String))
                {
                    //select a filename
                    var existingFiles = new HashSet<String>();
                    // Collects the FileName of every tab on the side pane descriptor four
                    // ParentObject levels up, so names already claimed by other tabs are avoided
                    // even when no file exists for them yet.
                    var iSidePanePage = (((ReportViewSidePaneTabDescriptor)reportViewSidePaneTabDescriptor).ParentObject.ParentObject.ParentObject.ParentObject as IReportViewSidePaneDescriptor);
                    foreach (var page in iSidePanePage.SidePaneTabDescriptors)
                    {
                        var pageObject = ((ReportViewSidePaneTabDescriptor)page);
                        if (!String.IsNullOrEmpty(pageObject.FileName))
                            existingFiles.Add(pageObject.FileName);
                    }
                    var directoryInfo = GetParentPersistenceObject(parentProperty) as ICafeDirectoryInfo;
                    int i = 0;
                    string fileName = null;
                    string fullFileName;
                    // Tries the prefix alone first, then the prefix with 1, 2 and so on. Example:
                    // if the unnumbered file exists on disk and the name with 1 is claimed by
                    // another tab, the loop stops at the name with 2.
                    do
                    {
                        fileName = WellKnownLatteXmlFileNames.ReportDescriptorsPrefix + ((i == 0) ? "" : i.ToString()) + ".xml";
                        fullFileName = Path.Combine(directoryInfo.FullName, fileName);
                        i += 1;
                    } while (File.Exists(fullFileName) || existingFiles.Contains(fileName));
                    // Id becomes the chosen name without .xml, which matches what
                    // PreloadIdentifier derives when the file is read back. The FileName property
                    // is marked for commit along with it.
                    var idProperty = item.GetProperty(CafeModelConstants.IdId, null, true) as IModelPropertyInternal;
                    idProperty.ValueInternal = Path.GetFileNameWithoutExtension(fullFileName);
                    fileNameProperty.Value = fileName;
                    ((IModelObjectInternal)fileNameProperty).MarkedForCommit = true;
                }
            }
            return preprocessCommitResult;
        }
    }
}
