using System;
using System.Linq;
using FenteNor.Cafe.DataTypes;
using FenteNor.Cafe.Model.Serialize;
using FenteNor.Cafe.Model.Validation;

namespace FenteNor.Cafe.Model
{
	/// <summary>
	/// Describes a property: its data type, persistence, serializer and validator, and it creates
	/// the property instances.
	/// </summary>
	public class ModelPropertyType
		: AbstractModelProperty
		, IModelPropertyTypeInternal
	{
		private DataType dataType;
		private PersistenceMode persistenceMode;
		private bool isTechnical;
		private bool isSynchronizable = true;
		private bool createWithParent = true;

		private IModel model;
		private IModelPropertySerializer propertySerializer;
		private IModelPropertyValidator validator;
		private Type nativePropertyType;
		
		bool loadWithParent;

		Accessibility accessibility;

		/// <summary>
		/// gets or sets the name of the property
		/// </summary>
		public String Name { get; set; }

		/// <summary>
		/// gets or sets the data type of the property
		/// </summary>
		public DataType DataType
		{
			get { return dataType; }
			set { dataType = value; }
		}

		/// <summary>
		/// gets or sets the default value (only applicable if the property's persistency mode is not persistent); if an
		/// attempt is made to get the value from a property, which is not connected to any persistence layer and has no
		/// value, the property type returns the default value to the property; default value may also be applied when
		/// a persistable property type could not load a value
		/// </summary>
		public virtual Object DefaultValue
		{
		    get
		    {
		        // Null by default; subclasses that support defaults override both accessors, and
		        // the base setter throws.
		        return null;
		    }
		    set
		    {
			    throw new NotImplementedException("ModelPropertyType.DefaultValue.Set is not supported.");
		    }
		}

		/// <summary>
		/// tests whether <code>value</code> is equal to the initial value
		/// </summary>
		public virtual bool IsInitialValue(object value, IModelProperty property)
		{
			object initialValue = GetInitialValue(property);
			// Null counts as initial only when the initial value is null too; otherwise Equals
			// decides, so value types compare by value.
			return ((value == null && initialValue == null) || (value != null && value.Equals(initialValue)));
		}

		/// <summary>
		/// gets the initial value
		/// </summary>
		public virtual object GetInitialValue(IModelProperty property)
		{
			return null;
		}

		/// <summary>
		/// sets the initial value (not supported by default)
		/// </summary>
		public virtual void SetInitialValue(Object initialValue)
		{
			throw new NotImplementedException("ModelPropertyType.SetInitialValue is not supported.");
		}

		/// <summary>
		/// gets or sets the mode of persistency (ram, persistent, technical); the default is persistent
		/// </summary>
		public PersistenceMode PersistenceMode
		{
			get { return persistenceMode; }
			set { persistenceMode = value; }
		}

		/// <summary>
		/// gets or sets the flag whether the property is volatile and/or not available by public platform interfaces (as WSI)
		/// </summary>
		public bool IsTechnical
		{
			get { return isTechnical; }
			set { isTechnical = value; }
		}

		public bool IsSynchronizable
		{
			get { return isSynchronizable; }
			set { isSynchronizable = value; }
		}

		/// <summary>
		/// gets or sets the value whether the value shall be stored and/or loaded from the same file as the parent object
		/// </summary>
		public bool LoadWithParent
		{
			get { return loadWithParent; }
			set { loadWithParent = value; }
		}

		/// <summary>
		/// gets or sets the value whether the value shall also be created if the parent item is created
		/// </summary>
		public bool CreateWithParent
		{
			get { return createWithParent; }
			set { createWithParent = value; }
		}

		/// <summary>
		/// the property serializer
		/// </summary>
		public virtual IModelPropertySerializer PropertySerializer
		{
			get { return propertySerializer; }
			set { propertySerializer = value; }
		}

		/// <summary>
		/// the property validator
		/// </summary>
		public virtual IModelPropertyValidator Validator
		{
			get { return validator; }
			set { validator = value; }
		}

		/// <summary>
		/// gets or sets the value's protection level for WSI access
		/// </summary>
		public Accessibility Accessibility
		{
			get { return accessibility; }
			set { accessibility = value; }
		}

		/// <summary>
		/// creates the according property object
		/// </summary>
		public virtual IModelProperty CreateInstance(IModelItem parentItem, bool neverCommitted)
		{
			// Returns null when no native property type is set, so callers must handle a missing
			// instance.
			IModelPropertyInternal modelProperty = null;

			if (NativePropertyType != null)
			{
				Type[] parameterTypes = { typeof(IModelPropertyType), typeof(IModelItemInternal), typeof(bool) };
				// The native type must declare a public constructor taking exactly
				// (IModelPropertyType, IModelItemInternal, bool); otherwise the constructor is
				// null and the Invoke call throws.
				var constructor = NativePropertyType.GetConstructor(parameterTypes);

				Object[] args = { this, parentItem, neverCommitted };
				modelProperty = constructor.Invoke(args) as IModelPropertyInternal;

				Object initialValue = null;

				// Derived properties get no initial value here; they are computed by their parent
				// item. Reference values have no storage of their own, so a value set here would
				// overwrite the referenced property.
				if (PersistenceMode.Derived != PersistenceMode && !(modelProperty is ModelReferenceValueProperty))
				{
					// never commited properties must load the initial values as well as properties that are not
					// persistent; as not to load the default values twice, it is checked whether any initial value
					// was loaded successfully
					if (neverCommitted)
					{
						initialValue = GetInitialValue(modelProperty);

						if (null == initialValue)
						{
							// This check repeats the enclosing condition, so the default is used
							// whenever no initial value was found.
							if (neverCommitted)
							{
								initialValue = DefaultValue;
							}
						}

						// if the initial value could be determined, the item must be considered loaded (primitive and item
						// type properties)
						if ((null != initialValue) || !(modelProperty is IModelItemPropertyInternal))
						{
							modelProperty.Loaded = true;
						}
					}
					else
					{
						// Committed properties start at the default; the persisted value is
						// expected to replace it when loaded.
						initialValue = DefaultValue;
					}

					modelProperty.ValueInternal = initialValue;
				}
			}

			if (null != modelProperty)
			{
				// Instances share the type's id, which is how properties are looked up on items.
				modelProperty.Id = this.Id;
			}

			return modelProperty;
		}

		/// <summary>
		/// gets or sets the <code>Model</code> for which the property is defined - for multi-root models, this may
		/// differ from the model, where the property's root item is defined
		/// </summary>
		public virtual IModel Model
		{
			get
			{
				IModel model = this.model;
				// Resolves the model lazily from the parent item type and caches it; stays null
				// while neither is set.
				if ((null == model) && (null != ParentItem))
				{
					IModelItemTypeInternal modelItemType = ParentItem as IModelItemTypeInternal;
					if (null != modelItemType)
					{
						model = modelItemType.Model;

						this.model = model;
					}
				}

				return model;
			}
			set { model = value; }
		}

		/// <summary>
		/// the property value - not supported for <code>ModelPropertyType</code>; this method is implemented to prevent inadvertedly casting
		/// </summary>
		public override object Value
		{
			// Throws on purpose so a type object is never used where a property instance's value
			// is expected.
			get { throw new NotImplementedException(); }
			set { throw new NotImplementedException(); }
		}

		/// <summary>
		/// the internal property value - not supported for <code>ModelPropertyType</code>; this method is implemented to prevent inadvertedly casting
		/// </summary>
		public override object ValueInternal
		{
			get { throw new NotImplementedException(); }
			set { throw new NotImplementedException(); }
		}

		public Type NativePropertyType
		{
			get { return nativePropertyType; }
			set { nativePropertyType = value; }
		}

		public ModelPropertyType(String id, DataType dataType, PersistenceMode persistenceMode, Type nativePropertyType)
			: base(null, null, false)
		{
			Id = id;
			DataType = dataType;
			PersistenceMode = persistenceMode;
			NativePropertyType = nativePropertyType;
			// This assigns the field to itself, which is still null at this point, so Model is
			// resolved lazily by its getter.
			Model = model;
		}
	}
}
