/*
 * Describes a value property whose data type is always DataType.Enum and which also records the
 * CLR enum type of its values; the constructor stores that type through the settable EnumType
 * property.
 */
using System;
using FenteNor.Cafe.DataTypes;
using FenteNor.Cafe.Model.Serialize;

namespace FenteNor.Cafe.Model
{
	public class ModelEnumValuePropertyType : ModelValuePropertyType
	{
		private Type enumType;

		public ModelEnumValuePropertyType(String id, Type enumType, bool persistent)
			: base(id, DataType.Enum, persistent)
		{
			EnumType = enumType;
		}

		/// <summary>
		/// the enum type with the data type <code>ModelPropertyDataType.ENUM</code>
		/// </summary>
		public Type EnumType
		{
			get { return enumType; }
			set { enumType = value; }
		}
	}
}
