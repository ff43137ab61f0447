/*
 * Models one calendar day of activities as a model item whose values are read and written through
 * property ids: the day's date, an ordered activity list, version and modification stamps, and a
 * derived chargeable total. Before a commit, the day removes itself from its container if its
 * loaded activity list is empty. If the day is marked for commit, it also refreshes its UTC
 * modification date and stamps the executing assembly's version. The class is also the null-aware
 * DateTime comparer that HandleListMapModelItemSort passes to the list's Sort, which orders
 * activities by start time and then by end time.
 */
using System;
using System.Collections.Generic;
using FenteNor.Cafe.Model;
using FenteNor.Cafe.Model.Serialize;
using FenteNor.Cafe.Platform;
using FenteNor.Latte.Model.Serialize;
using FenteNor.Latte.Model.Constants;

namespace FenteNor.Latte.Model
{
  public class ActivityDay : ModelItem, IActivityDay, IComparer<DateTime?>, ISimpleSubModelItem
  {
    public ActivityDay(IModelProperty parentProperty, IModelItemType itemType)
      : base(parentProperty, itemType)
    { }

    /// <summary>
    /// The unboxing cast assumes the property always holds a DateTime; a null value would throw
    /// instead of returning a default.
    /// </summary>
    public DateTime Date
    {
      get { return (DateTime)GetPropertyValue(ActivityDayConstants.IdDate); }
    }

    public IListMapModelItem<IActivity> Activities
    {
      get { return GetPropertyValue(ActivityDayConstants.IdActivities) as IListMapModelItem<IActivity>; }
    }

    public IActivity CreateActivity()
    {
      return CreateItem(ActivityDayConstants.IdActivities) as IActivity;
    }

    /// <summary>
    /// Nothing is stored for this value; reading it goes through GetDerivedPropertyValue below,
    /// which recomputes the total from the current activities.
    /// </summary>
    public TimeSpan ChargeableDuration
    {
      get
      {
        return (TimeSpan)GetPropertyValue(ActivityDayConstants.IdChargeableDuration);
      }
    }

    public IModelVersionNumber VersionNumber
    {
      get { return GetPropertyValue(ActivityDayConstants.IdVersionNumber) as IModelVersionNumber; }
      set { SetPropertyValue(ActivityDayConstants.IdVersionNumber, value, false); }
    }

    public virtual DateTime ModificationDateUtc
    {
      get { return (DateTime)GetPropertyValue(ActivityDayConstants.IdModificationDateUtc); }
      set { SetPropertyValue(ActivityDayConstants.IdModificationDateUtc, value, false); }
    }

    /// <summary>
    /// A missing time is mapped to DateTime.MaxValue, so it compares greater than any real time and
    /// equal to another missing time; for example, Compare(null, 09:00) is positive and
    /// Compare(null, null) is zero.
    /// </summary>
    public int Compare(DateTime? x, DateTime? y)
    {
      DateTime dtx = (x.HasValue ? x.Value : DateTime.MaxValue);
      DateTime dty = (y.HasValue ? y.Value : DateTime.MaxValue);
      return DateTime.Compare(dtx, dty);
    }

    public override void PreprocessCommit()
    {
      base.PreprocessCommit();

      // Only a loaded activity list is inspected, so a day whose activities were never read is not
      // removed merely because nothing is in memory.
      IModelPropertyInternal activities = GetProperty(ActivityDayConstants.IdActivities, null, true) as IModelPropertyInternal;
      if (activities != null && activities.Loaded)
      {
        IListMapModelItem<IActivity> activityList = activities.ValueInternal as IListMapModelItem<IActivity>;
        if (activityList.Count == 0)
        {
          // The day sits in a property whose parent is the container, so the grandparent is
          // expected to be IActivityDays; the empty day is then removed from it.
          IActivityDays activityDays = ParentObject.ParentObject as IActivityDays;
          activityDays.RemoveActivityDay(this);
        }
      }

      if (MarkedForCommit)
      {
        IModelPropertyInternal modificationDateProperty = GetProperty(ActivityDayConstants.IdModificationDateUtc, null, true) as IModelPropertyInternal;
        // The modification date is refreshed only when its property is not serialized by
        // FilePropertySerializer.
        var isFileProperty = modificationDateProperty.PropertyType.PropertySerializer is FilePropertySerializer;
        if (! isFileProperty)
        {
          // Passing true keeps a modification date that was set explicitly before the commit, as
          // UpdateModificationDateUtc skips modified properties in that mode.
          UpdateModificationDateUtc(true);
        }

        IModelPropertyInternal versionNumberProperty = GetProperty(ActivityDayConstants.IdVersionNumber, null, true) as IModelPropertyInternal;
        // The assembly version is written only when nobody changed the version number, and only
        // when the model has a platform provider; it is read into the existing version object, and
        // the property is then flagged for commit.
        if (! versionNumberProperty.ModifiedRecursive)
        {
          IModelInternal model = (ItemType as IModelItemTypeInternal).Model as IModelInternal;
          IPlatformProvider platformProvider = model.PlatformProvider;
          if (platformProvider != null)
          {
            IModelVersionNumber versionNumber = versionNumberProperty.Value as IModelVersionNumber;
            platformProvider.ReadVersionNumberFromExecutingAssembly(AssemblyVersionKind.Version, versionNumber);
            versionNumberProperty.MarkedForCommit = true;
          }
        }
      }
    }

    /// <summary>
    /// For ChargeableDuration, this sums the Duration of each activity whose work type is missing
    /// or chargeable and skips null durations; for example, 1h chargeable plus 30m non-chargeable
    /// plus a chargeable activity with no duration gives 1h. Any other id falls through to the base
    /// class.
    /// </summary>
    public override object GetDerivedPropertyValue(IModelProperty property)
    {
      object derivedValue = null;
      switch (property.Id)
      {
        case ActivityDayConstants.IdChargeableDuration: // ChargeableDuration
          TimeSpan chargeableDuration = TimeSpan.Zero;
          foreach (IActivity activity in Activities)
          {
            IWorkType workType = activity.WorkType;
            if (workType == null || workType.IsChargeable)
            {
              TimeSpan? ts = activity.Duration;
              if (ts.HasValue)
              {
                chargeableDuration += ts.Value;
              }
            }
          }
          derivedValue = chargeableDuration;
          break;
        default:
          derivedValue = base.GetDerivedPropertyValue(property);
          break;
      }

      return derivedValue;
    }

    public override void HandleListMapModelItemSort(IListMapModelItemInternal listMapModelItem)
    {
      IModelProperty property = listMapModelItem.ParentObject as IModelProperty;
      // Only the Activities list is sorted here: first by StartTime, then by EndTime, each through
      // Compare above, so activities without times go after timed ones under the same criterion.
      if (property.PropertyType.Id == ActivityDayConstants.IdActivities)
      {
        IListMapModelItem<IActivity> activityList = listMapModelItem as ListMapModelItem<IActivity>;
        activityList.Sort<DateTime?, DateTime?>(
            a => a.StartTime, this, true,
            a => a.EndTime, this, true);
      }
    }

    /// <summary>
    /// With onlyIfUnmodified false the date is always overwritten; with true it is left alone once
    /// the property is modified. Rebuilding the value from its components drops sub-millisecond
    /// ticks, and rounding also drops milliseconds, so 12:00:05.789 becomes 12:00:05.000. The
    /// property is then flagged for commit.
    /// </summary>
    protected virtual void UpdateModificationDateUtc(bool onlyIfUnmodified)
    {
      IModelPropertyInternal modificationDateProperty = GetProperty(ActivityDayConstants.IdModificationDateUtc, null, true) as IModelPropertyInternal;
      if (! onlyIfUnmodified || ! modificationDateProperty.Modified)
      {
        IModelPropertyTypeInternal propertyType = modificationDateProperty.PropertyType as IModelPropertyTypeInternal;
        IModel model = propertyType.Model;
        DateTime dt = DateTime.UtcNow;
        if (model.RoundModificationDatesToSeconds)
        {
          ModificationDateUtc = new DateTime(dt.Year, dt.Month, dt.Day, dt.Hour, dt.Minute, dt.Second, 0, DateTimeKind.Utc);
        }
        else
        {
          ModificationDateUtc = new DateTime(dt.Year, dt.Month, dt.Day, dt.Hour, dt.Minute, dt.Second, dt.Millisecond, DateTimeKind.Utc);
        }
        modificationDateProperty.MarkedForCommit = true;
      }
    }
  }
}
