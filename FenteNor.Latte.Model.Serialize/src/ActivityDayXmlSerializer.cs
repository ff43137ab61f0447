/*
 * Reads and writes one day of activities as its own XML file whose root node is RecDay. The file
 * holds a tipVersion attribute, the file's last-write time and a RecJobs list of RecJob elements,
 * each handled by ActivityXmlSerializer. The day's identifier and its file path both come from the
 * parent property's relative Id. The identifier is that Id with dashes, and the file path is that
 * Id plus ".xml" under the parent directory. Deleting a day can also remove the folder that held
 * the file, and then that folder's parent, once they are empty.
 */
using System;
using FenteNor.Cafe;
using FenteNor.Cafe.Model;
using FenteNor.Cafe.Model.Serialize;
using FenteNor.Cafe.Platform;
using FenteNor.Cafe.Model.Constants;
using FenteNor.Latte.Model.Constants;

namespace FenteNor.Latte.Model.Serialize
{
  public class ActivityDayXmlSerializer : XmlFileModelItemSerializer
  {
    public ActivityDayXmlSerializer(IModelItemType modelItemType)
      : base(modelItemType)
    {
      AddXmlModelPropertySerializer(ActivityDayConstants.IdVersionNumber,
        "tipVersion", typeof(XmlSimpleAttributeValuePropertySerializer));

      // The modification time is not stored in the XML but taken from the file's own
      // LastWriteTimeUtc.
      AddModelPropertySerializer(ActivityDayConstants.IdModificationDateUtc, "LastWriteTimeUtc",
        typeof(FilePropertySerializer), true);

      // Each list entry is an IActivity element named RecJob inside a RecJobs element, so
      // ActivityXmlSerializer controls the inner layout.
      AddXmlModelItemListMapPropertySerializer(ActivityDayConstants.IdActivities,
        "RecJobs", "RecJob", typeof(IActivity), typeof(ActivityXmlSerializer),
        false, false);
    }

    /// <summary>
    /// Sets the identifier before the file content is read. An item without an Id property is left
    /// untouched.
    /// </summary>
    public override void PreloadIdentifier(IModelItemInternal item,
      IModelPropertyInternal parentProperty, PersistenceObject persistenceObject)
    {
      IModelPropertyInternal dayIdProperty = item.GetProperty(
        CafeModelConstants.IdId) as IModelPropertyInternal;

      if (dayIdProperty != null)
      {
        // The parent property Id is a relative path such as year\month\day, and its separators,
        // either one, become dashes to form the identifier.
        String parentPropertyId = parentProperty.Id;
        // For example, a parent Id of 2021\03\07 or 2021/03/07 gives the identifier 2021-03-07.
        dayIdProperty.ValueInternal = parentPropertyId.Replace(@"\", "-").Replace("/", "-");
        dayIdProperty.Loaded = true;
      }
    }
    public override void Delete(IModelItemInternal item,
      IModelPropertyInternal parentProperty)
    {
      base.Delete(item, parentProperty);

      // Folder cleanup is skipped for items marked for mass delete.
      if (!item.MarkedForMassDelete)
      {
        IModelPropertyTypeInternal parentPropertyType =
          parentProperty.PropertyType as IModelPropertyTypeInternal;

        ILatteModel latteModel = parentPropertyType.Model as ILatteModel;
        if (latteModel.AutoDeleteEmptyParentFolders)
        {
          ICafeDirectoryInfo parentDirectoryInfo = this.GetParentPersistenceObject(parentProperty) as ICafeDirectoryInfo;

          IModelInternal model = parentPropertyType.Model as IModelInternal;
          IPlatformProvider platformProvider = model.PlatformProvider;

          String fullName = GetFileFullName(parentProperty, parentDirectoryInfo, false);
          // For a parent Id of 2021\03\07, fullName ends in 2021\03\07.xml, so this is the
          // ...\2021\03 folder.
          String dayPath = System.IO.Path.GetDirectoryName(fullName);
          ICafeDirectoryInfo dayDirectoryInfo =
            platformProvider.CreateDirectoryInfo(dayPath);
          if (dayDirectoryInfo.IsEmpty)
          {
            dayDirectoryInfo.Delete(false);
            
            // This is the parent of the folder above, ...\2021 in the same example. It is only
            // checked after the folder below it has been removed.
            String monthPath = System.IO.Path.GetDirectoryName(dayPath);
            ICafeDirectoryInfo monthDirectoryInfo =
              platformProvider.CreateDirectoryInfo(monthPath);
            if (monthDirectoryInfo.IsEmpty)
            {
              monthDirectoryInfo.Delete(false);
            }
          }
        }
      }
    }

    /// <summary>
    /// Ignores createDirectory. A directory root and parent Id 2021\03\07 give root\2021\03\07.xml.
    /// </summary>
    public override String GetFileFullName(IModelProperty parentProperty,
      ICafeDirectoryInfo directoryInfo, Boolean createDirectory)
    {
      return System.IO.Path.Combine(
        directoryInfo.FullName, parentProperty.Id) + ".xml";
    }
    protected override String GetXmlRootNodeName()
    {
      return "RecDay";
    }
  }
}
