using System;
using System.Collections.Generic;
using System.Linq;

using FenteNor.Cafe.DataTypes;
using FenteNor.Cafe.Model;
using FenteNor.Cafe.Model.Serialize;
using FenteNor.Cafe.Platform;

using System.IO;

namespace FenteNor.Latte.Model.Serialize
{
	/// <summary>
	/// Maps one favourite activity list to its own XML file, named by the owning tab's FileName.
	/// </summary>
	public class FavoriteActivityListXmlSerializer : XmlFileModelItemSerializer
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="FavoriteActivityListXmlSerializer"/> class. This constructor is internal and not
		/// intended for application use. This method is invoked by TIP when a <see cref="FavoriteActivityListXmlSerializer"/> item type
		/// needs to be instantiated.
		/// </summary>
		/// <param name="modelItemType">The model item type.</param>
		public FavoriteActivityListXmlSerializer(IModelItemType modelItemType)
			: base(modelItemType)
		{
			// m_FavoriteActivityCollection
			this.AddXmlModelPropertySerializer("E81008B4-AD8B-4F1B-A613-E44F451589EB", "tipVersion", typeof(XmlSimpleAttributeValuePropertySerializer), false, DataType.Unspecified);
			this.AddXmlModelPropertySerializer("2CBD567F-2EF2-4022-A2AE-DB9E538D23ED", "productCode", typeof(XmlSimpleAttributeValuePropertySerializer), false, DataType.Unspecified);
			this.AddModelPropertySerializer("E3C9901D-8534-4E9B-B512-688D4A58EAD2", "LastWriteTimeUtc", typeof(FilePropertySerializer), true);
			this.AddXmlModelItemListMapPropertySerializer("9102D519-C24F-4D41-9CE6-2AB6FA67AE96", "RecJobs", "RecJob", typeof(IFavoriteActivity), typeof(FavoriteActivityXmlSerializer), false, false);
		}

		/// <summary>
		/// The list's Id is taken from the file name without its extension, so "TipFavorites2.xml"
		/// loads with Id "TipFavorites2".
		/// </summary>
		public override void PreloadIdentifier(IModelItemInternal item, IModelPropertyInternal parentProperty, FenteNor.Cafe.Model.Serialize.PersistenceObject persistenceObject)
		{
			base.PreloadIdentifier(item, parentProperty, persistenceObject);

			// With no persistence object or no file root, the Id is left as the base set it.
			ICafeFileInfo f = persistenceObject?.RootPersistenceObject as ICafeFileInfo;
			if (f != null)
			{
				IModelPropertyInternal p = item.GetProperty("C9E7033A-C611-4213-B6E0-3E1B7329C92B") as IModelPropertyInternal;
				p.ValueInternal = System.IO.Path.GetFileNameWithoutExtension(f.FullName);
			}
		}

		/// <summary>
		/// Returns null while the tab has no FileName yet or no parent folder serializer is found.
		/// </summary>
		public override string GetFileFullName(IModelProperty parentProperty, ICafeDirectoryInfo directoryInfo, bool createDirectory)
		{
			String fileFullName = null;

			// The parent property must belong to a DayViewSidePaneTabDescriptor.
			DayViewSidePaneTabDescriptor tabDescriptor = (parentProperty as IModelPropertyInternal).ParentObject as DayViewSidePaneTabDescriptor;
			if (!String.IsNullOrEmpty(tabDescriptor.FileName))
			{
				IFolderModelItemSerializerInternal sis = this.GetParentFolderModelItemSerializerInternal();
				if (sis != null)
				{
					if (String.IsNullOrEmpty(sis.FolderFullName))
					{
						fileFullName = System.IO.Path.Combine(directoryInfo.FullName, tabDescriptor.FileName);
					}
					else
					{
						fileFullName = System.IO.Path.Combine(sis.FolderFullName, tabDescriptor.FileName);
					}
				}
			}

			// done
			return fileFullName;
		}

		/// <summary>
		/// Resolves the same folder as the parent side pane serializer.
		/// </summary>
		public override String GetRootFolderFullName(IModelProperty parentProperty, ICafeDirectoryInfo directoryInfo, bool createDirectory)
		{
			String folderFullName = null;

			IFolderModelItemSerializerInternal sis = this.GetParentFolderModelItemSerializerInternal();
			if (sis != null)
			{
				if (String.IsNullOrEmpty(sis.FolderFullName))
				{
					folderFullName = directoryInfo.FullName;
				}
				else
				{
					folderFullName = sis.FolderFullName;
				}
			}

			// done
			return folderFullName;
		}

		protected override String GetXmlRootNodeName()
		{
			return "RecDay";
		}

		/// <summary>
		/// Goes up seven parent levels from the property to reach the item whose persistence object
		/// is the folder holding the favourites files; changes to the model nesting would break
		/// this.
		/// </summary>
		protected override Object GetParentPersistenceObject(IModelPropertyInternal parentProperty)
		{
			IModelItemInternal cs = (parentProperty as IModelPropertyInternal).ParentObject.ParentObject.ParentObject.ParentObject.ParentObject.ParentObject.ParentObject as IModelItemInternal;
			IModelItemSerializerInternal msi = cs.ItemType.ItemSerializer as IModelItemSerializerInternal;
			return msi.GetCreatePersistenceObject(cs, false);
		}

		/// <summary>
		/// Before the first commit of a new list, picks a free file name and sets both the list's
		/// Id and the tab's FileName.
		/// </summary>
		public override bool PreprocessCommit(IModelItemInternal item, IModelPropertyInternal parentProperty)
		{
			bool ok = base.PreprocessCommit(item, parentProperty);

			if (item != null)
			{
				DayViewSidePaneTabDescriptor tabDescriptor = (parentProperty as IModelPropertyInternal).ParentObject as DayViewSidePaneTabDescriptor;
				IModelPropertyInternal p = tabDescriptor.GetProperty("10BD396C-C123-47A4-B3B5-99B4F6BD3BF6") as IModelPropertyInternal;
				if (String.IsNullOrEmpty(p.Value as String))
				{
					// this is a new favorite activity list, no file name has been assigned yet, so do it in here
				   
					// create a hash of all already assigned file names
					HashSet<String> assignedFileNames = new HashSet<String>();
					// Goes up four levels to reach the side pane descriptor, so names already used
					// by other tabs are reserved even if their files do not exist yet.
					IDayViewSidePaneDescriptor pd = tabDescriptor.ParentObject.ParentObject.ParentObject.ParentObject as IDayViewSidePaneDescriptor;
					foreach (IDayViewSidePaneTabDescriptor td in pd.SidePaneTabDescriptors)
					{
						DayViewSidePaneTabDescriptor ttd = (DayViewSidePaneTabDescriptor)td;
						if (!String.IsNullOrEmpty(ttd.FileName))
						{
							assignedFileNames.Add(ttd.FileName);
						}
					}

					// determine next free potential file name
					ICafeDirectoryInfo parentDirectory = this.GetParentPersistenceObject(parentProperty) as ICafeDirectoryInfo;
					int number = 0;
					String potentialFileName;
					String potentialFileFullName;
					do
					{
						// Tries "TipFavorites.xml" first, then "TipFavorites1.xml",
						// "TipFavorites2.xml" and so on.
						potentialFileName = "TipFavorites" + (number == 0 ? "" : number.ToString()) + ".xml";
						potentialFileFullName = Path.Combine(parentDirectory.FullName, potentialFileName);
						++number;
					}
					while ((File.Exists(potentialFileFullName) == true) || (assignedFileNames.Contains(potentialFileName) == true)); // determine whether file already exists

					// ASSERT: new file found, we are done

					// set iid of favorite activity collecion
					IModelPropertyInternal ip = item.GetProperty("C9E7033A-C611-4213-B6E0-3E1B7329C92B") as IModelPropertyInternal;
					// The Id must match the file name, just as PreloadIdentifier derives it when
					// the file is loaded.
					ip.ValueInternal = System.IO.Path.GetFileNameWithoutExtension(potentialFileFullName);

					// set file name of tab descriptor
					p.Value = potentialFileName;
					// Marks the tab property for commit so the new FileName is saved with the side
					// pane file.
					p.MarkedForCommit = true;
				}
			}

			// done
			return ok;
		}
	}
}
