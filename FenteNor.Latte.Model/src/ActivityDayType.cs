/*
 * Declares the schema of an activity day: a DateTime reference value over the item's id property,
 * a version number, a UTC modification date, an ordered activity list built from ActivityType, and
 * a derived chargeable duration.
 */
using FenteNor.Cafe.DataTypes;
using FenteNor.Cafe.Model;
using FenteNor.Cafe.Model.Constants;
using FenteNor.Latte.Model.Constants;

namespace FenteNor.Latte.Model
{
  public class ActivityDayType : ModelItemType
  {
    public ActivityDayType()
      : base(typeof(ActivityDay), typeof(IActivityDay))
    {
      AddReferenceValuePropertyType(ActivityDayConstants.IdDate, "Date",
        CafeModelConstants.IdId, DataType.DateTime);
      AddVersionNumberPropertyType(ActivityDayConstants.IdVersionNumber, "VersionNumber", true);
      AddPropertyType(ActivityDayConstants.IdModificationDateUtc, "ModificationDateUtc",
        DataType.DateTimeUtc, true, null, null,
        Accessibility.AllowRead | (Accessibility.AllowWriteBeforeConnect | Accessibility.AllowWriteAfterConnect | Accessibility.AllowWriteAfterCommit) | Accessibility.Reset | Accessibility.Delete, true, false);
      // Because the list is ordered, ActivityDay.HandleListMapModelItemSort is applied to it,
      // ordering entries by start time and then end time.
      AddListMapModelItemPropertyType(ActivityDayConstants.IdActivities, "Activities", new ActivityType(), isOrdered: true);
      AddDerivedValuePropertyType(ActivityDayConstants.IdChargeableDuration, "ChargeableDuration", DataType.Duration);
    }
  }
}
