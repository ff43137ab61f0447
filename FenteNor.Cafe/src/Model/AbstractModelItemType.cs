using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using FenteNor.Cafe.DataTypes;
using FenteNor.Cafe.Model.Serialize;
using FenteNor.Cafe.Model.Exceptions;
using System.Reflection;
using FenteNor.Cafe.Model.Validation;
using FenteNor.Cafe.Model.Constants;

namespace FenteNor.Cafe.Model
{
    /// <summary>
    /// Base class for all model item types.
    /// </summary>
	public class AbstractModelItemType : ModelItem, IModelItemTypeInternal
	{
		/// <summary>
		/// The native type of the owning model item instance.
		/// </summary>
		private Type nativeType;
		/// <summary>
		/// This is only used for model item types that are used for represented model items
		/// in a list-map property.
		/// </summary>
		private Type nativeTypeInListMapModelItem;

		/// <summary>
		/// The model item serializer that is used by model propert type instances
		/// unless overridden explicitly.
		/// </summary>
		private IModelItemSerializer modelItemSerializer;

		/// <summary>
		/// The model item validator that is used by model property type instances
		/// unless overriden explicitly.
		/// </summary>
		private IModelItemValidator modelItemValidator;

		/// <summary>
		/// The model (cached)
		/// </summary>
		private IModel model;

		/// <summary>
		/// Initializes a new instance of this class.
		/// </summary>
		/// <param name="parentProperty">
		/// The parentProperty item
		/// </param>
		/// <param name="itemType">
		/// The model item type the model item is an instance of
		/// </param>
		/// <param name="nativeType">
		/// The native type of the model item instance
		/// </param>
		public AbstractModelItemType(IModelProperty parentProperty, IModelItemType itemType, Type nativeType, Type nativeTypeInListMapModelItem)
			: base(parentProperty, itemType)
		{
			// The constructor stores both native types before registering the Id property type, so
			// subclasses that add property types afterwards see them set.
			this.nativeType = nativeType;
			this.nativeTypeInListMapModelItem = nativeTypeInListMapModelItem;

			// generally add the Id property type
			AddIdPropertyType(CafeModelConstants.IdId, CafeModelConstants.NameId, false, true,
				Accessibility.AllowFullAccess & ~(Accessibility.AllowWriteAfterConnect | Accessibility.AllowWriteAfterCommit));
		}

		/// <summary>
		/// Parentless form: the item type is an instance of the type returned by
		/// ModelItemType.GetModelItemType, and Model can only be found through an explicit
		/// assignment because ParentProperty is null.
		/// </summary>
		public AbstractModelItemType(Type nativeType, Type nativeTypeInListMapModelItem)
			: base(null, ModelItemType.GetModelItemType())
		{
			this.nativeType = nativeType;
			this.nativeTypeInListMapModelItem = nativeTypeInListMapModelItem;
			// Every item type gets the Id property type; its accessibility is AnyAll with both
			// write flags cleared, so Id values are readable but not writable through Value when
			// those checks apply.
			AddIdPropertyType(CafeModelConstants.IdId, CafeModelConstants.NameId, false, true,
				Accessibility.AllowFullAccess & ~(Accessibility.AllowWriteAfterConnect | Accessibility.AllowWriteAfterCommit));
		}

		/// <summary>
		/// Provides all property types represented by this model item type.
		/// </summary>
		/// <value>
		/// All property types represented by this model item type.
		/// </value>
		public IDictionary<string, IModelPropertyType> PropertyTypes { get; } = new Dictionary<string, IModelPropertyType>();

		/// <summary>
		/// Returns the model property type with a specific id.
		/// </summary>
		/// <param name="id">
		/// The id of the model property type to retrieve.
		/// </param>
		/// <returns>
		/// The model property type with the specified id or null if no such property
		/// exists.
		/// </returns>
		public IModelPropertyType GetPropertyType(string id)
		{
			// TryGetValue leaves result at its default, so an unknown id yields null instead of
			// throwing KeyNotFoundException; a null id still throws ArgumentNullException.
			IModelPropertyType result = null;
			this.PropertyTypes.TryGetValue(id, out result);
			return result;
		}

		/// <summary>
		/// Is usually always null in base classes and overridden in generated code.
		/// Usually there is only one instance of a model item serializer that is then used for
		/// all model item instances of all model item types.
		/// </summary>
		/// <value>
		/// The model item serializer that is used by model property type instances
		/// </value>
		/// <seealso cref="E:Validator"/>
		public IModelItemSerializer ItemSerializer
		{
			get
			{
				return this.modelItemSerializer;
			}
			set
			{
				// The assignment is kept even when the loop below throws, so the stored serializer
				// and the per-property serializers can disagree after a failure.
				this.modelItemSerializer = value;

				// first just remove all property serializers from all property types (no further action needed then)
				// afterward add the property serializers of the model item serializer to the matching
				// property types
				foreach (KeyValuePair<string, IModelPropertyType> entry in this.PropertyTypes)
				{
					// Clearing every property serializer first means property types with no
					// matching serializer in the new item serializer end up with none, not with a
					// stale one from the previous item serializer.
					entry.Value.PropertySerializer = null;
				}

				// A null item serializer leaves all property types without a serializer.
				if (value != null)
				{
					foreach (IModelPropertySerializer propertySerializer in value.PropertySerializers)
					{
						// Each serializer is attached to the property type it names, which need
						// not belong to this item type's PropertyTypes; for two serializers naming
						// the same property type, the later one in enumeration order wins.
						IModelPropertyType propertyType = propertySerializer.PropertyType;
						propertyType.PropertySerializer = propertySerializer;
					}
				}
			}
		}

		/// <summary>
		/// Usually there is only one instance of a model item validator that is then used for
		/// all model item instances of all model item types.
		/// </summary>
		/// <value>
		/// The model item validator that is used by model item type instances
		/// </value>
		/// <seealso cref="E:ItemSerializer"/>
		public IModelItemValidator Validator
		{
			get
			{
				return this.modelItemValidator;
			}
			set
			{
				// Only stored here, not pushed down to property types, unlike ItemSerializer.
				this.modelItemValidator = value;
			}
		}

		/// <summary>
		/// Is a pointer to the native type of the model item.
		/// </summary>
		/// <value>
		/// The native type of the parent.
		/// </value>
		public Type NativeType
		{
			get
			{
				return nativeType;
			}
			set
			{
				this.nativeType = value;
			}
		}

		/// <summary>
		/// Is a pointer to the native type for a model item type thats is used
		/// as type of an represented model item of a list map property.
		/// </summary>
		/// <value>
		/// The native type for model items that are represented model items in a list map property.
		/// </value>
		public Type NativeTypeInListMapModelItem
		{
			get
			{
				return nativeTypeInListMapModelItem;
			}
			set
			{
				this.nativeTypeInListMapModelItem = value;
			}
		}

		/// <summary>
		/// Will create a new instance of the native type the model item type is
		/// wrapping and use the instance as the actual model item instance wrapped by this model item instance.
		/// </summary>
		/// <param name="neverCommitted">
		/// Specifies whether the model item instance has been persisted or not.
		/// </param>
		/// <returns>
		/// A new model item instance.
		/// </returns>
		public virtual IModelItem CreateInstance(bool neverCommitted)
		{
			// create instance
			ModelItem result = null;
			// The native type must declare a public constructor taking (IModelProperty,
			// IModelItemType); otherwise GetConstructor returns null and Invoke throws
			// NullReferenceException.
			Type[] typeList = { typeof(IModelProperty), typeof(IModelItemType) };
			ConstructorInfo constructor = this.nativeType.GetConstructor(typeList);
			// The new item starts with no parent property and this type as its item type.
			Object[] args = { null, this };
			object instance = constructor.Invoke(args);
			// If the native type is not a ModelItem, result is null and the next assignment throws
			// NullReferenceException.
			result = instance as ModelItem;

			// set persisted flag
			result.NeverCommitted = neverCommitted;

			// create properties and assign them
			this.InitializeProperties(result, neverCommitted);

			// PostInitialize runs last so it can rely on NeverCommitted and on all
			// CreateWithParent properties being present.
			result.PostInitialize();

			return result;
		}

		/// <summary>
		/// Provides the owning model if this model item type.
		/// </summary>
		/// <value>
		/// The parent model.
		/// </value>
		public virtual IModel Model
		{
			get
			{
				// Caches the model found through the parent property; a null result is not cached,
				// so later reads try again.
				IModel model = this.model;
				if (model == null)
				{
					if (ParentProperty != null)
					{
						// A parent property that is not IModelPropertyTypeInternal leaves the
						// model unresolved and null is returned.
						var parentPropertyType = ParentProperty as IModelPropertyTypeInternal;
						if (parentPropertyType != null)
						{
							model = parentPropertyType.Model;
							this.model = model;
						}
					}
				}
				return model;
			}
			set
			{
				this.model = value;
			}
		}

		/// <summary>
		/// Is called wile the model item is instantiated in order to initialize all the model
		/// properties the model item class contains.
		/// </summary>
		/// <param name="item">
		/// The model item that has been instantiated.
		/// </param>
		protected void InitializeProperties(IModelItemInternal item, bool neverCommitted)
		{
			// Properties are written into the item's own dictionary; an existing entry under the
			// same key is replaced.
			IDictionary<string, IModelPropertyInternal> properties = item.Properties;

			foreach (KeyValuePair<string, IModelPropertyType> entry in this.PropertyTypes)
			{
				// Every property type is assumed to implement IModelPropertyTypeInternal; any
				// other implementation makes the cast null and the next line throws.
				var propertyTypeInternal = entry.Value as IModelPropertyTypeInternal;

				// Property types with CreateWithParent false get no property here; they are absent
				// from the item until created elsewhere.
				if (propertyTypeInternal.CreateWithParent)
				{
					IModelPropertyInternal trueProperty = entry.Value.CreateInstance(item, neverCommitted) as IModelPropertyInternal;
					// NeverCommitted is set again after CreateInstance, so the created property
					// carries the item's flag whatever the property type's CreateInstance did with
					// it.
					trueProperty.NeverCommitted = neverCommitted;
					properties[entry.Key] = trueProperty;
				}
			}
		}

		/// <summary>
		/// Creates a model value property type that is marked as initialized, no validator, no derivator.
		/// </summary>
		/// <param name="id">
		/// The id of the model property type instance to create.
		/// </param>
		/// <param name="dataType">
		/// The data type of the model value property.
		/// </param>
		/// <param name="persistent">
		/// Value defining whether the value of a model properties created through this
		/// property type will be persisted or not.
		/// </param>
		/// <param name="defaultValue">
		/// Value defining which value is the default value of a model property. If not specified
		/// the data type's default value will be used.
		/// </param>
		/// <param name="initialValue">
		/// Value defining the initial value of a model properties. If not specified
		/// the default value will be used.
		/// </param>
		/// <param name="accessibility">
		/// The accessibility parets of model properties created through this property type.
		/// </param>
		/// <param name="isTechnical">
		/// Determines whether this property type represents some purely technical aspects or not.
		/// </param>
		/// <param name="validator">
		/// The model property validator that is assigned to created model properties by default.
		/// If non null this value will override the model item type's validator specified in
		/// the model itself.
		/// </param>
		/// <returns>
		/// A new model value property type instance.
		/// </returns>
		protected IModelPropertyType AddPropertyType(string id, DataType dataType = DataType.String, bool persistent = true,
			object defaultValue = null, object initialValue = null, Accessibility accessibility = Accessibility.AllowFullAccess, bool isTechnical = false,
			IModelPropertyValidator validator = null)
		{
			// Uses the id as display name; the overload taking a name lets the two differ.
			IModelPropertyTypeInternal result = new ModelValuePropertyType(id, dataType, persistent);

			// patch in globally defined stuff
			result.Name = id;

			// patch in locally defined stuff
			result.Accessibility = accessibility;
			result.IsTechnical = isTechnical;
			// A null validator is stored as is.
			result.Validator = validator;

			// patch in parent objects
			result.ParentObject = this;

			// handle initial and default values
			if (defaultValue != null)
			{
				// Null means "not given", so null can never be set explicitly as default or
				// initial value here.
				result.DefaultValue = defaultValue;
			}

			if (initialValue != null)
			{
				// The initial value is applied after the default value, so a type given both keeps
				// both.
				result.SetInitialValue(initialValue);
			}

			// add it to the property
			this.PropertyTypes[id] = result;

			return result;
		}

		/// <summary>
		/// Creates a model value property type that is marked as initialized, no validator, no derivator.
		/// </summary>
		/// <param name="id">
		/// The id of the model property type instance to create.
		/// </param>
		/// <param name="dataType">
		/// The data type of the model value property.
		/// </param>
		/// <param name="persistent">
		/// Value defining whether the value of a model properties created through this
		/// property type will be persisted or not.
		/// </param>
		/// <param name="defaultValue">
		/// Value defining which value is the default value of a model property. If not specified
		/// the data type's default value will be used.
		/// </param>
		/// <param name="initialValue">
		/// Value defining the initial value of a model properties. If not specified
		/// the default value will be used.
		/// </param>
		/// <param name="accessibility">
		/// The accessibility parets of model properties created through this property type.
		/// </param>
		/// <param name="isTechnical">
		/// Determines whether this property type represents some purely technical aspects or not.
		/// </param>
		/// <param name="validator">
		/// The model property validator that is assigned to created model properties by default.
		/// If non null this value will override the model item type's validator specified in
		/// the model itself.
		/// </param>
		/// <returns>
		/// A new model value property type instance.
		/// </returns>
		protected IModelPropertyType AddPropertyType(string id, string name, DataType dataType = DataType.String, bool persistent = true,
			object defaultValue = null, object initialValue = null, Accessibility accessibility = Accessibility.AllowFullAccess, bool isTechnical = false,
			bool isSynchronizable = true, IModelPropertyValidator validator = null)
		{
			// Same as the id-only overload, plus an explicit name and IsSynchronizable.
			IModelPropertyTypeInternal result = new ModelValuePropertyType(id, dataType, persistent);

			// patch in globally defined stuff
			result.Name = name;

			// patch in locally defined stuff
			result.Accessibility = accessibility;
			result.IsTechnical = isTechnical;
			result.IsSynchronizable = isSynchronizable;
			result.Validator = validator;

			// patch in parent objects
			result.ParentObject = this;

			// handle initial and default values
			if (defaultValue != null)
			{
				// As above, a null default or initial value cannot be distinguished from one not
				// given.
				result.DefaultValue = defaultValue;
			}

			if (initialValue != null)
			{
				result.SetInitialValue(initialValue);
			}

			// add it to the property
			this.PropertyTypes[id] = result;

			// An existing property type with the same id was replaced by this one.
			return result;
		}

		/// <summary>
		/// Creates a specialized model property that is used for ids as they have special semantics
		/// and are treated specially.
		/// </summary>
		/// <param name="id">
		/// The id of the id property type instance to create.
		/// </param>
		/// <param name="name">
		/// The name of the id property type instance to create.
		/// </param>
		/// <param name="isReferencing">
		/// Determines whether the id is a symbolic reference identifier or not.
		/// </param>
		/// <param name="persistent">
		/// Value defining whether the value of a id model properties created through this
		/// property type will be persisted or not.
		/// </param>
		/// <param name="accessibility">
		/// The accessibility parets of id model properties created through this property type.
		/// </param>
		/// <param name="nativePropertyType">
		/// The native type of the id model properties created through this property type.
		/// </param>
		/// <param name="validator">
		/// The model property validator that is assigned to created model properties by default.
		/// If non null this value will override the model item type's validator specified in
		/// the model itself.
		/// </param>
		/// <returns>
		/// A new id model property type instance.
		/// </returns>
		protected IModelPropertyType AddIdPropertyType(string id, string name = null, bool isReferencing = false, bool persistent = true,
			Accessibility accessibility = Accessibility.AllowFullAccess, Type nativePropertyType = null, IModelPropertyValidator validator = null)
		{
			// With no native type given, properties are created as ModelIdValueProperty.
			if (nativePropertyType == null)
			{
				nativePropertyType = typeof(ModelIdValueProperty);
			}

			// isReferencing is passed to the constructor and assigned again below.
			ModelIdValuePropertyType result = new ModelIdValuePropertyType(id, persistent, isReferencing, nativePropertyType);

			// patch in parent objects
			result.ParentObject = this;

			// patch in locally defined stuff
			result.Name = name;
			result.Accessibility = accessibility;
			result.IsReferencing = isReferencing;
			result.Validator = validator;

			// add it to the property
			this.PropertyTypes[id] = result;

			// Reusing an id replaces the earlier property type, which is how the constructor-added
			// Id type can be redefined.
			return result;
		}

		/// <summary>
		/// Creates a specialized model property that is used for version numbers as they have special semantics
		/// and are treated specially.
		/// The model property type will be given accessibility of AnyAll, the model property type
		/// will be not be marked as synchronizable.
		/// </summary>
		/// <param name="id">
		/// The id of the version number model property type instance to create.
		/// </param>
		/// <param name="name">
		/// The name of the version number model property type instance to create.
		/// </param>
		/// <param name="persistent">
		/// Value defining whether the value of the version number model properties created through this
		/// property type will be persisted or not.
		/// </param>
		/// <returns>
		/// A new version number model property type instance.
		/// </returns>
		protected IModelPropertyType AddVersionNumberPropertyType(string id, string name, bool persistent = true)
		{
			// Version number property types are never synchronizable and always get AnyAll
			// accessibility.
			IModelPropertyTypeInternal result = new ModelVersionNumberPropertyType(id, persistent);

			// patch in parent objects
			result.ParentObject = this;

			// patch in locally stuff
			result.Name = name;
			result.IsSynchronizable = false;
			result.Accessibility = Accessibility.AllowFullAccess;

			// add it to the property
			this.PropertyTypes[id] = result;

			return result;
		}

		/// <summary>
		/// Creates a specialized model property that is used for localizable strings.
		/// The model property type will be given accessibility of AnyAll.
		/// </summary>
		/// <param name="id">
		/// The id of the localizable string model property type instance to create.
		/// </param>
		/// <param name="name">
		/// The name of the localizable string model property type instance to create.
		/// </param>
		/// <param name="persistent">
		/// Value defining whether the value of the localizable string model properties created through this
		/// property type will be persisted or not.
		/// </param>
		/// <returns>
		/// A new localizable string model property type instance.
		/// </returns>
		protected IModelPropertyType AddLocalizableStringPropertyType(string id, string name = null, bool persistent = true)
		{
			// Name may be null, unlike in the value property overloads where it defaults to the
			// id.
			IModelPropertyTypeInternal result = new ModelLocalizableStringPropertyType(id, persistent);

			// patch in parent objects
			result.ParentObject = this;

			// patch in locally stuff
			result.Name = name;
			result.Accessibility = Accessibility.AllowFullAccess;

			// add it to the property
			this.PropertyTypes[id] = result;

			return result;
		}

		/// <summary>
		/// Creates a specialized model property that holds values of an enumeration type.
		/// The model property type will be given accessibility of AnyAll.
		/// </summary>
		/// <param name="id">
		/// The id of the enum value model property type instance to create.
		/// </param>
		/// <param name="name">
		/// The name of the enum value model property type instance to create.
		/// </param>
		/// <param name="enumType">
		/// The enumeration type of the values.
		/// </param>
		/// <param name="defaultValue">
		/// The default value; if not specified the enumeration value 0 is used.
		/// </param>
		/// <param name="persistent">
		/// Value defining whether the value of the enum value model properties created through this
		/// property type will be persisted or not.
		/// </param>
		/// <returns>
		/// A new enum value model property type instance.
		/// </returns>
		protected IModelPropertyType AddEnumValuePropertyType(string id, string name, Type enumType, Enum defaultValue = null, bool persistent = true)
		{
			// Accessibility is set to AnyAll after the default value, and no validator is
			// assigned.
			IModelPropertyTypeInternal result = new ModelEnumValuePropertyType(id, enumType, persistent);

			// patch in parent objects
			result.ParentObject = this;

			// patch in locally stuff
			result.Name = name;
			if (defaultValue != null)
			{
				result.DefaultValue = defaultValue;
			}
			else
			{
				// With no default given, the enum value with numeric value 0 is used even if
				// enumType defines no member for 0; for example an enum with only A = 1 defaults
				// to (enumType)0.
				result.DefaultValue = Enum.ToObject(enumType, 0);
			}
			result.Accessibility = Accessibility.AllowFullAccess;

			// add it to the property
			this.PropertyTypes[id] = result;

			return result;
		}

		/// <summary>
		/// Creates a model value property type that describes a reference value (typically to another model item) and is
		/// marked as not synchronizable.
		/// </summary>
		/// <param name="dataType">
		/// The data type of the model value property.
		/// </param>
		/// <param name="referencedPropertyTypeId">
		/// The id of the corresponding reference property type.
		/// </param>
		/// <returns>
		/// A new model value property type instance.
		/// </returns>
		protected IModelPropertyType AddReferenceValuePropertyType(string id, string name, string referencedPropertyTypeId, DataType dataType)
		{
			// The referenced property type must already be registered, otherwise the indexer
			// throws KeyNotFoundException; add it before this one.
			IModelPropertyType referencedPropertyType = this.PropertyTypes[referencedPropertyTypeId];

			// ModelReferenceValuePropertyTypes are always persistent
			IModelPropertyTypeInternal result = new ModelReferenceValuePropertyType(id, dataType, referencedPropertyType);

			// patch in parent objects
			result.ParentObject = this;

			// patch in locally defined stuff
			result.Name = name;
			// Reference value property types are never synchronizable.
			result.IsSynchronizable = false;
			result.Accessibility = Accessibility.AllowFullAccess;

			// add it to the property
			this.PropertyTypes[id] = result;

			return result;
		}

		/// <summary>
		/// Creates a model value property type for derived values that is marked as not synchronizable.
		/// </summary>
		/// <param name="id">
		/// The id of the model property type instance to create.
		/// </param>
		/// <param name="dataType">
		/// The data type of the model value property.
		/// </param>
		/// <param name="validator">
		/// The model property validator that is assigned to created model properties by default.
		/// </param>
		/// <returns>
		/// A new model value property type instance.
		/// </returns>
		protected IModelPropertyType AddDerivedValuePropertyType(string id, string name, DataType dataType, IModelPropertyValidator validator = null)
		{
			IModelPropertyTypeInternal result = new ModelDerivedValuePropertyType(id, dataType);

			// patch in parent objects
			result.ParentObject = this;

			// patch in locally defined stuff
			result.Name = name;
			// Derived value property types are never synchronizable and take no persistent flag.
			result.IsSynchronizable = false;
			result.Accessibility = Accessibility.AllowFullAccess;
			result.Validator = validator;

			// add it to the property
			this.PropertyTypes[id] = result;

			return result;
		}

		/// <summary>
		/// Creates a special model property that is marked as being containing variant values.
		/// </summary>
		/// <param name="id">
		/// The id of the model property type instance to create.
		/// </param>
		/// <returns>
		/// A new model value property type instance.
		/// </returns>
		protected IModelPropertyType AddVariantValuePropertyType(string id, string name, bool persistent = true)
		{
			IModelPropertyTypeInternal result = new ModelVariantValuePropertyType(id, persistent);

			// patch in parent objects
			result.ParentObject = this;

			// patch in locally stuff
			result.Name = name;
			// Accessibility is fixed at AnyAll; no validator is assigned.
			result.Accessibility = Accessibility.AllowFullAccess;

			// add it to the property
			this.PropertyTypes[id] = result;

			return result;
		}

		/// <summary>
		/// Creates a model item property type that is marked that is uninitialized.
		/// </summary>
		/// <param name="id">
		/// The id of the model property type instance to create.
		/// </param>
		/// <param name="name">
		/// The name of the model property type instance to create.
		/// </param>
		/// <param name="subItemType">
		/// The model item type of the model item held in a model property of the
		/// model property type instance to create.
		/// </param>
		/// <param name="persistent">
		/// Value defining whether the value of the model properties of the model
		/// property type instance to create will be persisted or not.
		/// </param>
		/// <param name="createWithParent">
		/// Value defining whether model properties of the model property type instance to
		/// create are instantiated wile the model item is instantiated.
		/// </param>
		/// <returns>
		/// A new model item property type instance.
		/// </returns>
		protected IModelPropertyType AddModelItemPropertyType(string id, string name, IModelItemType subItemType,
			bool persistent = true, bool createWithParent = true)
		{
			// patch in given stuff
			IModelPropertyTypeInternal result = new ModelItemPropertyType(id, DataType.ModelItem,
				persistent ? PersistenceMode.Owned : PersistenceMode.Transient, typeof(ModelItemProperty), subItemType);

			// patch in parent objects
			result.ParentObject = this;

			// patch in locally defined stuff
			result.Name = name;
			// Uses persistence mode Owned when persistent, otherwise Transient.
			result.Accessibility = Accessibility.AllowFullAccess;
			// With createWithParent false, InitializeProperties skips this property type when
			// instances are created.
			result.CreateWithParent = createWithParent;

			// add it to the property
			this.PropertyTypes[id] = result;

			return result;
		}

		/// <summary>
		/// Creates a model item property type for a list map that is marked that is uninitialized.
		/// </summary>
		/// <param name="id">
		/// The id of the model property type instance to create.
		/// </param>
		/// <param name="name">
		/// The name of the model property type instance to create.
		/// </param>
		/// <param name="subItemType">
		/// The model item type of the model item held in a model property of the
		/// model property type instance to create.
		/// </param>
		/// <param name="persistenceMode">
		/// Value defining the persistence mode of the model properties of the model
		/// property type instance to create.
		/// </param>
		/// <param name="itemPersistenceMode">
		/// Value defining the persistence mode of the represented model items of the model properties of the model
		/// property type instance to create.
		/// </param>
		/// <param name="isOrdered">
		/// Value defining whether the represented model items shall be re-orderable or not.
		/// </param>
		/// <returns>
		/// A new model item property type instance.
		/// </returns>
		/// 
		/// <param name="validator">
		/// The model property validator that is assigned to created model properties by default.
		/// If non null this value will override the model item type's validator specified in
		/// the model itself.
		/// </param>
		protected IModelPropertyType AddListMapModelItemPropertyType(string id, string name, IModelItemType subItemType,
			PersistenceMode persistenceMode = PersistenceMode.Owned, PersistenceMode itemPersistenceMode = PersistenceMode.Owned, bool isOrdered = false,
			IModelPropertyValidator validator = null)
		{
			// first instantiate the appropriate model item type generic
			Type genericItemType = typeof(ListMapModelItemType<>);
			// The list-map item type is generic over the sub item type's
			// NativeTypeInListMapModelItem, which therefore must be set, or MakeGenericType
			// throws.
			Type[] typeArguments = { subItemType.NativeTypeInListMapModelItem };
			Type concreteItemType = genericItemType.MakeGenericType(typeArguments);
			// ListMapModelItemType<> must declare a public constructor with exactly
			// (IModelProperty, PersistenceMode, IModelItemType, bool); otherwise Invoke throws
			// NullReferenceException.
			Type[] typeList = { typeof(IModelProperty), typeof(PersistenceMode), typeof(IModelItemType), typeof(bool) };
			ConstructorInfo constructor = concreteItemType.GetConstructor(typeList);
			Object[] args = { null, itemPersistenceMode, subItemType, isOrdered };
			object instance = constructor.Invoke(args);
			// The list-map item type is created without a parent property; it is linked to the new
			// property type below once that exists.
			AbstractModelItemType listMapItemType = instance as AbstractModelItemType;

			// patch in given stuff
			IModelPropertyTypeInternal result = new ModelItemPropertyType(id, DataType.ListMapModelItem, persistenceMode, typeof(ListMapModelItemProperty), listMapItemType);

			// patch in parent objects
			result.ParentObject = this;

			// patch in locally defined stuff
			result.Name = name;
			result.Accessibility = Accessibility.AllowFullAccess;
			result.Validator = validator;
			// This back link lets the list-map item type's Model resolve through the property
			// type.
			listMapItemType.ParentProperty = result;

			// add it to the property
			this.PropertyTypes[id] = result;

			// The sub item type's own property types are not copied; the list-map item type wraps
			// it.
			return result;
		}

		/// <summary>
		/// Removes the model property type from the model item type with the specified property
		/// type id.
		/// </summary>
		/// <param name="id">
		/// The id of the model property type to remove.
		/// </param>
		protected void RemovePropertyType(string id)
		{
			// Removing an unknown id is a no-op.
			if (this.PropertyTypes.ContainsKey(id))
			{
				this.PropertyTypes.Remove(id);
			}
		}
	}
}
