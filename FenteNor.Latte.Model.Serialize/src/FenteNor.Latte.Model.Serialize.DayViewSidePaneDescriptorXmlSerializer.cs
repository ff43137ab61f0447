using System;

using FenteNor.Cafe.DataTypes;
using FenteNor.Cafe.Model;
using FenteNor.Cafe.Model.Serialize;

using System.IO;

namespace FenteNor.Latte.Model.Serialize
{
	/// <summary>
	/// Maps the day-view side pane layout to "TipDayViewPanes.xml";
	/// FavoriteActivityListXmlSerializer uses its FolderFullName to place the favourites files.
	/// </summary>
	public class DayViewSidePaneDescriptorXmlSerializer : XmlFileModelItemSerializer, IFolderModelItemSerializerInternal
	{
		private String folderFullName;

		/// <summary>
		/// Initializes a new instance of the <see cref="DayViewSidePaneDescriptorXmlSerializer"/> class. This constructor is internal and not
		/// intended for application use. This method is invoked by TIP when a <see cref="DayViewSidePaneDescriptorXmlSerializer"/> item type
		/// needs to be instantiated.
		/// </summary>
		/// <param name="modelItemType">The model item type.</param>
		public DayViewSidePaneDescriptorXmlSerializer(IModelItemType modelItemType)
			: base(modelItemType)
		{
			// m_SidePaneDescriptor
			this.AddXmlModelPropertySerializer("862A15EE-4776-4E70-850C-45F15F4EC95B", "tipVersion", typeof(XmlSimpleAttributeValuePropertySerializer), false, DataType.Unspecified);
			this.AddXmlModelPropertySerializer("62D633CD-4A87-400D-9D58-D991851E1DA5", "productCode", typeof(XmlSimpleAttributeValuePropertySerializer), false, DataType.Unspecified);
			// LastWriteTimeUtc comes from the file through FilePropertySerializer, not from an XML
			// node.
			this.AddModelPropertySerializer("5BDA4B89-D2C5-486C-A45C-B5996AA153A4", "LastWriteTimeUtc", typeof(FilePropertySerializer), true);
			// Each pane tab is written as a "PaneDescriptor" by
			// DayViewSidePaneTabDescriptorXmlSerializer.
			this.AddXmlModelItemListMapPropertySerializer("A58E748E-3865-445F-86EC-9FB39999A7B5", "PaneDescriptors", "PaneDescriptor", typeof(IDayViewSidePaneTabDescriptor), typeof(DayViewSidePaneTabDescriptorXmlSerializer), true, true);
		}

		public String FolderFullName
		{
			get { return this.folderFullName; }
			set { this.folderFullName = value; }
		}

		/// <summary>
		/// Returns "TipDayViewPanes.xml" in FolderFullName if set, otherwise in directoryInfo; no
		/// folder is created.
		/// </summary>
		public override String GetFileFullName(IModelProperty parentProperty, FenteNor.Cafe.Platform.ICafeDirectoryInfo directoryInfo, bool createDirectory)
		{
			String fileFullName = null;

			if (String.IsNullOrEmpty(this.FolderFullName))
			{
				fileFullName = Path.Combine(directoryInfo.FullName, "TipDayViewPanes.xml");
			}
			else
			{
				fileFullName = Path.Combine(this.FolderFullName, "TipDayViewPanes.xml");
			}

			// done
			return fileFullName;
		}

		/// <summary>
		/// Favourite list files are resolved against this same folder.
		/// </summary>
		public override string GetRootFolderFullName(IModelProperty parentProperty, FenteNor.Cafe.Platform.ICafeDirectoryInfo directoryInfo, bool createDirectory)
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
			return "PaneDescriptors";
		}
	}
}
