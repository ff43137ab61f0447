using System;

using FenteNor.Cafe.Model;
using FenteNor.Cafe.Model.Serialize;

using System.IO;
using FenteNor.Cafe.DataTypes;
using FenteNor.Cafe.Platform;

namespace FenteNor.Latte.Model.Serialize
{
	/// <summary>
	/// Maps the configuration to "TipConfiguration.xml", holding work types, projects, teamworks,
	/// persons, leave types, hourly rates and weekday descriptors.
	/// </summary>
	public class CategoryDictionaryXmlSerializer : XmlFileModelItemSerializer, IFolderModelItemSerializerInternal
	{
		private String folderFullName;

		/// <summary>
		/// Initializes a new instance of the <see cref="CategoryDictionaryXmlSerializer"/> class. This constructor is internal and not
		/// intended for application use. This method is invoked by TIP when a <see cref="CategoryDictionaryXmlSerializer"/> item type
		/// needs to be instantiated.
		/// </summary>
		/// <param name="modelItemType">The model item type.</param>
		public CategoryDictionaryXmlSerializer(ModelItemType modelItemType)
			: base(modelItemType)
		{
			// m_LeaveTypeDictionary
			this.AddXmlModelPropertySerializer("0D7B5EEC-8416-49E1-A767-67C378A367CF", "tipVersion", typeof(XmlSimpleAttributeValuePropertySerializer), false, DataType.Unspecified);
			this.AddXmlModelPropertySerializer("E02B654B-4476-4FAB-8910-A2752FD3D6AF", "productCode", typeof(XmlSimpleAttributeValuePropertySerializer), false, DataType.Unspecified);
			this.AddXmlModelPropertySerializer("9D59FCED-A4FA-4C7A-B0D4-7EE5167F2C7C", "tipMinCompatibleVersion", typeof(XmlSimpleAttributeValuePropertySerializer), false, DataType.Unspecified);
			// Each list is written as a container element with one child per item, for example
			// "WorkTypes" holding "WorkType" elements.
			this.AddXmlModelItemListMapPropertySerializer("6078775E-FF5D-4CD6-8FC1-DD28170ECCEB", "WorkTypes", "WorkType", typeof(IWorkType), typeof(WorkTypeXmlSerializer), false, false);
			this.AddXmlModelItemListMapPropertySerializer("DAB20D31-F56C-4277-81E5-3F72783F093F", "Projects", "Project", typeof(IProject), typeof(ProjectXmlSerializer), false, false);
			this.AddXmlModelItemListMapPropertySerializer("56321013-C168-49B0-9254-1F1DCC225CA3", "Teamworks", "Teamwork", typeof(ICollaborationType), typeof(CollaborationTypeXmlSerializer), false, false);
			this.AddXmlModelItemListMapPropertySerializer("63CA78DF-DF12-4726-8CDD-F2A430F3B18F", "Persons", "Person", typeof(IPerson), typeof(PersonXmlSerializer), false, false);
			this.AddXmlModelItemListMapPropertySerializer("D5BAA33D-E943-4279-9BEF-AC1F35D0AE05", "LeaveTypes", "LeaveType", typeof(ILeaveType), typeof(LeaveTypeXmlSerializer), false, false);
			this.AddXmlModelItemListMapPropertySerializer("09F257A3-715A-470E-901C-13E1132D13A2", "HourlyRates", "HourlyRate", typeof(IHourlyRate), typeof(HourlyRateXmlSerializer), false, false);
			this.AddXmlModelItemListMapPropertySerializer("C4F498E3-D7EA-4EDF-A5DB-AF4FE1D309FE", "DayOfWeekDescriptors", "DayOfWeekDescriptor", typeof(IWeekdayDescriptor), typeof(WeekdayDescriptorXmlSerializer), false, false);
		}

		/// <summary>
		/// Optional override folder; when null or empty, the directory passed in by the caller is
		/// used.
		/// </summary>
		public String FolderFullName
		{
			get { return this.folderFullName; }
			set { this.folderFullName = value; }
		}

		/// <summary>
		/// Returns "TipConfiguration.xml" in FolderFullName if set, otherwise in directoryInfo;
		/// createDirectory is ignored and no folder is created.
		/// </summary>
		public override String GetFileFullName(IModelProperty parentProperty, ICafeDirectoryInfo directoryInfo, bool createDirectory)
		{
			String fileFullName = null;

			if (String.IsNullOrEmpty(this.FolderFullName))
			{
				fileFullName = Path.Combine(directoryInfo.FullName, "TipConfiguration.xml");
			}
			else
			{
				fileFullName = Path.Combine(this.FolderFullName, "TipConfiguration.xml");
			}

			// done
			return fileFullName;
		}

		/// <summary>
		/// Returns the folder that holds the configuration file, using the same choice between
		/// FolderFullName and directoryInfo as GetFileFullName.
		/// </summary>
		public override String GetRootFolderFullName(IModelProperty parentProperty, ICafeDirectoryInfo directoryInfo, bool createDirectory)
		{
			String fileFullName = null;

			if (String.IsNullOrEmpty(this.FolderFullName))
			{
				fileFullName = directoryInfo.FullName;
			}
			else
			{
				fileFullName = this.FolderFullName;
			}

			// done
			return fileFullName;
		}

		protected override String GetXmlRootNodeName()
		{
			return "TipConfiguration";
		}
	}
}
