using System;

namespace FenteNor.Cafe.Model.Serialize
{
  /// <summary>
  /// Provides backwards compatability for datetime properties saving in legacy xml.
  /// This class is primarily to maintain backwards compatibilty of mobile issue configuration.
  /// The issue is that if a null value is encountered then the system creates a datetime of 30/12/1899,
  /// when some legacy code checks against an unset date the check fails because the legacy code expects
  /// an null value (as the legacy system uses db nulls to represent unset values).
  /// </summary>
  public class XmlLegacyDateTimePropertySerializer : XmlSimpleElementValuePropertySerializer
  {
    #region Methods
    public XmlLegacyDateTimePropertySerializer(IModelPropertyType propertyType, string persistenceName,
        IModelItemSerializer parent, IModelItemSerializer subModelItemSerializer)
      : base(propertyType, persistenceName, parent, subModelItemSerializer) { }

    /// <summary>
    /// Every value is written, so null and empty dates reach the XML as the 1899 placeholder.
    /// </summary>
    protected override bool IsXmlIgnorableValue(IModelPropertyInternal property)
    {
      return false;
    }

    protected override object ProcessValueAfterRead(object value)
    {
      DateTime? date = (DateTime?)value;

      //If this is set to a empty datetime for prev versions then save down null
      //otherwise prev versions will not recognise datetime as being an empty datetime
      if (date.HasValue)
      { 
        // Any date in the year 1899 reads back as null, not only 30/12/1899.
        if(date.Value.Year == 1899)
          date = null;
      }

      return date;
    }

    protected override object ProcessValueBeforeWrite(object value)
    {
      DateTime? date = (DateTime?)value;

      //In the previous system nulls and empty datetimes were saved down as
      //empty datetimes which had a year of 1899. To make sure things work better
      //with prev mobile versions then mimic this behavior
      if (!date.HasValue || date.Value == DateTime.MinValue)
        date = new DateTime(1899, 12, 30);

      return date;
    }
    #endregion
  }
}
