using FenteNor.Cafe.DataTypes;
using FenteNor.Cafe.Model;

namespace FenteNor.Latte.Model
{
  public class ActivityDayType : ModelItemType
  {
    public ActivityDayType()
      : base(typeof(ActivityDay), typeof(IActivityDay))
    {
      // Date takes its value by reference from property C9E7033A-…, the same property id
      // ActivityType fills with a GUID for new activities.
      AddReferenceValuePropertyType("9AE6D729-42B6-4780-BAA8-F6DCAC67B4BF", "Date",
        "C9E7033A-C611-4213-B6E0-3E1B7329C92B", DataType.DateTime);
      // The version number is stamped in ActivityDay.PreprocessCommit.
      AddVersionNumberPropertyType("FBE56BBC-ABD5-4F30-8074-44E1996B42B3", "VersionNumber", true);
      AddPropertyType("7D4E798E-D690-4BE1-BAD7-0C9E2A6F1474", "ModificationDateUtc",
        DataType.DateTimeUtc, true, null, null,
        Accessibility.AllowRead | (Accessibility.AllowWriteBeforeConnect | Accessibility.AllowWriteAfterConnect | Accessibility.AllowWriteAfterCommit) | Accessibility.Reset | Accessibility.Delete, true, false);
      // ActivityDay.HandleListMapModelItemSort keeps this list ordered by start and end time.
      AddListMapModelItemPropertyType("DBFBFD0F-11F8-43C9-AC30-B7E469FEF2BB", "Activities", new ActivityType(), isOrdered: true);
      // Not stored; it is computed in ActivityDay.GetDerivedPropertyValue.
      AddDerivedValuePropertyType("C23ED6F8-07DB-431F-ACF5-1CE6DEF1BCD2", "ChargeableDuration", DataType.Duration);
    }
  }
}
