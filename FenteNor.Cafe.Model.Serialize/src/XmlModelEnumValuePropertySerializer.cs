/*
 * Stores an enum property as an integer element: the constructor sets SourceDataType to Integer so
 * the base Commit writes an int, and reading turns the number back into the property type's enum.
 * For example, a member with value 2 is written as "2" and read back as that member.
 */
using System;

using FenteNor.Cafe.DataTypes;

namespace FenteNor.Cafe.Model.Serialize
{
  /// <summary>
  /// Deserializes and serializes an Enum by simply treating it as Int32
  /// </summary>
  public class XmlModelEnumValuePropertySerializer : XmlSimpleElementValuePropertySerializer
  {
    #region Methods
    public XmlModelEnumValuePropertySerializer(IModelPropertyType propertyType,
      string persistenceName, IModelItemSerializer parent, IModelItemSerializer subModelItemSerializer)
      : base(propertyType, persistenceName, parent, subModelItemSerializer)
    {
      this.SourceDataType = DataType.Integer;
    }

    protected override object ProcessValueAfterRead(object value)
    {
      ModelEnumValuePropertyType enumPropType = this.PropertyType as ModelEnumValuePropertyType;

      // PropertyType must be a ModelEnumValuePropertyType; a number with no named member still
      // yields an enum value.
      return Enum.ToObject(enumPropType.EnumType, value);
    }

    protected override object ProcessValueBeforeWrite(object value)
    {
      // Convert.ToInt32 returns 0 for a null value.
      return Convert.ToInt32(value);
    }
    #endregion
  }
}
