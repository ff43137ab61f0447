using System;
using FenteNor.Cafe.Model;
using FenteNor.Cafe.Model.Serialize;

namespace FenteNor.Latte.Model.Serialize
{
  /// <summary>
  /// Serializer for one activity, written as a RecJob element inside the day file.
  /// </summary>
  public class ActivityXmlSerializer : XmlModelItemSerializer
  {
    public ActivityXmlSerializer(IModelItemType modelItemType)
      : base(modelItemType)
    {
      // Start and end times use the legacy date-time format so existing files still read back.
      AddXmlModelPropertySerializer("93CEC9C6-9572-44FB-95AA-10E6545AA07F", 
        "StartTime", typeof(XmlLegacyDateTimePropertySerializer));
      AddXmlModelPropertySerializer("D4CFEF42-4F66-4EE1-AF7E-64E9CA9CB429",
        "EndTime", typeof(XmlLegacyDateTimePropertySerializer));
      AddXmlModelPropertySerializer("D70A5ACC-F9F1-4D0C-9A92-EC1B80913124",
        "WorkTypeId");
      AddXmlModelPropertySerializer("99D4112A-AA0A-433C-B768-00FECA0DD6D0",
        "ProjectId");
      AddXmlModelPropertySerializer("E8A03086-04B5-40F1-A619-A9D937588637",
        "TeamworkId");
      AddXmlModelPropertySerializer("5ABD35F2-B132-44E3-9D7B-8C1F093EEF0D",
        "Comment");
      AddXmlModelPropertySerializer("E5B37CAB-A4C3-4528-BD3E-24C11183D050",
        "Title");
      
      // The person ids are kept as a nested RecPersonIds list of RecPersonId elements.
      AddXmlModelItemListMapPropertySerializer(
        "22C3989B-5D68-441B-86D4-AC6B84F29785",
        "RecPersonIds", "RecPersonId",
        typeof(IPersonId), typeof(PersonIdXmlSerializer),
        false, false);

      AddXmlModelPropertySerializer("283DABAD-257B-4AE3-9104-D2E1B8ABC29D",
        "Flag");
      AddXmlModelPropertySerializer("97DE9799-730A-4EB5-84F7-6DE8E5BE0DD2", 
        "ModificationDateUTC");
      AddXmlModelPropertySerializer("C9E7033A-C611-4213-B6E0-3E1B7329C92B",
        "JobId");
      AddXmlModelPropertySerializer("68928A8B-8158-493C-9D05-328C7DAFDC36",
        "Index");
      AddXmlModelPropertySerializer("1283EB16-F0FD-4461-B5DF-148F2EE39446",
        "DurationSeconds");
      AddXmlModelPropertySerializer("CAC63227-2E12-46B1-9C2A-435B638B4FAD",
        "FixedCostCents");
      AddXmlModelPropertySerializer("8EEA360D-B11C-40CF-B697-B8567BDAB735",
        "FixedCostCurrencySymbol");
      AddXmlModelPropertySerializer("3AC4C950-80FA-4A4F-AF75-42EB7376A28D",
        "FixedCostQuantityHundredths");
      AddXmlModelPropertySerializer("7A93407B-DF89-4F13-A701-EE8C468E5DAC",
        "FixedCostQuantityUnit");
      AddXmlModelPropertySerializer("83EED738-6160-4D92-A457-6CFEAC523EF9", 
        "EntryType");
    }

    public override IModelItem Create(IModelPropertyInternal parentProperty,
      PersistenceObject persistenceObject)
    {
      IActivity modelActivity = base.Create(parentProperty,
       persistenceObject) as IActivity;

      // An activity with no Id is given a new GUID from the model, so every activity ends up with
      // an identifier.
      if (String.IsNullOrEmpty(modelActivity.Id))
      {
        IModelInternal model = (parentProperty.PropertyType as IModelPropertyTypeInternal)?.Model as IModelInternal;

        modelActivity.Id = model.CreateGuid();
      }

      return modelActivity;
    }

    public override IModelItem Load(IModelItemInternal item)
    {
      IActivity activity = base.Load(item) as IActivity;

      // A stored "-1" stands for no reference and is turned into null after loading, for project,
      // work type and collaboration type.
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
