using System;
using FenteNor.Cafe;
using FenteNor.Cafe.Model;
using FenteNor.Cafe.Model.Serialize;
using FenteNor.Cafe.Platform;

namespace FenteNor.Latte.Model.Serialize
{
  /// <summary>
  /// Serializer for one activity day, stored as an XML file with root node RecDay.
  /// </summary>
  public class ActivityDayXmlSerializer : XmlFileModelItemSerializer
  {
    public ActivityDayXmlSerializer(IModelItemType modelItemType)
      : base(modelItemType)
    {
      AddXmlModelPropertySerializer("FBE56BBC-ABD5-4F30-8074-44E1996B42B3",
        "tipVersion", typeof(XmlSimpleAttributeValuePropertySerializer));

      const String _modelPropertyId = "7D4E798E-D690-4BE1-BAD7-0C9E2A6F1474";
      // LastWriteTimeUtc is read from the file itself rather than from the XML content.
      AddModelPropertySerializer(_modelPropertyId, "LastWriteTimeUtc",
        typeof(FilePropertySerializer), true);

      AddXmlModelItemListMapPropertySerializer("DBFBFD0F-11F8-43C9-AC30-B7E469FEF2BB",
        "RecJobs", "RecJob", typeof(IActivity), typeof(ActivityXmlSerializer),
        false, false);
    }

    public override void PreloadIdentifier(IModelItemInternal item,
      IModelPropertyInternal parentProperty, PersistenceObject persistenceObject)
    {
      IModelPropertyInternal dayIdProperty = item.GetProperty(
        "C9E7033A-C611-4213-B6E0-3E1B7329C92B") as IModelPropertyInternal;

      if (dayIdProperty != null)
      {
        // The parent property Id is a relative path such as year\month\day, and its separators,
        // either one, become dashes to form the identifier.
        String sParentPropertyAsDate = parentProperty.Id;
        dayIdProperty.ValueInternal = sParentPropertyAsDate.Replace(@"\", "-").Replace("/", "-");
        dayIdProperty.Loaded = true;
      }
    }
    public override void Delete(IModelItemInternal item,
      IModelPropertyInternal parentProperty)
    {
      base.Delete(item, parentProperty);

      // Folder tidying is skipped during a mass delete, presumably to avoid repeated checks while
      // many files go.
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
          // This is the folder holding the day file (the month folder in the year/month layout),
          // deleted only when empty.
          String dayPath = System.IO.Path.GetDirectoryName(fullName);
          ICafeDirectoryInfo dayDirectoryInfo =
            platformProvider.CreateDirectoryInfo(dayPath);
          if (dayDirectoryInfo.IsEmpty)
          {
            dayDirectoryInfo.Delete(false);
            
            // The parent one level up is removed only when it is empty too; the years folder is
            // never touched.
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
    /// The file path is the directory joined with the parent property Id plus ".xml", and
    /// createDirectory is ignored.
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
