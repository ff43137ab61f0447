using System;

using FenteNor.Cafe.DataTypes;
using FenteNor.Cafe.Model;
using FenteNor.Cafe.Model.Serialize;
using FenteNor.Cafe.Platform;

using System.IO;

namespace FenteNor.Latte.Model.Serialize
{
	/// <summary>
	/// Maps draft items to "TipDraftItemRepository.xml", storing recurring jobs, favourites and
	/// their own copies of work types, projects, persons, rates and rate exceptions.
	/// </summary>
	public class DraftItemRepositoryXmlSerializer : XmlFileModelItemSerializer, IFolderModelItemSerializerInternal
	{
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
			this.AddXmlModelPropertySerializer("21623483-2FB3-42EE-9543-EA1BA343DA8B", "tipVersion", typeof(XmlSimpleAttributeValuePropertySerializer), false, DataType.Unspecified);
			this.AddXmlModelPropertySerializer("20A5C120-1E53-4D28-BA8B-690CF13F15A0", "productCode", typeof(XmlSimpleAttributeValuePropertySerializer), false, DataType.Unspecified);
			// Recurring jobs are written as "RecJob" elements by ActivityXmlSerializer.
			this.AddXmlModelItemListMapPropertySerializer("C8DE89D7-2546-4F9D-8FE7-F1331F9E80FE", "RecJobs", "RecJob", typeof(IActivity), typeof(ActivityXmlSerializer), false, false);
			this.AddXmlModelItemListMapPropertySerializer("8CDCDB4E-8FD5-4A5E-9579-86DED3F93A5D", "FavoriteActivities", "FavoriteActivity", typeof(IFavoriteActivity), typeof(FavoriteActivityXmlSerializer), false, false);
			this.AddXmlModelItemListMapPropertySerializer("2B45F8FB-C708-4C9C-9F5F-F114D25FD5CA", "WorkTypes", "WorkType", typeof(IWorkType), typeof(WorkTypeXmlSerializer), false, false);
			this.AddXmlModelItemListMapPropertySerializer("ECFEA5DB-CB29-4822-BFC6-01AF5550CC9A", "Projects", "Project", typeof(IProject), typeof(ProjectXmlSerializer), false, false);
			this.AddXmlModelItemListMapPropertySerializer("995FE45D-672F-4F8C-983E-4CD4FAEB85BB", "Persons", "Person", typeof(IPerson), typeof(PersonXmlSerializer), false, false);
			this.AddXmlModelItemListMapPropertySerializer("ADF89D4F-1584-4B6D-9637-ED56F661ED76", "HourlyRates", "HourlyRate", typeof(IHourlyRate), typeof(HourlyRateXmlSerializer), false, false);
			this.AddXmlModelItemListMapPropertySerializer("6898466E-1B1A-4F8E-B7AC-D5050E6CD481", "HourlyRateExceptions", "HourlyRateException", typeof(IHourlyRateException), typeof(HourlyRateExceptionXmlSerializer), false, false);
		}

		public String FolderFullName
		{
			get { return this.folderFullName; }
			set { this.folderFullName = value; }
		}

		/// <summary>
		/// Returns "TipDraftItemRepository.xml" in FolderFullName if set, otherwise in
		/// directoryInfo.
		/// </summary>
		public override string GetFileFullName(IModelProperty parentProperty, ICafeDirectoryInfo directoryInfo, bool createDirectory)
		{
			String fileFullName = null;

			if (String.IsNullOrEmpty(this.FolderFullName))
			{
				fileFullName = Path.Combine(directoryInfo.FullName, "TipDraftItemRepository.xml");
			}
			else
			{
				fileFullName = Path.Combine(this.FolderFullName, "TipDraftItemRepository.xml");
			}

			// done
			return fileFullName;
		}

		/// <summary>
		/// Returns the folder holding the repository file, chosen in the same way as
		/// GetFileFullName.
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


		protected override String GetXmlRootNodeName()
		{
			return "DraftItemRepository";
		}
	}
}
