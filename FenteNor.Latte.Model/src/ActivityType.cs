/*
 * Defines the property schema of one activity in a day's list: stored creation date, start and end
 * times, ids of work type, project and collaboration type, comment, title, person ids, flags,
 * index, duration and fixed-cost fields, and an entry type. It also declares derived display texts
 * and looked-up items. Both constructors run the same Init, so a subclass that supplies its own
 * runtime and interface types gets the identical property set. CreateInstance gives each
 * never-committed activity a fresh id without marking it as modified.
 */
using System;
using FenteNor.Cafe.DataTypes;
using FenteNor.Cafe.Model;
using FenteNor.Cafe.Model.Validation;
using FenteNor.Latte.Model.Serialize;
using FenteNor.Latte.Model.Validation;
using FenteNor.Cafe.Model.Constants;
using FenteNor.Latte.Model.Constants;

namespace FenteNor.Latte.Model
{
  public class ActivityType : ListModelItemType
  {
    public ActivityType()
      : base(typeof(Activity), typeof(IActivity))
    {
      Init();
    }

    /// <summary>
    /// Used by subclasses that describe a derived activity class; Init must still run, or the
    /// instance would have no property types.
    /// </summary>
    public ActivityType(Type type, Type typeInModelItemCollection)
      : base(type, typeInModelItemCollection)
    {
      Init();
    }

    private void Init()
    {
      AddPropertyType("97DE9799-730A-4EB5-84F7-6DE8E5BE0DD2", "CreationDate",
        DataType.DateTimeUtc,
        true, null, null, Accessibility.AllowRead | (Accessibility.AllowWriteBeforeConnect | Accessibility.AllowWriteAfterConnect | Accessibility.AllowWriteAfterCommit) | Accessibility.Reset | Accessibility.Delete, true, true);
      AddPropertyType(ActivityConstants.IdStartTime, "StartTime",
        DataType.Time,
        true, null, null, Accessibility.AllowRead | (Accessibility.AllowWriteBeforeConnect | Accessibility.AllowWriteAfterConnect | Accessibility.AllowWriteAfterCommit) | Accessibility.Reset | Accessibility.Delete, false);
      // EndTime is the only time property with a validator, ActivityEndTimeValidator, so checks on
      // the end time live there.
      AddPropertyType(ActivityConstants.IdEndTime, "EndTime",
        DataType.Time,
        true, null, null, Accessibility.AllowRead | (Accessibility.AllowWriteBeforeConnect | Accessibility.AllowWriteAfterConnect | Accessibility.AllowWriteAfterCommit) | Accessibility.Reset | Accessibility.Delete, false, true, new ActivityEndTimeValidator());
      // Each of the three id properties pairs its own value-property class with an
      // ItemCategoryIdValidator built for the matching LatteItemKind: WorkType, Project and
      // CollaborationType.
      AddIdPropertyType(ActivityConstants.IdWorkTypeId, "WorkTypeId",
        true, true, Accessibility.AllowRead | (Accessibility.AllowWriteBeforeConnect | Accessibility.AllowWriteAfterConnect | Accessibility.AllowWriteAfterCommit) | Accessibility.Reset | Accessibility.Delete, typeof(WorkTypeIdValueProperty), new ItemCategoryIdValidator(LatteItemKind.WorkType, true));
      AddIdPropertyType(ActivityConstants.IdProjectId, "ProjectId",
        true, true, Accessibility.AllowRead | (Accessibility.AllowWriteBeforeConnect | Accessibility.AllowWriteAfterConnect | Accessibility.AllowWriteAfterCommit) | Accessibility.Reset | Accessibility.Delete, typeof(ProjectIdValueProperty), new ItemCategoryIdValidator(LatteItemKind.Project, true));
      AddIdPropertyType(ActivityConstants.IdCollaborationTypeId, "CollaborationTypeId",
        true, true, Accessibility.AllowRead | (Accessibility.AllowWriteBeforeConnect | Accessibility.AllowWriteAfterConnect | Accessibility.AllowWriteAfterCommit) | Accessibility.Reset | Accessibility.Delete, typeof(CollaborationTypeIdValueProperty), new ItemCategoryIdValidator(LatteItemKind.CollaborationType, true));
      AddPropertyType(ActivityConstants.IdComment, "Comment",
        DataType.String,
        true, null, null, Accessibility.AllowRead | (Accessibility.AllowWriteBeforeConnect | Accessibility.AllowWriteAfterConnect | Accessibility.AllowWriteAfterCommit) | Accessibility.Reset | Accessibility.Delete, false);
      AddPropertyType(ActivityConstants.IdTitle, "Title",
        DataType.String,
        true, null, null, Accessibility.AllowRead | (Accessibility.AllowWriteBeforeConnect | Accessibility.AllowWriteAfterConnect | Accessibility.AllowWriteAfterCommit) | Accessibility.Reset | Accessibility.Delete, false);
      // Person ids are kept as an owned list-map of PersonIdType items, and the whole list is
      // checked by ActivityPersonIdsValidator.
      AddListMapModelItemPropertyType(ActivityConstants.IdPersonIds, "PersonIds", new PersonIdType(),
        PersistenceMode.Owned, PersistenceMode.Owned, false, new ActivityPersonIdsValidator());
      AddPropertyType(ActivityConstants.IdFlags, "Flags", DataType.Integer,
        true, null, null, Accessibility.AllowRead | (Accessibility.AllowWriteBeforeConnect | Accessibility.AllowWriteAfterConnect | Accessibility.AllowWriteAfterCommit) | Accessibility.Reset | Accessibility.Delete, false);
      // Index defaults to -1, unlike the other integers here, which default to null; a new
      // activity reads -1 until an index is assigned.
      AddPropertyType(ActivityConstants.IdIndex, "Index", DataType.Integer,
        true, -1, null, Accessibility.AllowRead | (Accessibility.AllowWriteBeforeConnect | Accessibility.AllowWriteAfterConnect | Accessibility.AllowWriteAfterCommit) | Accessibility.Reset | Accessibility.Delete, false);
      // DurationSeconds and the fixed-cost quantities are nullable integers, so an unset value
      // stays distinct from zero.
      AddPropertyType(ActivityConstants.IdDurationSeconds, "DurationSeconds", DataType.IntegerNullable,
        true, null, null, Accessibility.AllowRead | (Accessibility.AllowWriteBeforeConnect | Accessibility.AllowWriteAfterConnect | Accessibility.AllowWriteAfterCommit) | Accessibility.Reset | Accessibility.Delete, false);
      AddPropertyType(ActivityConstants.IdFixedCostCents, "FixedCostCents", DataType.IntegerNullable,
        true, null, null, Accessibility.AllowRead | (Accessibility.AllowWriteBeforeConnect | Accessibility.AllowWriteAfterConnect | Accessibility.AllowWriteAfterCommit) | Accessibility.Reset | Accessibility.Delete, false);
      AddPropertyType(ActivityConstants.IdFixedCostCurrencySymbol, "FixedCostCurrencySymbol", DataType.String,
        true, null, null, Accessibility.AllowRead | (Accessibility.AllowWriteBeforeConnect | Accessibility.AllowWriteAfterConnect | Accessibility.AllowWriteAfterCommit) | Accessibility.Reset | Accessibility.Delete, false);
      AddPropertyType("3AC4C950-80FA-4A4F-AF75-42EB7376A28D", "FixedCostQuantityHundredths", DataType.IntegerNullable,
        true, null, null, Accessibility.AllowRead | (Accessibility.AllowWriteBeforeConnect | Accessibility.AllowWriteAfterConnect | Accessibility.AllowWriteAfterCommit) | Accessibility.Reset | Accessibility.Delete, false);
      AddPropertyType(ActivityConstants.IdFixedCostQuantityUnit, "FixedCostQuantityUnit", DataType.String,
        true, null, null, Accessibility.AllowRead | (Accessibility.AllowWriteBeforeConnect | Accessibility.AllowWriteAfterConnect | Accessibility.AllowWriteAfterCommit) | Accessibility.Reset | Accessibility.Delete, false);
      // A new activity starts with entry type StartTimeEndTime unless it is set otherwise.
      AddEnumValuePropertyType(ActivityConstants.IdEntryType, "EntryType", typeof(ActivityEntryType), ActivityEntryType.StartTimeEndTime);

      // These properties are derived values, like ChargeableDuration in ActivityDay: they are
      // registered without storage. ActivityDay's chargeable total relies on the Duration and
      // WorkType entries declared here.
      AddDerivedValuePropertyType(ActivityConstants.IdStartTimeDisplayText, "StartTimeDisplayText", DataType.String);
      AddDerivedValuePropertyType(ActivityConstants.IdEndTimeDisplayText, "EndTimeDisplayText", DataType.String);
      AddDerivedValuePropertyType(ActivityConstants.IdTimeDisplayText, "TimeDisplayText", DataType.String);
      AddDerivedValuePropertyType(ActivityConstants.IdDuration, "Duration", DataType.DurationNullable);
      AddDerivedValuePropertyType(ActivityConstants.IdDurationDisplayText, "DurationDisplayText", DataType.String);
      AddDerivedValuePropertyType(ActivityConstants.IdWorkType, "WorkType", DataType.ModelItem);
      AddDerivedValuePropertyType(ActivityConstants.IdWorkTypeDisplayText, "WorkTypeDisplayText", DataType.String);
      AddDerivedValuePropertyType(ActivityConstants.IdProject, "Project", DataType.ModelItem);
      AddDerivedValuePropertyType(ActivityConstants.IdProjectDisplayText, "ProjectDisplayText", DataType.String);
      AddDerivedValuePropertyType(ActivityConstants.IdCollaborationType, "CollaborationType", DataType.ModelItem);
      AddDerivedValuePropertyType(ActivityConstants.IdCollaborationTypeDisplayText, "CollaborationTypeDisplayText", DataType.String);
      AddDerivedValuePropertyType(ActivityConstants.IdPersonsDisplayText, "PersonsDisplayText", DataType.String);
      AddDerivedValuePropertyType(ActivityConstants.IdFlag1, "Flag1", DataType.Boolean);
      AddDerivedValuePropertyType(ActivityConstants.IdFlag2, "Flag2", DataType.Boolean);
      AddDerivedValuePropertyType(ActivityConstants.IdHasNewDay, "HasNewDay", DataType.Boolean);
    }

    /// <summary>
    /// Only a never-committed instance gets a new id from CreateGuid; a loaded activity keeps its
    /// stored id. Resetting Modified afterwards means the generated id is not treated as a user
    /// edit.
    /// </summary>
    public override IModelItem CreateInstance(bool neverCommitted)
    {
      Activity activity = base.CreateInstance(neverCommitted) as Activity;
      if (neverCommitted)
      {
        IModelPropertyInternal id = activity.GetProperty(CafeModelConstants.IdId, null, true) as IModelPropertyInternal;
        id.Value = CreateGuid();
        id.Modified = false;
      }
      return activity;
    }
  }
}
