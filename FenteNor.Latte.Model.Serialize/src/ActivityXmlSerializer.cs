/*
 * Maps one activity to XML child elements: start and end times, work type, project and
 * collaboration ids, comment, title, a RecPersonIds list, flags, the id as JobId, index, duration,
 * fixed-cost fields and entry type. Create makes sure every created activity has an id. Load turns
 * a stored "-1" in the three reference ids into null.
 */
using System;
using FenteNor.Cafe.Model;
using FenteNor.Cafe.Model.Serialize;
using FenteNor.Cafe.Model.Constants;
using FenteNor.Latte.Model.Constants;

namespace FenteNor.Latte.Model.Serialize
{
  public class ActivityXmlSerializer : XmlModelItemSerializer
  {
    public ActivityXmlSerializer(IModelItemType modelItemType)
      : base(modelItemType)
    {
      // Both times go through XmlLegacyDateTimePropertySerializer rather than the default
      // serializer.
      AddXmlModelPropertySerializer(ActivityConstants.IdStartTime, 
        "StartTime", typeof(XmlLegacyDateTimePropertySerializer));
      AddXmlModelPropertySerializer(ActivityConstants.IdEndTime,
        "EndTime", typeof(XmlLegacyDateTimePropertySerializer));
      AddXmlModelPropertySerializer(ActivityConstants.IdWorkTypeId,
        "WorkTypeId");
      AddXmlModelPropertySerializer(ActivityConstants.IdProjectId,
        "ProjectId");
      AddXmlModelPropertySerializer(ActivityConstants.IdCollaborationTypeId,
        "TeamworkId");
      AddXmlModelPropertySerializer(ActivityConstants.IdComment,
        "Comment");
      AddXmlModelPropertySerializer(ActivityConstants.IdTitle,
        "Title");
      
      // Person ids form a nested list of RecPersonId elements, each handled by
      // PersonIdXmlSerializer.
      AddXmlModelItemListMapPropertySerializer(
        ActivityConstants.IdPersonIds,
        "RecPersonIds", "RecPersonId",
        typeof(IPersonId), typeof(PersonIdXmlSerializer),
        false, false);

      AddXmlModelPropertySerializer(ActivityConstants.IdFlags,
        "Flag");
      // This property is keyed by a literal id string rather than a constant.
      AddXmlModelPropertySerializer("97DE9799-730A-4EB5-84F7-6DE8E5BE0DD2", 
        "ModificationDateUTC");
      // The activity's own identifier is stored under the element name JobId.
      AddXmlModelPropertySerializer(CafeModelConstants.IdId,
        "JobId");
      AddXmlModelPropertySerializer(ActivityConstants.IdIndex,
        "Index");
      AddXmlModelPropertySerializer(ActivityConstants.IdDurationSeconds,
        "DurationSeconds");
      AddXmlModelPropertySerializer(ActivityConstants.IdFixedCostCents,
        "FixedCostCents");
      AddXmlModelPropertySerializer(ActivityConstants.IdFixedCostCurrencySymbol,
        "FixedCostCurrencySymbol");
      AddXmlModelPropertySerializer("3AC4C950-80FA-4A4F-AF75-42EB7376A28D",
        "FixedCostQuantityHundredths");
      AddXmlModelPropertySerializer(ActivityConstants.IdFixedCostQuantityUnit,
        "FixedCostQuantityUnit");
      AddXmlModelPropertySerializer(ActivityConstants.IdEntryType, 
        "EntryType");
    }

    /// <summary>
    /// When the base serializer leaves the Id null or empty, a new one comes from the model's
    /// CreateGuid.
    /// </summary>
    public override IModelItem Create(IModelPropertyInternal parentProperty,
      PersistenceObject persistenceObject)
    {
      IActivity modelActivity = base.Create(parentProperty,
       persistenceObject) as IActivity;

      if (String.IsNullOrEmpty(modelActivity.Id))
      {
        IModelInternal model = (parentProperty.PropertyType as IModelPropertyTypeInternal)?.Model as IModelInternal;

        modelActivity.Id = model.CreateGuid();
      }

      return modelActivity;
    }

    /// <summary>
    /// After the base load, a reference id stored as "-1" is replaced with null. An activity with
    /// ProjectId "-1" therefore ends up with ProjectId null, and other values are kept.
    /// </summary>
    public override IModelItem Load(IModelItemInternal item)
    {
      IActivity activity = base.Load(item) as IActivity;

      if ("-1" == activity.ProjectId)
      {
        activity.ProjectId = null;
      }

      if ("-1" == activity.WorkTypeId)
      {
        activity.WorkTypeId = null;
      }

      if ("-1" == activity.CollaborationTypeId)
      {
        activity.CollaborationTypeId = null;
      }

      return activity;
    }
  }
}
