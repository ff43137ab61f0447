/*
 * Model item for a report user, with a name, a data folder path and a UTC modification date.
 * Before commit, the modification date is set to the current time unless it was already changed.
 */
using System;
using FenteNor.Cafe.Model;
using FenteNor.Cafe.Platform;
using FenteNor.Latte.Model.Constants;

namespace FenteNor.Latte.Model {
  public class ReportUser : ListModelItem, IReportUser {
    public ReportUser(IModelProperty parentProperty, IModelItemType itemType)
      : base(parentProperty, itemType) {
    }

    #region Model Properties

    public string Name {
      get { return (string)GetPropertyValue(ReportUserConstants.IdName); }
      set { SetPropertyValue(ReportUserConstants.IdName, value); }
    }

    public string DataFolderFullPathName {
      get { return (string)GetPropertyValue(ReportUserConstants.IdDataFolderFullName); }
      set { SetPropertyValue(ReportUserConstants.IdDataFolderFullName, value); }
    }

    public DateTime ModificationDateUtc {
      get { return (DateTime)GetPropertyValue(ReportUserConstants.IdModificationDateUtc); }
      set { SetPropertyValue(ReportUserConstants.IdModificationDateUtc, value); }
    }

    #endregion

    public override void PreprocessCommit() {
      base.PreprocessCommit();

      if (MarkedForCommit) {
        // Passing true keeps a date that a caller has set explicitly.
        UpdateModificationDateUtc(true);
      }
    }

    protected virtual void UpdateModificationDateUtc(bool onlyIfUnmodified) {
      IModelPropertyInternal modificationDateUtcProperty = GetProperty(ReportUserConstants.IdModificationDateUtc, null, true) as IModelPropertyInternal;
      // With onlyIfUnmodified false, the date is restamped even if it was already changed.
      if (!onlyIfUnmodified || !modificationDateUtcProperty.Modified) {
        IModel model = (modificationDateUtcProperty.PropertyType as IModelPropertyTypeInternal).Model;
        DateTime now = DateTime.UtcNow;
        // Rounding drops the milliseconds: at 10:15:30.742 UTC the stored value is 10:15:30.000,
        // and 10:15:30.742 otherwise. Ticks below one millisecond are dropped in both branches.
        if (model.RoundModificationDatesToSeconds) {
          ModificationDateUtc = new DateTime(now.Year, now.Month, now.Day, now.Hour, now.Minute, now.Second, 0, DateTimeKind.Utc);
        } else {
          ModificationDateUtc = new DateTime(now.Year, now.Month, now.Day, now.Hour, now.Minute, now.Second, now.Millisecond, DateTimeKind.Utc);
        }

        // Marking the property makes the new date part of the commit.
        modificationDateUtcProperty.MarkedForCommit = true;
      }
    }
  }
}
