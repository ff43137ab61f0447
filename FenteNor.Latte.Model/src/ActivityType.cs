using System;
using FenteNor.Cafe.DataTypes;
using FenteNor.Cafe.Model;
using FenteNor.Cafe.Model.Validation;
using FenteNor.Latte.Model.Serialize;
using FenteNor.Latte.Model.Validation;

namespace FenteNor.Latte.Model
{
  /// <summary>
  /// Property set of one activity. The second constructor lets a derived type reuse these
  /// properties with another item class.
  /// </summary>
  public class ActivityType : ListModelItemType
  {
    public ActivityType()
      : base(typeof(Activity), typeof(IActivity))
    {
      Init();
    }

    public ActivityType(Type type, Type typeInModelItemCollection)
      : base(type, typeInModelItemCollection)
    {
      Init();
    }

    /// <summary>
    /// Properties are looked up by these id strings, so changing an id breaks every lookup that
    /// uses it.
    /// </summary>
    private void Init()
    {
      AddPropertyType("97DE9799-730A-4EB5-84F7-6DE8E5BE0DD2", "CreationDate",
        DataType.DateTimeUtc,
        true, null, null, Accessibility.AllowRead | (Accessibility.AllowWriteBeforeConnect | Accessibility.AllowWriteAfterConnect | Accessibility.AllowWriteAfterCommit) | Accessibility.Reset | Accessibility.Delete, true, true);
      AddPropertyType("93CEC9C6-9572-44FB-95AA-10E6545AA07F", "StartTime",
        DataType.Time,
        true, null, null, Accessibility.AllowRead | (Accessibility.AllowWriteBeforeConnect | Accessibility.AllowWriteAfterConnect | Accessibility.AllowWriteAfterCommit) | Accessibility.Reset | Accessibility.Delete, false);
      AddPropertyType("D4CFEF42-4F66-4EE1-AF7E-64E9CA9CB429", "EndTime",
        DataType.Time,
        true, null, null, Accessibility.AllowRead | (Accessibility.AllowWriteBeforeConnect | Accessibility.AllowWriteAfterConnect | Accessibility.AllowWriteAfterCommit) | Accessibility.Reset | Accessibility.Delete, false, true, new ActivityEndTimeValidator());
      // Work type, project and collaboration type are stored only as ids, and each is validated
      // against its item kind. The resolved objects are the derived WorkType, Project and
      // CollaborationType properties below.
      AddIdPropertyType("D70A5ACC-F9F1-4D0C-9A92-EC1B80913124", "WorkTypeId",
        true, true, Accessibility.AllowRead | (Accessibility.AllowWriteBeforeConnect | Accessibility.AllowWriteAfterConnect | Accessibility.AllowWriteAfterCommit) | Accessibility.Reset | Accessibility.Delete, typeof(WorkTypeIdValueProperty), new ItemCategoryIdValidator(LatteItemKind.WorkType, true));
      AddIdPropertyType("99D4112A-AA0A-433C-B768-00FECA0DD6D0", "ProjectId",
        true, true, Accessibility.AllowRead | (Accessibility.AllowWriteBeforeConnect | Accessibility.AllowWriteAfterConnect | Accessibility.AllowWriteAfterCommit) | Accessibility.Reset | Accessibility.Delete, typeof(ProjectIdValueProperty), new ItemCategoryIdValidator(LatteItemKind.Project, true));
      AddIdPropertyType("E8A03086-04B5-40F1-A619-A9D937588637", "CollaborationTypeId",
        true, true, Accessibility.AllowRead | (Accessibility.AllowWriteBeforeConnect | Accessibility.AllowWriteAfterConnect | Accessibility.AllowWriteAfterCommit) | Accessibility.Reset | Accessibility.Delete, typeof(CollaborationTypeIdValueProperty), new ItemCategoryIdValidator(LatteItemKind.CollaborationType, true));
      AddPropertyType("5ABD35F2-B132-44E3-9D7B-8C1F093EEF0D", "Comment",
        DataType.String,
        true, null, null, Accessibility.AllowRead | (Accessibility.AllowWriteBeforeConnect | Accessibility.AllowWriteAfterConnect | Accessibility.AllowWriteAfterCommit) | Accessibility.Reset | Accessibility.Delete, false);
      AddPropertyType("E5B37CAB-A4C3-4528-BD3E-24C11183D050", "Title",
        DataType.String,
        true, null, null, Accessibility.AllowRead | (Accessibility.AllowWriteBeforeConnect | Accessibility.AllowWriteAfterConnect | Accessibility.AllowWriteAfterCommit) | Accessibility.Reset | Accessibility.Delete, false);
      AddListMapModelItemPropertyType("22C3989B-5D68-441B-86D4-AC6B84F29785", "PersonIds", new PersonIdType(),
        PersistenceMode.Owned, PersistenceMode.Owned, false, new ActivityPersonIdsValidator());
      AddPropertyType("283DABAD-257B-4AE3-9104-D2E1B8ABC29D", "Flags", DataType.Integer,
        true, null, null, Accessibility.AllowRead | (Accessibility.AllowWriteBeforeConnect | Accessibility.AllowWriteAfterConnect | Accessibility.AllowWriteAfterCommit) | Accessibility.Reset | Accessibility.Delete, false);
      AddPropertyType("68928A8B-8158-493C-9D05-328C7DAFDC36", "Index", DataType.Integer,
        true, -1, null, Accessibility.AllowRead | (Accessibility.AllowWriteBeforeConnect | Accessibility.AllowWriteAfterConnect | Accessibility.AllowWriteAfterCommit) | Accessibility.Reset | Accessibility.Delete, false);
      // Amounts are kept as integers in fixed units. Example: a fixed cost of 12.50 is stored as
      // 1250 cents, and a quantity of 1.5 as 150 hundredths.
      AddPropertyType("1283EB16-F0FD-4461-B5DF-148F2EE39446", "DurationSeconds", DataType.IntegerNullable,
        true, null, null, Accessibility.AllowRead | (Accessibility.AllowWriteBeforeConnect | Accessibility.AllowWriteAfterConnect | Accessibility.AllowWriteAfterCommit) | Accessibility.Reset | Accessibility.Delete, false);
      AddPropertyType("CAC63227-2E12-46B1-9C2A-435B638B4FAD", "FixedCostCents", DataType.IntegerNullable,
        true, null, null, Accessibility.AllowRead | (Accessibility.AllowWriteBeforeConnect | Accessibility.AllowWriteAfterConnect | Accessibility.AllowWriteAfterCommit) | Accessibility.Reset | Accessibility.Delete, false);
      AddPropertyType("8EEA360D-B11C-40CF-B697-B8567BDAB735", "FixedCostCurrencySymbol", DataType.String,
        true, null, null, Accessibility.AllowRead | (Accessibility.AllowWriteBeforeConnect | Accessibility.AllowWriteAfterConnect | Accessibility.AllowWriteAfterCommit) | Accessibility.Reset | Accessibility.Delete, false);
      AddPropertyType("3AC4C950-80FA-4A4F-AF75-42EB7376A28D", "FixedCostQuantityHundredths", DataType.IntegerNullable,
        true, null, null, Accessibility.AllowRead | (Accessibility.AllowWriteBeforeConnect | Accessibility.AllowWriteAfterConnect | Accessibility.AllowWriteAfterCommit) | Accessibility.Reset | Accessibility.Delete, false);
      AddPropertyType("7A93407B-DF89-4F13-A701-EE8C468E5DAC", "FixedCostQuantityUnit", DataType.String,
        true, null, null, Accessibility.AllowRead | (Accessibility.AllowWriteBeforeConnect | Accessibility.AllowWriteAfterConnect | Accessibility.AllowWriteAfterCommit) | Accessibility.Reset | Accessibility.Delete, false);
      // New activities count as charged by time unless EntryType is set otherwise.
      AddEnumValuePropertyType("83EED738-6160-4D92-A457-6CFEAC523EF9", "EntryType", typeof(ActivityEntryType), ActivityEntryType.StartTimeEndTime);

      // The properties from here on are derived, computed on request and not stored.
      AddDerivedValuePropertyType("EDD7F9AD-F886-4F3A-8002-2989A6899EAA", "StartTimeDisplayText", DataType.String);
      AddDerivedValuePropertyType("B0050C2A-44F3-4526-BF3D-5AC4BD441E9B", "EndTimeDisplayText", DataType.String);
      AddDerivedValuePropertyType("41EE4133-3DD2-43AF-827C-A4FCE7BE80F6", "TimeDisplayText", DataType.String);
      // Duration may be null. ActivityDay.GetDerivedPropertyValue skips null durations when
      // summing chargeable time.
      AddDerivedValuePropertyType("A151706F-A47F-4E6F-B2CF-97B18C7D96C5", "Duration", DataType.DurationNullable);
      AddDerivedValuePropertyType("66F005A8-2C11-49A1-AC65-70F833D9AE9A", "DurationDisplayText", DataType.String);
      AddDerivedValuePropertyType("AD416A54-7592-4A7E-A9B5-F0358B1429BE", "WorkType", DataType.ModelItem);
      AddDerivedValuePropertyType("186BC501-71E1-4262-9C58-8E06516C1532", "WorkTypeDisplayText", DataType.String);
      AddDerivedValuePropertyType("CAFF46B2-0DEE-4750-85A0-856AC1490497", "Project", DataType.ModelItem);
      AddDerivedValuePropertyType("E2EA47C5-EB1D-49D4-B5B9-C3FA78408158", "ProjectDisplayText", DataType.String);
      AddDerivedValuePropertyType("991EE354-B42D-4DC3-99BE-8C9139F85AE6", "CollaborationType", DataType.ModelItem);
      AddDerivedValuePropertyType("F051BCA3-4A9E-4CAA-A7A3-45896A1C96AF", "CollaborationTypeDisplayText", DataType.String);
      AddDerivedValuePropertyType("AF348313-9C87-42FC-8639-5876C7F2CE3B", "PersonsDisplayText", DataType.String);
      AddDerivedValuePropertyType("B051D801-7B9B-4736-A4F3-2C739CA17B3A", "Flag1", DataType.Boolean);
      AddDerivedValuePropertyType("272EF16D-0705-4439-82EC-4505BB637B9B", "Flag2", DataType.Boolean);
      AddDerivedValuePropertyType("8F7E4D95-3E81-43D8-9918-EE48D61D947E", "HasNewDay", DataType.Boolean);
    }

    /// <summary>
    /// An activity that was never committed gets a new GUID as its id. Modified is then reset, so
    /// assigning the id alone does not count as a change.
    /// </summary>
    public override IModelItem CreateInstance(bool neverCommitted)
    {
      Activity activity = base.CreateInstance(neverCommitted) as Activity;
      if (neverCommitted)
      {
        IModelPropertyInternal id = activity.GetProperty("C9E7033A-C611-4213-B6E0-3E1B7329C92B", null, true) as IModelPropertyInternal;
        id.Value = CreateGuid();
        id.Modified = false;
      }
      return activity;
    }
  }
}
