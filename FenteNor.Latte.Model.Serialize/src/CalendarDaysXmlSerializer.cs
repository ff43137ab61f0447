/*
 * Handles the collection of calendar years kept under one folder, with each year handled by
 * CalendarYearXmlSerializer. It follows the same folder pattern as the activity-days collection.
 * LoadPersistenceObject takes FolderFullName when set, otherwise it asks the base serializer.
 * Create returns an item only for an existing directory and keeps that directory as the item's
 * PersistenceObject.
 */
using System;
using FenteNor.Cafe.Model;
using FenteNor.Cafe.Model.Serialize;
using FenteNor.Cafe.Platform;
using FenteNor.Cafe.Model.Constants;
using FenteNor.Latte.Model.Constants;

namespace FenteNor.Latte.Model.Serialize
{
  public class CalendarDaysXmlSerializer : ModelItemSerializer, IFolderModelItemSerializerInternal
  {
    public CalendarDaysXmlSerializer(IModelItemType modelItemType)
      : base(modelItemType)
    {
      AddModelItemPropertySerializer(CalendarDaysConstants.IdCalendarYear,
        typeof(CalendarYearXmlSerializer), false);
    }

    /// <summary>
    /// Null or empty means the folder is found by the base serializer instead.
    /// </summary>
    String folderFullName = null;
    public String FolderFullName
    {
      get { return folderFullName; }
      set { folderFullName = value; }
    }

    /// <summary>
    /// Returns null when no directory object is obtained, such as when FolderFullName is set but
    /// the model has no platform provider.
    /// </summary>
    public override PersistenceObject LoadPersistenceObject(IModelPropertyInternal parentProperty)
    {
      PersistenceObject persistenceObject = null;

      Object outerPersistenceObject = null;
      if (String.IsNullOrEmpty(FolderFullName))
      {
        PersistenceObject baseClassPersistenceObject = base.LoadPersistenceObject(parentProperty);
        outerPersistenceObject = baseClassPersistenceObject?.OuterPersistenceObject;
      }
      else
      {
        IModelPropertyTypeInternal parentPropertyType =
          parentProperty.PropertyType as IModelPropertyTypeInternal;

        IModelInternal model = parentPropertyType.Model as IModelInternal;
        IPlatformProvider platformProvider = model.PlatformProvider;
        if (platformProvider != null)
        {
          outerPersistenceObject = platformProvider.CreateDirectoryInfo(FolderFullName);
        }
      }

      if (outerPersistenceObject != null)
      {
        persistenceObject = new PersistenceObject();
        persistenceObject.OuterPersistenceObject = outerPersistenceObject;
      }

      return persistenceObject;
    }

    /// <summary>
    /// The Id is copied from the parent property itself, unlike ActivityDaysXmlSerializer, which
    /// uses the parent property type's Id.
    /// </summary>
    public override void PreloadIdentifier(IModelItemInternal item,
      IModelPropertyInternal parentProperty, PersistenceObject persistenceObject)
    {
      IModelPropertyInternal idProperty = item.GetProperty(
        CafeModelConstants.IdId) as IModelPropertyInternal;
      
      idProperty.ValueInternal = parentProperty.Id;
      idProperty.Loaded = true;
    }
    /// <summary>
    /// Returns null unless the persistence object holds a directory that exists.
    /// </summary>
    public override IModelItem Create(IModelPropertyInternal parentProperty, 
      PersistenceObject persistenceObject)
    {
      IModelItemInternal item = null;
      
      Object outerPersistenceObject =
        persistenceObject?.OuterPersistenceObject;
      ICafeDirectoryInfo yearsFolder = outerPersistenceObject as ICafeDirectoryInfo;

      if (yearsFolder != null && yearsFolder.Exists)
      {
        item = base.Create(parentProperty,
         persistenceObject) as IModelItemInternal;

        item.PersistenceObject = yearsFolder;
      }

      return item;
    }
  }
}
