/*
 * Stores the favorite activity list of one day view side pane tab in its own XML file with root
 * element RecDay, holding version and product code attributes and RecJob entries. The file name is
 * kept on the owning tab descriptor. PreprocessCommit picks a free name for a list that has none
 * and stores the name without extension as the list's id. PreloadIdentifier sets the same id back
 * from the file name on load, so id and file name stay in step. The folder is taken from the
 * nearest parent folder serializer, and the parent persistence object comes from an item seven
 * levels up the ownership chain.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using FenteNor.Cafe.DataTypes;
using FenteNor.Cafe.Model;
using FenteNor.Cafe.Model.Serialize;
using FenteNor.Cafe.Platform;

using System.IO;
using FenteNor.Cafe.Model.Constants;
using FenteNor.Latte.Model.Constants;

namespace FenteNor.Latte.Model.Serialize
{
	/// <summary>
	/// Not a folder serializer itself; folder decisions are delegated to the parent folder
	/// serializer.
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
			this.AddXmlModelPropertySerializer(FavoriteActivityListConstants.IdVersionNumber, "tipVersion", typeof(XmlSimpleAttributeValuePropertySerializer), false, DataType.Unspecified);
			this.AddXmlModelPropertySerializer(FavoriteActivityListConstants.IdProductCodeNumber, "productCode", typeof(XmlSimpleAttributeValuePropertySerializer), false, DataType.Unspecified);
			this.AddModelPropertySerializer(FavoriteActivityListConstants.IdModificationDateUtc, "LastWriteTimeUtc", typeof(FilePropertySerializer), true);
			this.AddXmlModelItemListMapPropertySerializer(FavoriteActivityListConstants.IdFavoriteActivities, "RecJobs", "RecJob", typeof(IFavoriteActivity), typeof(FavoriteActivityXmlSerializer), false, false);
		}

		/// <summary>
		/// Runs the base logic first, then overrides the id when the persistence object's root is a
		/// file.
		/// </summary>
		public override void PreloadIdentifier(IModelItemInternal item, IModelPropertyInternal parentProperty, FenteNor.Cafe.Model.Serialize.PersistenceObject persistenceObject)
		{
			base.PreloadIdentifier(item, parentProperty, persistenceObject);

			// The null-conditional operator makes a null persistenceObject yield null, so the id
			// is left as the base set it.
			ICafeFileInfo f = persistenceObject?.RootPersistenceObject as ICafeFileInfo;
			if (f != null)
			{
				IModelPropertyInternal idProperty = item.GetProperty(CafeModelConstants.IdId) as IModelPropertyInternal;
				// Example: a file named X.xml gives the id X, the same form PreprocessCommit
				// assigns.
				idProperty.ValueInternal = System.IO.Path.GetFileNameWithoutExtension(f.FullName);
			}
		}

		/// <summary>
		/// Returns null when the tab has no file name yet or no parent folder serializer is found.
		/// Otherwise it joins the tab's FileName to the parent serializer's folder, or to
		/// directoryInfo when that folder is empty.
		/// </summary>
		public override string GetFileFullName(IModelProperty parentProperty, ICafeDirectoryInfo directoryInfo, bool createDirectory)
		{
			String fileFullName = null;

			// The parent property's owner is expected to be the tab descriptor that owns this
			// list; its FileName decides the file.
			DayViewSidePaneTabDescriptor tabDescriptor = (parentProperty as IModelPropertyInternal).ParentObject as DayViewSidePaneTabDescriptor;
			if (!String.IsNullOrEmpty(tabDescriptor.FileName))
			{
				IFolderModelItemSerializerInternal folderSerializer = this.GetParentFolderModelItemSerializerInternal();
				if (folderSerializer != null)
				{
					if (String.IsNullOrEmpty(folderSerializer.FolderFullName))
					{
						fileFullName = System.IO.Path.Combine(directoryInfo.FullName, tabDescriptor.FileName);
					}
					else
					{
						fileFullName = System.IO.Path.Combine(folderSerializer.FolderFullName, tabDescriptor.FileName);
					}
				}
			}

			// done
			return fileFullName;
		}

		/// <summary>
		/// Returns null when no parent folder serializer exists; otherwise it uses the same folder
		/// choice as GetFileFullName.
		/// </summary>
		public override String GetRootFolderFullName(IModelProperty parentProperty, ICafeDirectoryInfo directoryInfo, bool createDirectory)
		{
			String folderFullName = null;

			IFolderModelItemSerializerInternal folderSerializer = this.GetParentFolderModelItemSerializerInternal();
			if (folderSerializer != null)
			{
				if (String.IsNullOrEmpty(folderSerializer.FolderFullName))
				{
					folderFullName = directoryInfo.FullName;
				}
				else
				{
					folderFullName = folderSerializer.FolderFullName;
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
		/// Climbs seven ParentObject levels from the property to the item whose serializer supplies
		/// the persistence object; the depth is tied to how deeply this list is nested in the
		/// model.
		/// </summary>
		protected override Object GetParentPersistenceObject(IModelPropertyInternal parentProperty)
		{
			IModelItemInternal folderItem = parentProperty.ParentObject.ParentObject.ParentObject.ParentObject.ParentObject.ParentObject.ParentObject as IModelItemInternal;
			IModelItemSerializerInternal itemSerializer = folderItem.ItemType.ItemSerializer as IModelItemSerializerInternal;
			// Passes false to GetCreatePersistenceObject; PreprocessCommit casts the result to
			// ICafeDirectoryInfo.
			return itemSerializer.GetCreatePersistenceObject(folderItem, false);
		}

		/// <summary>
		/// Assigns a file name and id to a list whose tab has no file name yet, before the base
		/// commit result is returned.
		/// </summary>
		public override bool PreprocessCommit(IModelItemInternal item, IModelPropertyInternal parentProperty)
		{
			bool ok = base.PreprocessCommit(item, parentProperty);

			if (item != null)
			{
				DayViewSidePaneTabDescriptor tabDescriptor = parentProperty.ParentObject as DayViewSidePaneTabDescriptor;
				IModelPropertyInternal fileNameProperty = tabDescriptor.GetProperty(DayViewSidePaneTabDescriptorConstants.IdFileName) as IModelPropertyInternal;
				// An empty file name on the tab marks a list that has never been given a file.
				if (String.IsNullOrEmpty(fileNameProperty.Value as String))
				{
					// this is a new favorite activity list, no file name has been assigned yet, so do it in here
				   
					// create a hash of all already assigned file names
					HashSet<String> assignedFileNames = new HashSet<String>();
					// Four ParentObject steps up from the tab lead to the side pane descriptor
					// that holds every tab.
					IDayViewSidePaneDescriptor paneDescriptor = tabDescriptor.ParentObject.ParentObject.ParentObject.ParentObject as IDayViewSidePaneDescriptor;
					foreach (IDayViewSidePaneTabDescriptor otherTab in paneDescriptor.SidePaneTabDescriptors)
					{
						DayViewSidePaneTabDescriptor otherTabDescriptor = (DayViewSidePaneTabDescriptor)otherTab;
						if (!String.IsNullOrEmpty(otherTabDescriptor.FileName))
						{
							assignedFileNames.Add(otherTabDescriptor.FileName);
						}
					}

					// determine next free potential file name
					ICafeDirectoryInfo parentDirectory = this.GetParentPersistenceObject(parentProperty) as ICafeDirectoryInfo;
					// Example: if the tabs already use the prefix alone and the prefix with 1,
					// then number 0 gives the prefix plus .xml (taken), 1 gives the prefix plus 1
					// plus .xml (taken), and 2 gives the prefix plus 2 plus .xml. That name is
					// chosen if no such file exists on disk.
					int number = 0;
					String potentialFileName;
					String potentialFileFullName;
					do
					{
						// Number 0 adds no digit, so the first candidate is the bare prefix
						// followed by .xml.
						potentialFileName = WellKnownLatteXmlFileNames.FavoriteActivitiesPrefix + (number == 0 ? "" : number.ToString()) + ".xml";
						potentialFileFullName = Path.Combine(parentDirectory.FullName, potentialFileName);
						++number;
					}
					while ((File.Exists(potentialFileFullName) == true) || (assignedFileNames.Contains(potentialFileName) == true)); // determine whether file already exists

					// ASSERT: new file found, we are done

					// set iid of favorite activity collecion
					IModelPropertyInternal idProperty = item.GetProperty(CafeModelConstants.IdId) as IModelPropertyInternal;
					// The id is the chosen file name without its extension, matching what
					// PreloadIdentifier derives on load.
					idProperty.ValueInternal = System.IO.Path.GetFileNameWithoutExtension(potentialFileFullName);

					// set file name of tab descriptor
					fileNameProperty.Value = potentialFileName;
					// Marks the tab's file name property for commit, so the new name is saved
					// along with the list it points to.
					fileNameProperty.MarkedForCommit = true;
				}
			}

			// done
			return ok;
		}
	}
}
