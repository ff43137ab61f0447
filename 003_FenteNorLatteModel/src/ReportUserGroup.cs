using System;
using System.Collections.Specialized;
using FenteNor.Cafe;
using FenteNor.Cafe.Model;

namespace FenteNor.Latte.Model {
  /// <summary>
  /// A named group of report users; the group whose id equals RID.ReportUserGroup.AllUsers reports
  /// itself as the all-users group.
  /// </summary>
  public class ReportUserGroup : ListModelItem, IReportUserGroup {
    public ReportUserGroup(IModelProperty parentProperty, IModelItemType itemType)
      : base(parentProperty, itemType) {
    }

    #region Model Properties

    public string Name {
      get { return (string)GetPropertyValue(PID.ReportUserGroup.Name); }
      set { SetPropertyValue(PID.ReportUserGroup.Name, value); }
    }

    public bool IsAllUsersGroup {
      get { return (bool)GetPropertyValue(PID.ReportUserGroup.IsAllUsersGroup); }
    }

    private NotifyCollectionChangedEventHandler reportUserReferencesChangedHandler;

    public IListMapModelItem<IReportUserReference> ReportUserReferences {
      get {
        IListMapModelItem<IReportUserReference> reportUserReferences = GetPropertyValue(PID.ReportUserGroup.ReportUserReferences) as IListMapModelItem<IReportUserReference>;
        // The handler is attached lazily on the first read and only once. Each later change to the
        // collection then raises a property change for ReportUserReferences on the group.
        if (reportUserReferencesChangedHandler == null) {
          reportUserReferencesChangedHandler = ReportUserReferences_CollectionChanged;
          reportUserReferences.CollectionChanged += reportUserReferencesChangedHandler;
        }

        return reportUserReferences;
      }
    }

    /// <summary>
    /// The reference's id is the referenced user's id; it does not get an id of its own.
    /// </summary>
    public IReportUserReference CreateReportUserReference(string id) {
      IReportUserReference userReference = (CreateItem(PID.ReportUserGroup.ReportUserReferences)) as IReportUserReference;
      userReference.Id = id;

      return userReference;
    }

    public DateTime ModificationDateUtc {
      get { return (DateTime)GetPropertyValue(PID.ReportUserGroup.ModificationDateUtc); }
      set { SetPropertyValue(PID.ReportUserGroup.ModificationDateUtc, value); }
    }

    #endregion

    #region Preprocess commit

    public override void PreprocessCommit() {
      base.PreprocessCommit();

      // Same rule as for users: the modification time is refreshed on commit unless it was set
      // explicitly.
      if (MarkedForCommit) {
        UpdateModificationDateUtc(true);
      }
    }

    #endregion

    #region Derived values implementation

    //=================================================================================
    /// <summary>
    /// Gets the derived value for the specified property type.
    /// </summary>
    public override object GetDerivedPropertyValue(IModelProperty property) {
      object derivedValue = null;
      switch (property.Id) {
        case PID.ReportUserGroup.IsAllUsersGroup:
          // Worked out from the id every time it is read; it is never stored, so it cannot go out
          // of step with the id.
          derivedValue = Id == RID.ReportUserGroup.AllUsers;
          break;
      }

      return derivedValue;
    }

    #endregion

    private void ReportUserReferences_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e) {
      FirePropertyChanged("ReportUserReferences");
    }

    protected virtual void UpdateModificationDateUtc(bool onlyIfUnmodified) {
      IModelPropertyInternal modificationDateUtcProperty = GetProperty(PID.ReportUserGroup.ModificationDateUtc, null, true) as IModelPropertyInternal;
      if (!onlyIfUnmodified || !modificationDateUtcProperty.Modified) {
        IModel model = (modificationDateUtcProperty.PropertyType as IModelPropertyTypeInternal).Model;
        // Drops anything finer than milliseconds; with rounding on, the milliseconds are dropped
        // as well.
        DateTime now = DateTime.UtcNow;
        if (model.RoundModificationDatesToSeconds) {
          ModificationDateUtc = new DateTime(now.Year, now.Month, now.Day, now.Hour, now.Minute, now.Second, 0, DateTimeKind.Utc);
        } else {
          ModificationDateUtc = new DateTime(now.Year, now.Month, now.Day, now.Hour, now.Minute, now.Second, now.Millisecond, DateTimeKind.Utc);
        }

        modificationDateUtcProperty.MarkedForCommit = true;
      }
    }
  }
}
