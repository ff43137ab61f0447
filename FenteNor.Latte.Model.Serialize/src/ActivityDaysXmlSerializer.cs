/*
 * Handles the collection of activity days, kept on disk as year folders, month folders and day XML
 * files, each day read and written by ActivityDayXmlSerializer. LoadPersistenceObject finds the
 * top folder from FolderFullName when it is set, or else through the base serializer. Create
 * builds the item only when that folder exists, and stores the directory as the item's
 * PersistenceObject. The first-day and last-day lookups read that stored directory back. They walk
 * year, month and day names in sorted order, moving on to the next candidate whenever a branch
 * holds no day file.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FenteNor.Cafe.Model;
using FenteNor.Cafe.Model.Serialize;
using FenteNor.Cafe.Platform;
using FenteNor.Cafe.Model.Constants;
using FenteNor.Latte.Model.Constants;

namespace FenteNor.Latte.Model.Serialize
{
  public class ActivityDaysXmlSerializer : ModelItemSerializer, IActivityDaysSerializer, IFolderModelItemSerializerInternal
  {
    public ActivityDaysXmlSerializer(IModelItemType modelItemType)
      : base(modelItemType)
    {
      AddModelItemPropertySerializer(ActivityDaysConstants.IdDay,
        typeof(ActivityDayXmlSerializer), true);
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
    /// Returns null when no directory object is obtained, for example when FolderFullName is set
    /// but the model has no platform provider.
    /// </summary>
    public override PersistenceObject LoadPersistenceObject(IModelPropertyInternal parentProperty)
    {
      PersistenceObject persistenceObject = null;

      Object outerPersistenceObject = null;
      if (String.IsNullOrEmpty(FolderFullName))
      {
        PersistenceObject baseClassPersistenceObject = base.LoadPersistenceObject(parentProperty);
        // The null-conditional lets a null base result fall through to a null return.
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
    /// The collection's Id is the Id of the parent property's type, not of the parent property
    /// itself as in CalendarDaysXmlSerializer.
    /// </summary>
    public override void PreloadIdentifier(IModelItemInternal item,
      IModelPropertyInternal parentProperty, PersistenceObject persistenceObject)
    {
      IModelPropertyInternal idProperty = item.GetProperty(
        CafeModelConstants.IdId) as IModelPropertyInternal;
      
      idProperty.ValueInternal = parentProperty.PropertyType.Id;
      idProperty.Loaded = true;
    }
    /// <summary>
    /// Returns null when the persistence object holds no directory or the directory does not exist.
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

        // GetDateOfFirstActivityDay and GetDateOfLastActivityDay read this directory back.
        item.PersistenceObject = yearsFolder;
      }

      return item;
    }

    /// <summary>
    /// Returns DateTime.MinValue when there is no platform provider, no stored directory or no
    /// matching day file.
    /// </summary>
    public DateTime GetDateOfFirstActivityDay(IActivityDays activityDays)
    {
      DateTime dateTime = DateTime.MinValue;
      IModelInternal model = (activityDays.ItemType as IModelItemTypeInternal)?.Model as IModelInternal;

      IPlatformProvider platformProvider = model.PlatformProvider;
      if (platformProvider != null)
      {
        IModelItemInternal activityDaysItem = activityDays as IModelItemInternal;
        ICafeDirectoryInfo yearsFolder = activityDaysItem.PersistenceObject as ICafeDirectoryInfo;
        if (yearsFolder != null)
        {
          dateTime = GetFirstOrLastYearDate(yearsFolder.FullName, platformProvider, true);
        }
      }

      return dateTime;
    }
    /// <summary>
    /// Works like GetDateOfFirstActivityDay but searches from the newest year, month and day
    /// downward. It also returns DateTime.MinValue when nothing is found.
    /// </summary>
    public DateTime GetDateOfLastActivityDay(IActivityDays activityDays)
    {
      DateTime dateTime = DateTime.MinValue;
      IModelInternal model = (activityDays.ItemType as IModelItemTypeInternal)?.Model as IModelInternal;

      IPlatformProvider platformProvider = model.PlatformProvider;
      if (platformProvider != null)
      {
        IModelItemInternal activityDaysItem = activityDays as IModelItemInternal;
        ICafeDirectoryInfo yearsFolder = activityDaysItem.PersistenceObject as ICafeDirectoryInfo;
        if (yearsFolder != null)
        {
          dateTime = GetFirstOrLastYearDate(yearsFolder.FullName, platformProvider, false);
        }
      }

      return dateTime;
    }

    /// <summary>
    /// Only subfolders named with exactly four digits count as years. For years 2019, 2020 and
    /// 2021, the search for the first day starts at 2019. The search for the last day starts at
    /// 2021 and falls back to 2020 if 2021 has no day file.
    /// </summary>
    private DateTime GetFirstOrLastYearDate(String yearsDirectoryFullName,
      IPlatformProvider platformProvider, Boolean first)
    {
      DateTime dateTime = DateTime.MinValue;

      ICafeDirectoryInfo yearsDirectoryInfo =
        platformProvider.CreateDirectoryInfo(yearsDirectoryFullName);

      if (yearsDirectoryInfo != null)
      {
        List<String> yearLabels = new List<String>();
        Dictionary<String, String> yearPathFromLabel = new Dictionary<String, String>();
        foreach (String fullName in yearsDirectoryInfo.DirectoryFullNames)
        {
          String yearLabel = System.IO.Path.GetFileName(fullName);
          if (System.Text.RegularExpressions.Regex.Match(yearLabel,
            @"^\d\d\d\d$").Success)
          {
            yearPathFromLabel[yearLabel] = fullName;
            yearLabels.Add(yearLabel);
          }
        }

        // Every label has the same number of digits, so string order matches numeric order.
        yearLabels.Sort();

        if (!first)
        {
          yearLabels.Reverse();
        }

        // A year whose months yield no day returns DateTime.MinValue, and the loop goes on to the
        // next year.
        foreach (String yearLabel in yearLabels)
        {
          String yearPath = yearPathFromLabel[yearLabel];
          dateTime = GetFirstOrLastMonthDate(yearPath, platformProvider, first);
          if (dateTime != DateTime.MinValue)
          {
            break;
          }
        }
      }

      return dateTime;
    }
    /// <summary>
    /// Same pattern one level down: only two-digit subfolder names count as months. A month with no
    /// matching day file leads to the next month.
    /// </summary>
    private DateTime GetFirstOrLastMonthDate(String monthsDirectoryFullName,
      IPlatformProvider platformProvider, Boolean first)
    {
      DateTime dateTime = DateTime.MinValue;

      ICafeDirectoryInfo monthsDirectoryInfo =
        platformProvider.CreateDirectoryInfo(monthsDirectoryFullName);

      if (monthsDirectoryInfo != null)
      {
        List<String> monthLabels = new List<String>();
        Dictionary<String, String> monthPathFromLabel = new Dictionary<String, String>();
        foreach (String fullName in monthsDirectoryInfo.DirectoryFullNames)
        {
          String monthLabel = System.IO.Path.GetFileName(fullName);
          if (System.Text.RegularExpressions.Regex.Match(monthLabel,
            @"^\d\d$").Success)
          {
            monthPathFromLabel[monthLabel] = fullName;
            monthLabels.Add(monthLabel);
          }
        }

        monthLabels.Sort();

        if (!first)
        {
          monthLabels.Reverse();
        }

        foreach (String monthLabel in monthLabels)
        {
          String monthDir = monthPathFromLabel[monthLabel];
          dateTime = GetFirstOrLastDayDate(monthDir, platformProvider, first);
          if (dateTime != DateTime.MinValue)
          {
            break;
          }
        }
      }

      return dateTime;
    }
    /// <summary>
    /// Only file names of two digits followed by xml count as days. The first name in sorted order,
    /// or in reversed order when first is false, decides the result.
    /// </summary>
    private DateTime GetFirstOrLastDayDate(String daysDirectoryFullName, 
      IPlatformProvider platformProvider, Boolean first)
    {
      DateTime dateTime = DateTime.MinValue;

      ICafeDirectoryInfo daysDirectoryInfo =
        platformProvider.CreateDirectoryInfo(daysDirectoryFullName);

      if (daysDirectoryInfo != null)
      {
        List<String> dayFileNameLabels = new List<String>();
        Dictionary<String, String> dayPathFromLabel = new Dictionary<String, String>();
        foreach (String fullName in daysDirectoryInfo.FileFullNames)
        {
          String dayFileName = System.IO.Path.GetFileName(fullName);
          if (System.Text.RegularExpressions.Regex.Match(dayFileName,
            @"^\d\d.xml$").Success)
          {
            dayPathFromLabel[dayFileName] = fullName;
            dayFileNameLabels.Add(dayFileName);
          }
        }

        dayFileNameLabels.Sort();

        if (!first)
        {
          dayFileNameLabels.Reverse();
        }

        foreach (String dayFileName in dayFileNameLabels)
        {
          String dayFilePath = dayPathFromLabel[dayFileName];
          // Splitting on either separator, e.g. ...\2021\03\07.xml or .../2021/03/07.xml gives
          // day 7, month 3, year 2021.
          String[] parts = dayFilePath.Split('\\', '/');
          Int32 nparts = parts.Length;
          // The day is the first two characters of the file name, for example 07 from 07.xml.
          Int32 day = Convert.ToInt32(parts[nparts - 1].Substring(0, 2));
          Int32 month = Convert.ToInt32(parts[nparts - 2]);
          Int32 year = Convert.ToInt32(parts[nparts - 3]);
          // The DateTime constructor throws for an impossible date, such as a folder named 13 or
          // 31.xml inside a 30-day month.
          dateTime = new DateTime(year, month, day);
          // The list is already in the wanted order, so only its first entry is used.
          break;
        }
      }

      return dateTime;
    }
  }
}
