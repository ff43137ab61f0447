/*
 * Reads and writes the shared category dictionary as its own XML file, whose root element is
 * TipConfiguration. The constructor maps three version and product attributes and seven category
 * lists. Each list has a container element, an item element, an item interface and a per-item
 * serializer. GetFileFullName and GetRootFolderFullName both use FolderFullName when it is set,
 * and otherwise the directory the framework passes in. So the file always sits directly in the
 * folder those methods report.
 */
using System;
using FenteNor.Cafe.DataTypes;
using FenteNor.Cafe.Model;
using FenteNor.Cafe.Model.Serialize;
using FenteNor.Cafe.Platform;
using FenteNor.Latte.Model.Constants;

namespace FenteNor.Latte.Model.Serialize
{
    public class SharedCategoryDictionaryXmlSerializer : XmlFileModelItemSerializer, IFolderModelItemSerializerInternal
    {
        #region .. Constructors ..
        /// <summary>
        /// The three version and product values use XmlSimpleAttributeValuePropertySerializer,
        /// while the lists use container and item element names. Some XML names differ from the
        /// property names: collaboration types are stored under Teamworks and Teamwork, and weekday
        /// descriptors under DayOfWeekDescriptors. Most lists use the Shared serializer variants,
        /// but the weekday list uses the plain WeekdayDescriptorXmlSerializer.
        /// </summary>
        public SharedCategoryDictionaryXmlSerializer(ModelItemType modelItemType)
            : base(modelItemType)
        {
            // ModelProperty TipVersion
            this.AddXmlModelPropertySerializer(CategoryDictionaryConstants.IdVersionNumber, @"tipVersion", typeof(XmlSimpleAttributeValuePropertySerializer),
                false, DataType.Object);

            // ModelProperty ProductCode
            this.AddXmlModelPropertySerializer(CategoryDictionaryConstants.IdProductCodeNumber, @"productCode", typeof(XmlSimpleAttributeValuePropertySerializer),
                false, DataType.Object);

            // ModelProperty MinCompatibleTipVersion
            this.AddXmlModelPropertySerializer(CategoryDictionaryConstants.IdMinimumCompatibleVersionNumber, @"tipMinCompatibleVersion", typeof(XmlSimpleAttributeValuePropertySerializer),
                false, DataType.Object);

            // ModelProperty WorkTypes
            this.AddXmlModelItemListMapPropertySerializer(CategoryDictionaryConstants.IdWorkTypes, @"WorkTypes", @"WorkType", typeof(IWorkType),
                typeof(SharedWorkTypeXmlSerializer), false, false);

            // ModelProperty Projects
            this.AddXmlModelItemListMapPropertySerializer(CategoryDictionaryConstants.IdProjects, @"Projects", @"Project", typeof(IProject),
                typeof(SharedProjectXmlSerializer), false, false);

            // ModelProperty CollaborationTypes
            this.AddXmlModelItemListMapPropertySerializer(CategoryDictionaryConstants.IdCollaborationTypes, @"Teamworks", @"Teamwork", typeof(ICollaborationType),
                typeof(SharedCollaborationTypeXmlSerializer), false, false);

            // ModelProperty Persons
            this.AddXmlModelItemListMapPropertySerializer(CategoryDictionaryConstants.IdPersons, @"Persons", @"Person", typeof(IPerson),
                typeof(SharedPersonXmlSerializer), false, false);

            // ModelProperty LeaveTypes
            this.AddXmlModelItemListMapPropertySerializer(CategoryDictionaryConstants.IdLeaveTypes, @"LeaveTypes", @"LeaveType", typeof(ILeaveType),
                typeof(SharedLeaveTypeXmlSerializer), false, false);

            // ModelProperty HourlyRates
            this.AddXmlModelItemListMapPropertySerializer(CategoryDictionaryConstants.IdHourlyRates, @"HourlyRates", @"HourlyRate", typeof(IHourlyRate),
                typeof(SharedHourlyRateXmlSerializer), false, false);

            // ModelProperty WorkWeek
            this.AddXmlModelItemListMapPropertySerializer(CategoryDictionaryConstants.IdWeekdayDescriptors, @"DayOfWeekDescriptors", @"DayOfWeekDescriptor", typeof(IWeekdayDescriptor),
                typeof(WeekdayDescriptorXmlSerializer), false, false);
        }
        #endregion

        #region .. Overriden Methods ..
        /// <summary>
        /// Optional override for the folder that holds the file. Null or empty leaves the choice to
        /// the directory supplied with each call; any other value takes precedence over that
        /// directory.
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

        
        public override string GetFileFullName(IModelProperty parentProperty, ICafeDirectoryInfo directoryInfo, bool createDirectory)
        {
            string folderFullName = null;
            // IsNullOrEmpty treats an empty string the same as null. Example: with FolderFullName
            // unset and a directory whose FullName is D:\Data, the result is D:\Data joined with
            // the CategoryDictionary file name. With FolderFullName set to E:\Team, the result is
            // E:\Team joined with that name, and the supplied directory is not read at all.
            if (string.IsNullOrEmpty(this.FolderFullName))
            {
                folderFullName = System.IO.Path.Combine(directoryInfo.FullName, WellKnownLatteXmlFileNames.CategoryDictionary);
            }
            else
            {
                folderFullName = System.IO.Path.Combine(this.FolderFullName, WellKnownLatteXmlFileNames.CategoryDictionary);
            }
            return folderFullName;
        }

        /// <summary>
        /// Makes the same choice as GetFileFullName but returns the folder itself. The two results
        /// stay consistent only while both methods test FolderFullName in the same way.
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
        /// The root element name is a fixed literal and does not depend on the model item type
        /// passed to the constructor.
        /// </summary>
        protected override string GetXmlRootNodeName()
        {
            return "TipConfiguration";
        }
        #endregion
    }
}
