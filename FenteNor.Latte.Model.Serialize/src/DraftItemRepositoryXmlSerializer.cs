/*
 * Maps the draft item repository to one XML file whose root element is DraftItemRepository. The
 * file holds version and product code attributes and seven item lists: activities, favorite
 * activities, work types, projects, persons, hourly rates and hourly rate exceptions. Each list is
 * delegated to the item serializer named for it. FolderFullName decides the location when
 * non-empty; otherwise the directory passed by the caller is used. GetFileFullName and
 * GetRootFolderFullName follow the same rule.
 */
using System;

using FenteNor.Cafe.DataTypes;
using FenteNor.Cafe.Model;
using FenteNor.Cafe.Model.Serialize;
using FenteNor.Cafe.Platform;

using System.IO;
using FenteNor.Latte.Model.Constants;

namespace FenteNor.Latte.Model.Serialize
{
	/// <summary>
	/// Implements IFolderModelItemSerializerInternal so its storage folder can be set and read
	/// through FolderFullName.
	/// </summary>
	public class DraftItemRepositoryXmlSerializer : XmlFileModelItemSerializer, IFolderModelItemSerializerInternal
	{
		/// <summary>
		/// Null until assigned; null or empty means the caller's directory is used.
		/// </summary>
		private String folderFullName;

		/// <summary>
		/// Initializes a new instance of the <see cref="DraftItemRepositoryXmlSerializer"/> class. This constructor is internal and not
		/// intended for application use. This method is invoked by TIP when a <see cref="DraftItemRepositoryXmlSerializer"/> item type
		/// needs to be instantiated.
		/// </summary>
		/// <param name="modelItemType">The model item type.</param>
		public DraftItemRepositoryXmlSerializer(ModelItemType modelItemType)
			: base(modelItemType)
		{
			// m_DraftItemRepository
			this.AddXmlModelPropertySerializer(DraftItemRepositoryConstants.IdVersionNumber, "tipVersion", typeof(XmlSimpleAttributeValuePropertySerializer), false, DataType.Unspecified);
			this.AddXmlModelPropertySerializer(DraftItemRepositoryConstants.IdProductCodeNumber, "productCode", typeof(XmlSimpleAttributeValuePropertySerializer), false, DataType.Unspecified);
			// Activities are stored as RecJob elements inside a RecJobs container.
			// FavoriteActivityListXmlSerializer uses the same element names for its favorite
			// activities, so the two formats share this element shape.
			this.AddXmlModelItemListMapPropertySerializer(DraftItemRepositoryConstants.IdActivities, "RecJobs", "RecJob", typeof(IActivity), typeof(ActivityXmlSerializer), false, false);
			// Favorite activities use FavoriteActivityXmlSerializer, which extends
			// ActivityXmlSerializer with extra fields.
			this.AddXmlModelItemListMapPropertySerializer(DraftItemRepositoryConstants.IdFavoriteActivities, "FavoriteActivities", "FavoriteActivity", typeof(IFavoriteActivity), typeof(FavoriteActivityXmlSerializer), false, false);
			this.AddXmlModelItemListMapPropertySerializer(DraftItemRepositoryConstants.IdWorkTypes, "WorkTypes", "WorkType", typeof(IWorkType), typeof(WorkTypeXmlSerializer), false, false);
			this.AddXmlModelItemListMapPropertySerializer(DraftItemRepositoryConstants.IdProjects, "Projects", "Project", typeof(IProject), typeof(ProjectXmlSerializer), false, false);
			this.AddXmlModelItemListMapPropertySerializer(DraftItemRepositoryConstants.IdPersons, "Persons", "Person", typeof(IPerson), typeof(PersonXmlSerializer), false, false);
			this.AddXmlModelItemListMapPropertySerializer(DraftItemRepositoryConstants.IdHourlyRates, "HourlyRates", "HourlyRate", typeof(IHourlyRate), typeof(HourlyRateXmlSerializer), false, false);
			// No minimum compatible version attribute is mapped here, unlike the category
			// dictionary file.
			this.AddXmlModelItemListMapPropertySerializer(DraftItemRepositoryConstants.IdHourlyRateExceptions, "HourlyRateExceptions", "HourlyRateException", typeof(IHourlyRateException), typeof(HourlyRateExceptionXmlSerializer), false, false);
		}

		public String FolderFullName
		{
			get { return this.folderFullName; }
			set { this.folderFullName = value; }
		}

		/// <summary>
		/// Example: if FolderFullName is empty and directoryInfo.FullName is D, the result is D
		/// combined with the draft repository file name; createDirectory is ignored.
		/// </summary>
		public override string GetFileFullName(IModelProperty parentProperty, ICafeDirectoryInfo directoryInfo, bool createDirectory)
		{
			String fileFullName = null;

			// IsNullOrEmpty makes an empty string behave like null.
			if (String.IsNullOrEmpty(this.FolderFullName))
			{
				fileFullName = Path.Combine(directoryInfo.FullName, WellKnownLatteXmlFileNames.DraftItemRepository);
			}
			else
			{
				fileFullName = Path.Combine(this.FolderFullName, WellKnownLatteXmlFileNames.DraftItemRepository);
			}

			// done
			return fileFullName;
		}

		/// <summary>
		/// Returns the folder that GetFileFullName would combine with the file name.
		/// </summary>
		public override String GetRootFolderFullName(IModelProperty parentProperty, ICafeDirectoryInfo directoryInfo, bool createDirectory)
		{
			String folderFullName = null;

			if (String.IsNullOrEmpty(this.FolderFullName))
			{
				folderFullName = directoryInfo.FullName;
			}
			else
			{
				folderFullName = this.FolderFullName;
			}

			// done
			return folderFullName;
		}


		/// <summary>
		/// Root element name of the repository file.
		/// </summary>
		protected override String GetXmlRootNodeName()
		{
			return "DraftItemRepository";
		}
	}
}
