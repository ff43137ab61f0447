/*
 * Adds a stored default value and a stored initial value to the base property type, and the base
 * CreateInstance reads both when it creates a property. The constructors choose the persistence
 * mode and native property class, then Init seeds the default from the data type.
 */
using System;
using FenteNor.Cafe.DataTypes;

namespace FenteNor.Cafe.Model
{
	public class ModelValuePropertyType : ModelPropertyType
	{
		private Object defaultValue;

		/// <summary>
		/// gets or sets the default value (only applicable if the property's persistency mode is not persistent)
		/// </summary>
		public override Object DefaultValue
		{
			get { return defaultValue; }
			set { defaultValue = value; }
		}

		private Object initialValue;

		/// <summary>
		/// gets the initial value
		/// </summary>
		public override object GetInitialValue(IModelProperty property)
		{
			return initialValue;
		}

		/// <summary>
		/// sets the initial value
		/// </summary>
		public override void SetInitialValue(Object initialValue)
		{
			this.initialValue = initialValue;
		}

		public ModelValuePropertyType(String id, DataType dataType, bool persistent)
			: this(id, dataType, (persistent) ? PersistenceMode.Persistent : PersistenceMode.Transient, typeof(ModelValueProperty))
		{
		}

		public ModelValuePropertyType(String id, DataType dataType, PersistenceMode persistenceMode, Type nativePropertyType)
			: base(id, dataType, persistenceMode, nativePropertyType)
		{
			Init(dataType);
		}

		/// <summary>
		/// Init ignores its parameter and switches on the DataType property set by the base
		/// constructor; data types not listed keep a null default.
		/// </summary>
		private void Init(DataType dataType)
		{
			switch (DataType)
			{
				case DataType.Boolean: DefaultValue = false; break;

				// Non-nullable date and time types default to DateTime.MinValue, while their
				// nullable forms default to null.
				case DataType.Date: DefaultValue = DateTime.MinValue; break;
				case DataType.DateNullable: DefaultValue = null; break;

				case DataType.DateTime: DefaultValue = DateTime.MinValue; break;
				case DataType.DateTimeUtc: DefaultValue = DateTime.MinValue; break;
				case DataType.DateTimeNullable: DefaultValue = null; break;

				case DataType.Time: DefaultValue = DateTime.MinValue; break;
				case DataType.DurationNullable: DefaultValue = null; break;

				// Zero with one decimal place: lo, mid and hi are 0, the sign is not negative and
				// the scale is 1, so the value prints as 0.0.
				case DataType.Decimal: DefaultValue = new Decimal(0, 0, 0, false, 1); break;
				case DataType.Enum: DefaultValue = null; break;
				case DataType.Integer: DefaultValue = 0; break;
				case DataType.StringNullable: DefaultValue = null; break;
				case DataType.String: DefaultValue = ""; break;

				case DataType.Duration: DefaultValue = new TimeSpan(0); break;
			}
		}
	}
}
