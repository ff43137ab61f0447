/*
 * Maps a category dictionary item to a single XML file whose root element is TipConfiguration:
 * three version attributes and seven item lists, each handled by its own item serializer. Where
 * the file lives depends on FolderFullName. When it is set, both the file and the root folder
 * resolve under it; when it is null or empty, they resolve under the directory the caller passes
 * in. Because GetFileFullName and GetRootFolderFullName make the same choice, the file always sits
 * directly inside the folder reported as root.
 */
using System;

using FenteNor.Cafe.Model;
using FenteNor.Cafe.Model.Serialize;

using System.IO;
using FenteNor.Cafe.DataTypes;
using FenteNor.Cafe.Platform;
using FenteNor.Latte.Model.Constants;

namespace FenteNor.Latte.Model.Serialize
{
	/// <summary>
	/// Implements IFolderModelItemSerializerInternal so that code holding this serializer can
	/// redirect its storage folder through FolderFullName.
	/// </summary>
	public class CategoryDictionaryXmlSerializer : XmlFileModelItemSerializer, IFolderModelItemSerializerInternal
	{
		/// <summary>
		/// Backing field for FolderFullName; null until set from outside, and null or empty means
		/// the caller's directory is used.
		/// </summary>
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
			this.AddXmlModelPropertySerializer(CategoryDictionaryConstants.IdVersionNumber, "tipVersion", typeof(XmlSimpleAttributeValuePropertySerializer), false, DataType.Unspecified);
			// The version and product code values are written as attributes of the root element,
			// not as child elements.
			this.AddXmlModelPropertySerializer(CategoryDictionaryConstants.IdProductCodeNumber, "productCode", typeof(XmlSimpleAttributeValuePropertySerializer), false, DataType.Unspecified);
			this.AddXmlModelPropertySerializer(CategoryDictionaryConstants.IdMinimumCompatibleVersionNumber, "tipMinCompatibleVersion", typeof(XmlSimpleAttributeValuePropertySerializer), false, DataType.Unspecified);
			// Each list is written as a container element holding one child element per item, for
			// example WorkTypes containing WorkType elements.
			this.AddXmlModelItemListMapPropertySerializer(CategoryDictionaryConstants.IdWorkTypes, "WorkTypes", "WorkType", typeof(IWorkType), typeof(WorkTypeXmlSerializer), false, false);
			this.AddXmlModelItemListMapPropertySerializer(CategoryDictionaryConstants.IdProjects, "Projects", "Project", typeof(IProject), typeof(ProjectXmlSerializer), false, false);
			// The XML names Teamworks and Teamwork differ from the property name; these strings
			// are the on-disk format, so changing them changes what existing files must contain.
			this.AddXmlModelItemListMapPropertySerializer(CategoryDictionaryConstants.IdCollaborationTypes, "Teamworks", "Teamwork", typeof(ICollaborationType), typeof(CollaborationTypeXmlSerializer), false, false);
			this.AddXmlModelItemListMapPropertySerializer(CategoryDictionaryConstants.IdPersons, "Persons", "Person", typeof(IPerson), typeof(PersonXmlSerializer), false, false);
			this.AddXmlModelItemListMapPropertySerializer(CategoryDictionaryConstants.IdLeaveTypes, "LeaveTypes", "LeaveType", typeof(ILeaveType), typeof(LeaveTypeXmlSerializer), false, false);
			this.AddXmlModelItemListMapPropertySerializer(CategoryDictionaryConstants.IdHourlyRates, "HourlyRates", "HourlyRate", typeof(IHourlyRate), typeof(HourlyRateXmlSerializer), false, false);
			this.AddXmlModelItemListMapPropertySerializer(CategoryDictionaryConstants.IdWeekdayDescriptors, "DayOfWeekDescriptors", "DayOfWeekDescriptor", typeof(IWeekdayDescriptor), typeof(WeekdayDescriptorXmlSerializer), false, false);
		}

		/// <summary>
		/// Setting a non-empty path here overrides the directoryInfo argument in both path methods
		/// below.
		/// </summary>
		public String FolderFullName
		{
			get { return this.folderFullName; }
			set { this.folderFullName = value; }
		}

		/// <summary>
		/// Returns the folder combined with the category dictionary file name; createDirectory is
		/// ignored, so no folder is created here.
		/// </summary>
		public override String GetFileFullName(IModelProperty parentProperty, ICafeDirectoryInfo directoryInfo, bool createDirectory)
		{
			String fileFullName = null;

			// IsNullOrEmpty treats an empty string the same as null, so both fall back to
			// directoryInfo.FullName.
			if (String.IsNullOrEmpty(this.FolderFullName))
			{
				fileFullName = Path.Combine(directoryInfo.FullName, WellKnownLatteXmlFileNames.CategoryDictionary);
			}
			else
			{
				fileFullName = Path.Combine(this.FolderFullName, WellKnownLatteXmlFileNames.CategoryDictionary);
			}

			// done
			return fileFullName;
		}

		/// <summary>
		/// Returns only the folder, using the same choice as GetFileFullName; createDirectory is
		/// not used.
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

		/// <summary>
		/// Name of the root XML element of the file.
		/// </summary>
		protected override String GetXmlRootNodeName()
		{
			return "TipConfiguration";
		}
	}
}
