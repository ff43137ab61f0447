/*
 * Model item for a named group of report users, held as a list-map of references to user ids, with
 * a UTC modification date. IsAllUsersGroup is derived in GetDerivedPropertyValue from the group's
 * Id. The first read of ReportUserReferences subscribes to the collection's changes and relays
 * each one as a ReportUserReferences property change on the group. Before commit, the modification
 * date is stamped with the current time unless it was already changed.
 */
using System;
using System.Collections.Specialized;
using FenteNor.Cafe;
using FenteNor.Cafe.Model;
using FenteNor.Latte.Model.Constants;

namespace FenteNor.Latte.Model {
  /// <summary>
  /// A named group of report users; the group whose id equals WellKnownReportUserGroupIds.AllUsersGroup reports
  /// itself as the all-users group.
  /// </summary>
  public class ReportUserGroup : ListModelItem, IReportUserGroup {
    public ReportUserGroup(IModelProperty parentProperty, IModelItemType itemType)
      : base(parentProperty, itemType) {
    }

    #region Model Properties

    public string Name {
      get { return (string)GetPropertyValue(ReportUserGroupConstants.IdName); }
      set { SetPropertyValue(ReportUserGroupConstants.IdName, value); }
    }

    public bool IsAllUsersGroup {
      get { return (bool)GetPropertyValue(ReportUserGroupConstants.IdIsAllUsersGroup); }
    }

    /// <summary>
    /// This field caches the handler, and a non-null value shows the subscription is in place, so
    /// the handler is attached only once.
    /// </summary>
    private NotifyCollectionChangedEventHandler reportUserReferencesChangedHandler;

    public IListMapModelItem<IReportUserReference> ReportUserReferences {
      get {
        IListMapModelItem<IReportUserReference> reportUserReferences = GetPropertyValue(ReportUserGroupConstants.IdReportUserReferences) as IListMapModelItem<IReportUserReference>;
        // The subscription is made lazily, so changes to the references made before the first read
        // of this property raise no notification on the group.
        if (reportUserReferencesChangedHandler == null) {
          reportUserReferencesChangedHandler = ReportUserReferences_CollectionChanged;
          reportUserReferences.CollectionChanged += reportUserReferencesChangedHandler;
        }

        return reportUserReferences;
      }
    }

    public IReportUserReference CreateReportUserReference(string id) {
      IReportUserReference userReference = (CreateItem(ReportUserGroupConstants.IdReportUserReferences)) as IReportUserReference;
      // The id is a report user's id, which the reference resolves against the configuration's
      // ReportUsers.
      userReference.Id = id;

      return userReference;
    }

    public DateTime ModificationDateUtc {
      get { return (DateTime)GetPropertyValue(ReportUserGroupConstants.IdModificationDateUtc); }
      set { SetPropertyValue(ReportUserGroupConstants.IdModificationDateUtc, value); }
    }

    #endregion

    #region Preprocess commit

    public override void PreprocessCommit() {
      base.PreprocessCommit();

      if (MarkedForCommit) {
        // Passing true keeps a date that a caller has set explicitly.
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
        case ReportUserGroupConstants.IdIsAllUsersGroup:
          // The value is computed from Id on each read; any other property id yields null.
          derivedValue = Id == WellKnownReportUserGroupIds.AllUsersGroup;
          break;
      }

      return derivedValue;
    }

    #endregion

    private void ReportUserReferences_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e) {
      // Relays every change to the references collection as a change of this property.
      FirePropertyChanged("ReportUserReferences");
    }

    protected virtual void UpdateModificationDateUtc(bool onlyIfUnmodified) {
      IModelPropertyInternal modificationDateUtcProperty = GetProperty(ReportUserGroupConstants.IdModificationDateUtc, null, true) as IModelPropertyInternal;
      if (!onlyIfUnmodified || !modificationDateUtcProperty.Modified) {
        IModel model = (modificationDateUtcProperty.PropertyType as IModelPropertyTypeInternal).Model;
        DateTime now = DateTime.UtcNow;
        // For example, at 08:00:05.381 UTC the date is 08:00:05.000 when rounding is on and
        // 08:00:05.381 otherwise.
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
