using System;
using System.Linq;
using FenteNor.Cafe.DataTypes;
using FenteNor.Cafe.Model.Exceptions;

namespace FenteNor.Cafe.Model
{
	/// <summary>
	/// Is the base class for model properties encapsulating one point of data and
	/// enforcing specific invariance properties.
	/// </summary>
	public abstract class AbstractModelProperty : IModelPropertyInternal
	{
		/// <summary>
		/// Holds the value of the model property.
		/// May be null if the model property holds no initial value.
		/// </summary>
		private Object value;

		/// <summary>
		/// Value defining if a property is persisted or not.
		/// NOTE: This is different to a property type being persisted as a *single* property may
		/// be created through a property type having the persistency set and the property
		/// can customize this setting (changing this).
		/// </summary>
		private bool allowPersist = true;

		/// <summary>
		/// Initializes a new instance of this class.
		/// </summary>
		/// <param name="propertyType">
		/// The property type owning this property instance created.
		/// </param>
		/// <param name="parentItem">
		/// The parent (owning) model item instance of this property instance.
		/// </param>
		/// <param name="neverCommitted">
		/// Whether the property instance has never been committed or not.
		/// </param>
		public AbstractModelProperty(IModelPropertyType propertyType,
			IModelItemInternal parentItem, bool neverCommitted)
		{
			// assign the given arguments
			this.ParentObject = parentItem;
			// Every property starts unloaded, unmodified and unmarked; only NeverCommitted comes
			// from the caller.
			this.Loaded = false;
			this.Modified = false;
			this.NeverCommitted = neverCommitted;
			this.MarkedForCommit = false;
			this.MarkedForDelete = false;
			this.MarkedForMassDelete = false;
			this.AllowPersist = true;
			// PropertyType is assigned last; virtual setters overridden in subclasses see it unset
			// while the earlier fields are assigned.
			this.PropertyType = propertyType;
		}

		/// <summary>
		/// Is a pointer to the parent transactable object.
		/// </summary>
		/// <value>
		/// The parent object.
		/// </value>
		public INamedModelObjectInternal ParentObject { get; set; }

		/// <summary>
		/// Provides or sets the Id of the named model object.
		/// </summary>
		/// <value>
		/// The Id of the named model object
		/// </value>
		/// <see cref="E:INamedModelObject.Id"/>
		public virtual string Id { get; set; }

		/// <summary>
		/// Defines whether the object is loaded or not.
		/// </summary>
		/// <value>
		/// True if the transactable is loaded, false otherwise.
		/// </value>
		public virtual bool Loaded { get; set; }

		/// <summary>
		/// Defines whether the transactable object is modified or not.
		/// </summary>
		/// <value>
		/// True if the properties has been modified, false otherwise.
		/// </value>
		public virtual bool Modified { get; set; }

		/// <summary>
		/// Indicates if the object or its children are modified
		/// </summary>
		/// <value>
		/// true if modified, false otherwise
		/// </value>
		/// <see cref="E:IModelObject.Modified" />
		public virtual bool ModifiedRecursive
		{
			get
			{
				// This base class has no children, so recursive modification equals Modified.
				return Modified;
			}
		}

		/// <summary>
		/// Defines whether the transactable object was never committed.
		/// </summary>
		/// <value>
		/// True if the transactable has never been committed, false otherwise.
		/// </value>
		public bool NeverCommitted { get; set; }

		/// <summary>
		/// Defines whether the transactable object shall be committed or not.
		/// </summary>
		/// <value>
		/// True if the transactable shall be committed, false otherwise.
		/// </value>
		public bool MarkedForCommit { get; set; }

		/// <summary>
		/// Defines whether the transactable object shall be deleted or not.
		/// </summary>
		/// <value>
		/// True if the transactable shall be deleted, false otherwise.
		/// </value>
		public bool MarkedForDelete { get; set; }

		/// <summary>
		/// Defines whether the transactable object (including all sub-objects)
		/// shall be deleted or not.
		/// </summary>
		/// <value>
		/// True if the transactable object (including all sub-objects)
		/// shall be deleted, false otherwise.
		/// </value>
		public bool MarkedForMassDelete { get; set; }

		/// <summary>
		/// Provides or sets the property type of the property.
		/// </summary>
		/// <value>
		/// The property type of the property.
		/// </value>
		public virtual IModelPropertyType PropertyType { get; set; }

		/// <summary>
		/// Provides or sets the value of the property.
		/// Derived from IModelProperty, IModelValueProperty.
		/// </summary>
		/// <value>
		/// The value of the property.
		/// </value>
		/// <seealso cref="E:FenteNor.Cafe.Model.IModelProperty.Value"/>
		/// <seealso cref="E:FenteNor.Cafe.Model.IModelValueProperty.Value"/>
		public virtual Object Value {

			// Reading Value always triggers EnsureLoaded, so subclasses can load lazily on first
			// access.
			get {

				// check whether the property needs to be loaded or not
				EnsureLoaded();

				// now return the value
				return this.value;
			}

			// Reads through this.Value trigger loading, so the old value compared is the loaded
			// one; equal values change nothing and raise no notification.
			set {
				
				// check if the value needs to be set again or not
				if (value == null ? this.Value != null : !value.Equals(this.Value))
				{
					// check if the property is editable or not
					IsSetValueAllowed(this.Value, true);

					// only assign things if the validation allows it
					if (IsValueValid(value))
					{
						// assign the value in any case
						this.value = value;

						// now mark it as modified
						this.Modified = true;

						// Properties without a parent item are changed silently.
						var item = this.ParentItem;
						if (item != null)
						{
							item.NotifyPropertyChanged(this);
						}
					}
				}
			}
		}

		/// <summary>
		/// Asks the property type's validator about a value to assign.
		/// </summary>
		protected bool IsValueValid(object value)
		{
			// now check if we need to care about validation
			FenteNor.Cafe.Model.Validation.ValidationResult validationResult = null;
			// Every property type is assumed to implement IModelPropertyTypeInternal and
			// to resolve a model; a null model throws here.
			IModelPropertyTypeInternal propertyTypeInternal = this.PropertyType as IModelPropertyTypeInternal;
			IModel model = propertyTypeInternal.Model;
			// Validation runs only when the model's mode includes CheckAssignments and a
			// validator exists; otherwise the value is assigned unchecked.
			if (model.ValidationMode.HasFlag(FenteNor.Cafe.Model.Validation.ValidationMode.CheckAssignments) && propertyTypeInternal.Validator != null)
			{
				// The third argument makes the validator throw when the mode includes
				// ThrowExceptions.
				validationResult = propertyTypeInternal.Validator.Validate(value, this,
					model.ValidationMode.HasFlag(FenteNor.Cafe.Model.Validation.ValidationMode.ThrowExceptions));
			}
			return validationResult == null || validationResult.IsAssignable;
		}

		/// <summary>
		/// Returns true if the property's held value equals the property type's initial value.
		/// </summary>
		/// <value>
		/// True if the property's held value equals the property type's initial value, false otherwise.
		/// </value>
		/// <see cref="E:FenteNor.Cafe.Model.IModelProperty.HasInitialValue"/>
		public virtual bool HasInitialValue {
			get {
				// Triggers loading through Value before comparing with the initial value.
				return this.PropertyType.IsInitialValue(this.Value, this);
			}
		}

		/// <summary>
		/// Provides or sets the value of the property without any invonvenience
		/// but type check.
		/// </summary>
		/// <value>
		/// The value of the property.
		/// </value>
		public virtual object ValueInternal {
			get
			{
				// Bypasses loading, access checks, validation, the modified flag and change
				// notification.
				return this.value;
			}

			set
			{
				this.value = value;
			}
		}

		/// <summary>
		/// Value defining if a property is persisted or not.
		/// NOTE: This is different to a property type being persisted as a *single* property may
		/// be created through a property type having the persistency set and the property
		/// can customize this setting (changing this).
		/// </summary>
		public bool AllowPersist
		{
			get
			{
				// Per-property override of persistence, independent of the property type's
				// persistent setting.
				return this.allowPersist;
			}
			set
			{
				this.allowPersist = value;
			}
		}

		/// <summary>
		/// Ensures the the model property type is loaded.
		/// Only marks the property as loaded in this base class.
		/// </summary>
		public virtual void EnsureLoaded()
		{
			// for implementing classes it is important to mark the transactable loaded
			this.Loaded = true;
		}

		/// <summary>
		/// Provides or sets the parent item of the model property.
		/// </summary>
		/// <value>
		/// The parent item.
		/// </value>
		public IModelItemInternal ParentItem {
			get {
				// Null when the parent is not an IModelItemInternal.
				return this.ParentObject as IModelItemInternal;
			}
			set {
				this.ParentObject = value;
			}
		}

		/// <summary>
		///  Will check whether setting a value is allowed with respect to current
		/// object state and current accessibility.
		/// </summary>
		/// <param name="valueOld">
		/// The value to check.
		/// </param>
		/// <param name="throwException">
		/// Whether to throw an exception if the value is not allowed to
		/// be set for the detected reason (so callers need no longer throw an exception).
		/// </param>
		/// <returns>
		/// True, if the value is allowed to be set, false otherwise.
		/// </returns>
		protected bool IsSetValueAllowed(Object valueOld, bool throwException)
		{
			bool result = true;

			// lookup conditions forbidding the assignment
			bool connected = this.ParentItem != null && this.ParentItem.Connected;
			// reason holds the first failed access check (1 to 3); setReason the initialisation
			// checks (13 or 14); later checks overwrite setReason.
			int reason = 0;
			int setReason = 0;

			// An unconnected property may be set only where writing before connect is allowed.
			bool readAccessGranted = (int)(this.PropertyType.Accessibility & Accessibility.AllowWriteBeforeConnect) != 0;
			if (!connected && !readAccessGranted)
			{
				reason = 1;
			}

			if (reason == 0)
			{
				bool connectedWriteAccessGranted = (int)(this.PropertyType.Accessibility & Accessibility.AllowWriteAfterConnect) != 0;
				if (connected && !connectedWriteAccessGranted)
				{
					reason = 2;
				}
			}

			if (reason == 0)
			{
				bool unconnectedWriteAccessGranted = (int)(this.PropertyType.Accessibility & Accessibility.AllowWriteAfterCommit) != 0;
				// Unconnected write access is required only once the property has been committed.
				if (!this.NeverCommitted && !unconnectedWriteAccessGranted)
				{
					reason = 3;
				}
			}

			bool setterAllowance = (int)(this.PropertyType.Accessibility & Accessibility.AllowWriteWhenNull) != 0;
			if (valueOld == null && !setterAllowance)
			{
				setReason = 13;
			}

			// Reads the backing field directly, so no loading occurs here.
			if (this.value != null)
			{
				setReason = 14;
			}

			// The check fails only when an access reason and an initialisation reason are both
			// set.
			if (reason != 0 && setReason != 0)
			{

				// check whether the exception should be thrown or not
				if (throwException)
				{
					// throw the exception
					int cause = reason != 0 ? reason : setReason;
					// Because reason is nonzero here, it is always the cause reported.
					throw new ModelException(cause, new object[0]);
				}
				else
				{
					result = false;
				}
			}

			return result;
		}
		/// <summary>
		/// Returns a copy of this object.
		/// </summary>
		/// <param name="copyMode">
		/// The <see cref="T:CopyMode" /> telling what part of this object should be copied.
		/// </param>
		/// <returns>
		/// Copy of this object
		/// </returns>
		/// <see cref="E:IModelObject.CreateCopy" />
		public virtual IModelObject CreateCopy(CopyMode copyMode)
		{
			// create instance
			AbstractModelProperty copy = this.PropertyType.CreateInstance(null, copyMode == CopyMode.OptionWorkingCopy
				? this.NeverCommitted
				: true) as AbstractModelProperty;

			// check if also the technical aspects should be copied
			bool copyTechnical = copyMode.HasFlag(CopyMode.IncludeInternalAttributes);
			// Without the technical part, the copy keeps the state from CreateInstance and is only
			// marked loaded; the value is not copied in this base class.
			if (copyTechnical)
			{
				// copy all technical features of this method into the copied object
				copy.ParentObject = this.ParentObject;
				copy.Loaded = this.Loaded;
				copy.Modified = this.Modified;
				copy.NeverCommitted = this.NeverCommitted;
				copy.MarkedForCommit = this.MarkedForCommit;
				copy.MarkedForDelete = this.MarkedForDelete;
				copy.MarkedForMassDelete = this.MarkedForMassDelete;
				copy.AllowPersist = this.AllowPersist;
			}
			else
			{
				// mark anyways as loaded
				copy.Loaded = true;
			}

			// return it
			return copy;
		}

		/// <summary>
		/// Checks if the given object has the same state as this object.
		/// </summary>
		/// <param name="modelObject">
		///  The <see cref="T:IModelObject" /> this gets compared against.
		/// </param>
		/// <param name="compareMode">The <see cref="T:CompareMode" /> telling what part of this object has to be compared.
		/// </param>
		/// <returns>
		/// True if both have the same state, false otherwise
		/// </returns>
		/// <see cref="E:IModelObject.CompareTo" />
		public virtual bool CompareTo(IModelObject modelObject, CompareMode compareMode)
		{
			bool result = false;

			if (modelObject != null && (modelObject is IModelPropertyInternal))
			{
				var otherProperty = modelObject as IModelPropertyInternal;
				// Property types are compared by runtime type name and properties by Id; values
				// are not compared in this base class.
				result = (this.PropertyType).GetType().FullName == (otherProperty.PropertyType).GetType().FullName && this.Id == otherProperty.Id;
			}

			// check if the technical parts shall also be compared
			bool compareTechnical = compareMode.HasFlag(CompareMode.IncludeInternalAttributes);
			if (result)
			{
				if (compareTechnical)
				{
					// The cast assumes the other object is an AbstractModelProperty; other
					// IModelPropertyInternal implementations throw here.
					AbstractModelProperty other = modelObject as AbstractModelProperty;
					// Loaded is not part of the technical comparison.
					result = this.Modified == other.Modified && this.NeverCommitted == other.NeverCommitted
						&& this.MarkedForCommit == other.MarkedForCommit && this.MarkedForDelete == other.MarkedForDelete
						&& this.MarkedForMassDelete == other.MarkedForMassDelete && this.AllowPersist == other.AllowPersist;
				}
			}

			return result;
		}

		/// <summary>
		/// Updates the state of this object so its state is the same
		/// as the given object.
		/// </summary>
		/// <param name= "modelObject">
		/// The <see cref="T:IModelObject" /> this object gets updated with
		/// </param>
		/// <param name="updateMode">The <see cref="T:UpdateMode" /> telling what part of this object should be updated.
		/// </param>
		/// <see cref="E:IModelObject.UpdateFrom" />
		public virtual void UpdateFrom(IModelObject modelObject, UpdateMode updateMode)
		{
			// check whether to update the technical parts or not
			bool updateTechnical = updateMode.HasFlag(UpdateMode.IncludeInternalAttributes);
			if (modelObject != null)
			{
				if (updateTechnical)
				{
					// As in CompareTo, the input must be an AbstractModelProperty; Loaded is not
					// taken over.
					AbstractModelProperty input = modelObject as AbstractModelProperty;

					// update all technical aspects
					Modified = input.Modified;
					NeverCommitted = input.NeverCommitted;
					MarkedForCommit = input.MarkedForCommit;
					MarkedForDelete = input.MarkedForDelete;
					MarkedForMassDelete = input.MarkedForMassDelete;
					AllowPersist = input.AllowPersist;
				}
			}
		}

		/// <summary>
		/// Tries to unload the model object.
		/// </summary>
		/// <returns>Returns true if the object has been unloaded, false otherwise.</returns>
		/// <see cref="E:IModelObject.Unload" />
		public virtual bool Unload()
		{
			// The base class never unloads.
			bool result = false;

			// indicate the success of the unloading
			return result;
		}
	}
}
