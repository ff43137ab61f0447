/*
 * Maps the day view side pane descriptor to its own XML file whose root element is
 * PaneDescriptors. The file holds version and product code attributes and a list of tab
 * descriptors, each written by DayViewSidePaneTabDescriptorXmlSerializer. The modification time is
 * mapped through a file property serializer rather than an XML one. As in the other folder
 * serializers, FolderFullName overrides the caller's directory when non-empty, and the file and
 * root folder paths use the same rule.
 */
using System;

using FenteNor.Cafe.DataTypes;
using FenteNor.Cafe.Model;
using FenteNor.Cafe.Model.Serialize;

using System.IO;
using FenteNor.Latte.Model.Constants;

namespace FenteNor.Latte.Model.Serialize
{
	/// <summary>
	/// Exposes FolderFullName through IFolderModelItemSerializerInternal, so code that reaches this
	/// serializer as a parent can read the folder it uses.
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
			this.AddXmlModelPropertySerializer(DayViewSidePaneDescriptorConstants.IdVersionNumber, "tipVersion", typeof(XmlSimpleAttributeValuePropertySerializer), false, DataType.Unspecified);
			this.AddXmlModelPropertySerializer(DayViewSidePaneDescriptorConstants.IdProductCodeNumber, "productCode", typeof(XmlSimpleAttributeValuePropertySerializer), false, DataType.Unspecified);
			// Uses FilePropertySerializer with the name LastWriteTimeUtc instead of an XML
			// property serializer, so this value is not one of the mapped XML attributes or
			// elements.
			this.AddModelPropertySerializer(DayViewSidePaneDescriptorConstants.IdModificationDateUtc, "LastWriteTimeUtc", typeof(FilePropertySerializer), true);
			// Tab descriptors are stored as PaneDescriptor elements inside a PaneDescriptors
			// container.
			this.AddXmlModelItemListMapPropertySerializer(DayViewSidePaneDescriptorConstants.IdSidePaneTabDescriptors, "PaneDescriptors", "PaneDescriptor", typeof(IDayViewSidePaneTabDescriptor), typeof(DayViewSidePaneTabDescriptorXmlSerializer), true, true);
		}

		public String FolderFullName
		{
			get { return this.folderFullName; }
			set { this.folderFullName = value; }
		}

		public override String GetFileFullName(IModelProperty parentProperty, FenteNor.Cafe.Platform.ICafeDirectoryInfo directoryInfo, bool createDirectory)
		{
			String fileFullName = null;

			// A null or empty FolderFullName falls back to directoryInfo.FullName.
			if (String.IsNullOrEmpty(this.FolderFullName))
			{
				fileFullName = Path.Combine(directoryInfo.FullName, WellKnownLatteXmlFileNames.DayViewSidePaneDescriptor);
			}
			else
			{
				fileFullName = Path.Combine(this.FolderFullName, WellKnownLatteXmlFileNames.DayViewSidePaneDescriptor);
			}

			// done
			return fileFullName;
		}

		public override string GetRootFolderFullName(IModelProperty parentProperty, FenteNor.Cafe.Platform.ICafeDirectoryInfo directoryInfo, bool createDirectory)
		{
			String folderFullName = null;

			// Same folder choice as GetFileFullName, so the descriptor file sits directly in the
			// returned folder.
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
		/// Root element name; it matches the container name used for the tab list.
		/// </summary>
		protected override String GetXmlRootNodeName()
		{
			return "PaneDescriptors";
		}
	}
}
