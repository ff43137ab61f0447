using System;
using System.Collections.Generic;
using FenteNor.Cafe.Model;
using FenteNor.Cafe.Model.Serialize;
using FenteNor.Cafe.Platform;
using FenteNor.Latte.Model.Serialize;

namespace FenteNor.Latte.Model
{
  /// <summary>
  /// One recorded day holding its activities. It also acts as the comparer used when its activity
  /// list is sorted by time.
  /// </summary>
  public class ActivityDay : ModelItem, IActivityDay, IComparer<DateTime?>, ISimpleSubModelItem
  {
    public ActivityDay(IModelProperty parentProperty, IModelItemType itemType)
      : base(parentProperty, itemType)
    { }

    public DateTime Date
    {
      get { return (DateTime)GetPropertyValue("9AE6D729-42B6-4780-BAA8-F6DCAC67B4BF"); }
    }

    public IListMapModelItem<IActivity> Activities
    {
      get { return GetPropertyValue("DBFBFD0F-11F8-43C9-AC30-B7E469FEF2BB") as IListMapModelItem<IActivity>; }
    }

    public IActivity CreateActivity()
    {
      return CreateItem("DBFBFD0F-11F8-43C9-AC30-B7E469FEF2BB") as IActivity;
    }

    public TimeSpan ChargeableDuration
    {
      get
      {
        return (TimeSpan)GetPropertyValue("C23ED6F8-07DB-431F-ACF5-1CE6DEF1BCD2");
      }
    }

    public IModelVersionNumber VersionNumber
    {
      get { return GetPropertyValue("FBE56BBC-ABD5-4F30-8074-44E1996B42B3") as IModelVersionNumber; }
      set { SetPropertyValue("FBE56BBC-ABD5-4F30-8074-44E1996B42B3", value, false); }
    }

    public virtual DateTime ModificationDateUtc
    {
      get { return (DateTime)GetPropertyValue("7D4E798E-D690-4BE1-BAD7-0C9E2A6F1474"); }
      set { SetPropertyValue("7D4E798E-D690-4BE1-BAD7-0C9E2A6F1474", value, false); }
    }

    /// <summary>
    /// A missing time counts as DateTime.MaxValue, so activities without a start or end time sort
    /// after all timed ones. Two missing times compare equal.
    /// </summary>
    public int Compare(DateTime? x, DateTime? y)
    {
      DateTime dtx = (x.HasValue ? x.Value : DateTime.MaxValue);
      DateTime dty = (y.HasValue ? y.Value : DateTime.MaxValue);
      return DateTime.Compare(dtx, dty);
    }

    /// <summary>
    /// Before commit, a day whose loaded activity list is empty removes itself from its container.
    /// A day marked for commit also gets its modification date and version number stamped.
    /// </summary>
    public override void PreprocessCommit()
    {
      base.PreprocessCommit();

      IModelPropertyInternal activities = GetProperty("DBFBFD0F-11F8-43C9-AC30-B7E469FEF2BB", null, true) as IModelPropertyInternal;
      // An activity list that is not loaded is not inspected, so that day is kept.
      if (activities != null && activities.Loaded)
      {
        IListMapModelItem<IActivity> la = activities.ValueInternal as IListMapModelItem<IActivity>;
        if (la.Count == 0)
        {
          // The day's parent is its property, and that property's parent is expected to be the
          // IActivityDays container.
          IActivityDays activityDays = ParentObject.ParentObject as IActivityDays;
          activityDays.RemoveActivityDay(this);
        }
      }

      if (MarkedForCommit)
      {
        IModelPropertyInternal modificationDateProperty = GetProperty("7D4E798E-D690-4BE1-BAD7-0C9E2A6F1474", null, true) as IModelPropertyInternal;
        var fps = modificationDateProperty.PropertyType.PropertySerializer is FilePropertySerializer;
        // The modification date is not stamped when this property is serialized by
        // FilePropertySerializer.
        if (! fps)
        {
          // Passing true keeps a modification date that was already changed before this commit.
          UpdateModificationDateUtc(true);
        }

        IModelPropertyInternal versionNumberProperty = GetProperty("FBE56BBC-ABD5-4F30-8074-44E1996B42B3", null, true) as IModelPropertyInternal;
        // A version number already changed anywhere below this property is kept. Otherwise it is
        // read from the model assembly, and only when a platform provider exists.
        if (! versionNumberProperty.ModifiedRecursive)
        {
          IModelInternal model = (ItemType as IModelItemTypeInternal).Model as IModelInternal;
          IPlatformProvider pp = model.PlatformProvider;
          if (pp != null)
          {
            IModelVersionNumber vn = versionNumberProperty.Value as IModelVersionNumber;
            pp.ReadVersionNumberFromExecutingAssembly(AssemblyVersionKind.Version, vn);
            versionNumberProperty.MarkedForCommit = true;
          }
        }
      }
    }

    /// <summary>
    /// ChargeableDuration sums the durations of activities whose work type is chargeable or
    /// missing. Activities without a duration add nothing, and an empty day gives TimeSpan.Zero.
    /// Example: 1:30 chargeable, 0:45 with no work type and 2:00 non-chargeable give 2:15.
    /// </summary>
    public override object GetDerivedPropertyValue(IModelProperty property)
    {
      object derivedValue = null;
      switch (property.Id)
      {
        case "C23ED6F8-07DB-431F-ACF5-1CE6DEF1BCD2": // ChargeableDuration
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

    /// <summary>
    /// Only the activity list is sorted, by start time and then by end time, using Compare so that
    /// missing times go last.
    /// </summary>
    public override void HandleListMapModelItemSort(IListMapModelItemInternal listMapModelItem)
    {
      IModelProperty property = listMapModelItem.ParentObject as IModelProperty;
      if (property.PropertyType.Id == "DBFBFD0F-11F8-43C9-AC30-B7E469FEF2BB")
      {
        IListMapModelItem<IActivity> la = listMapModelItem as ListMapModelItem<IActivity>;
        la.Sort<DateTime?, DateTime?>(
            a => a.StartTime, this, true,
            a => a.EndTime, this, true);
      }
    }

    /// <summary>
    /// Stamps the current UTC time. With onlyIfUnmodified true, a date that was already changed is
    /// left alone.
    /// </summary>
    protected virtual void UpdateModificationDateUtc(bool onlyIfUnmodified)
    {
      IModelPropertyInternal mpd = GetProperty("7D4E798E-D690-4BE1-BAD7-0C9E2A6F1474", null, true) as IModelPropertyInternal;
      if (! onlyIfUnmodified || ! mpd.Modified)
      {
        IModelPropertyTypeInternal mpt = mpd.PropertyType as IModelPropertyTypeInternal;
        IModel model = mpt.Model;
        DateTime dt = DateTime.UtcNow;
        // Both branches rebuild the value from its parts, so sub-millisecond ticks are always
        // dropped. Rounding also drops milliseconds: 12:34:56.789 becomes 12:34:56.000.
        if (model.RoundModificationDatesToSeconds)
        {
          ModificationDateUtc = new DateTime(dt.Year, dt.Month, dt.Day, dt.Hour, dt.Minute, dt.Second, 0, DateTimeKind.Utc);
        }
        else
        {
          ModificationDateUtc = new DateTime(dt.Year, dt.Month, dt.Day, dt.Hour, dt.Minute, dt.Second, dt.Millisecond, DateTimeKind.Utc);
        }
        mpd.MarkedForCommit = true;
      }
    }
  }
}
