using System;
using FenteNor.Cafe.DataTypes;
using FenteNor.Cafe.Model;
using FenteNor.Cafe.Model.Serialize;
using FenteNor.Cafe.Platform;

namespace FenteNor.Latte.Model.Serialize
{
    /// <summary>
    /// Serializes the shared category dictionary as its own XML file whose root element is
    /// TipConfiguration.
    /// </summary>
    public class SharedCategoryDictionaryXmlSerializer : XmlFileModelItemSerializer, IFolderModelItemSerializerInternal
    {
        #region .. Constructors ..
        /// <summary>
        /// Version and product code are written as attributes of the root node, while each category
        /// list is written as a container element holding one child element per item.
        /// </summary>
        public SharedCategoryDictionaryXmlSerializer(ModelItemType modelItemType)
            : base(modelItemType)
        {
            // ModelProperty TipVersion
            this.AddXmlModelPropertySerializer(@"0D7B5EEC-8416-49E1-A767-67C378A367CF", @"tipVersion", typeof(XmlSimpleAttributeValuePropertySerializer),
                false, DataType.Object);

            // ModelProperty ProductCode
            this.AddXmlModelPropertySerializer(@"E02B654B-4476-4FAB-8910-A2752FD3D6AF", @"productCode", typeof(XmlSimpleAttributeValuePropertySerializer),
                false, DataType.Object);

            // ModelProperty MinCompatibleTipVersion
            this.AddXmlModelPropertySerializer(@"9D59FCED-A4FA-4C7A-B0D4-7EE5167F2C7C", @"tipMinCompatibleVersion", typeof(XmlSimpleAttributeValuePropertySerializer),
                false, DataType.Object);

            // ModelProperty WorkTypes
            this.AddXmlModelItemListMapPropertySerializer(@"6078775E-FF5D-4CD6-8FC1-DD28170ECCEB", @"WorkTypes", @"WorkType", typeof(IWorkType),
                typeof(SharedWorkTypeXmlSerializer), false, false);

            // ModelProperty Projects
            this.AddXmlModelItemListMapPropertySerializer(@"DAB20D31-F56C-4277-81E5-3F72783F093F", @"Projects", @"Project", typeof(IProject),
                typeof(SharedProjectXmlSerializer), false, false);

            // ModelProperty CollaborationTypes
            this.AddXmlModelItemListMapPropertySerializer(@"56321013-C168-49B0-9254-1F1DCC225CA3", @"Teamworks", @"Teamwork", typeof(ICollaborationType),
                typeof(SharedCollaborationTypeXmlSerializer), false, false);

            // ModelProperty Persons
            this.AddXmlModelItemListMapPropertySerializer(@"63CA78DF-DF12-4726-8CDD-F2A430F3B18F", @"Persons", @"Person", typeof(IPerson),
                typeof(SharedPersonXmlSerializer), false, false);

            // ModelProperty LeaveTypes
            this.AddXmlModelItemListMapPropertySerializer(@"D5BAA33D-E943-4279-9BEF-AC1F35D0AE05", @"LeaveTypes", @"LeaveType", typeof(ILeaveType),
                typeof(SharedLeaveTypeXmlSerializer), false, false);

            // ModelProperty HourlyRates
            this.AddXmlModelItemListMapPropertySerializer(@"09F257A3-715A-470E-901C-13E1132D13A2", @"HourlyRates", @"HourlyRate", typeof(IHourlyRate),
                typeof(SharedHourlyRateXmlSerializer), false, false);

            // ModelProperty WorkWeek
            this.AddXmlModelItemListMapPropertySerializer(@"C4F498E3-D7EA-4EDF-A5DB-AF4FE1D309FE", @"DayOfWeekDescriptors", @"DayOfWeekDescriptor", typeof(IWeekdayDescriptor),
                typeof(WeekdayDescriptorXmlSerializer), false, false);
        }
        #endregion

        #region .. Overriden Methods ..
        /// <summary>
        /// When this is set, it overrides the directory passed in by the caller for both the file
        /// path and the root folder.
        /// </summary>
        private string folderFullName = null;
        /// <summary>
        /// Gets/Sets the FolderFullName property.
        /// </summary>
        /// <value>The FolderFullName property value.</value>
        public string FolderFullName
        {
            get { return this.folderFullName; }
            set { this.folderFullName = value; }
        }

        
        /// <summary>
        /// The file name is always TipConfiguration.xml; only the folder varies, and
        /// createDirectory is not used here.
        /// </summary>
        public override string GetFileFullName(IModelProperty parentProperty, ICafeDirectoryInfo directoryInfo, bool createDirectory)
        {
            string folderFullName = null;
            if (string.IsNullOrEmpty(this.FolderFullName))
            {
                folderFullName = System.IO.Path.Combine(directoryInfo.FullName, "TipConfiguration.xml");
            }
            else
            {
                folderFullName = System.IO.Path.Combine(this.FolderFullName, "TipConfiguration.xml");
            }
            return folderFullName;
        }

        /// <summary>
        /// This must resolve to the same folder as GetFileFullName so the root folder and the file
        /// path stay consistent.
        /// </summary>
        public override string GetRootFolderFullName(IModelProperty parentProperty, ICafeDirectoryInfo directoryInfo, bool createDirectory)
        {
            string folderFullName = null;
            if (string.IsNullOrEmpty(this.FolderFullName))
            {
                folderFullName = directoryInfo.FullName;
            }
            else
            {
                folderFullName = this.FolderFullName;
            }
            return folderFullName;
        }

        /// <summary>
        /// This must stay in line with the fixed file name and with existing files, or saved
        /// dictionaries will not load.
        /// </summary>
        protected override string GetXmlRootNodeName()
        {
            return "TipConfiguration";
        }
        #endregion
    }
}
