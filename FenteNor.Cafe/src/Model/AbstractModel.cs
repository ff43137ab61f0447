using System;
using FenteNor.Cafe.Model.Serialize;
using FenteNor.Cafe.Model.Validation;
using FenteNor.Cafe.Platform;
using FenteNor.Cafe.Model.Constants;

namespace FenteNor.Cafe.Model
{
	/// <summary>
	/// Base class for a model root; it is itself a model item and reaches its content through the
	/// item property it hangs under.
	/// </summary>
	public abstract class AbstractModel : ModelItem, IModelInternal
	{
		private IPlatformProvider platformProvider;
		private ValidationMode validationMode = ValidationMode.None;
		private bool autoLockItems;

		private bool roundModificationDatesToSeconds = true;

		private String folderFullName;

		/// <summary>
		/// The <code>IPlatformProvider</code> to interact with the platform where this <code>Model</code> runs
		/// </summary>
		public IPlatformProvider PlatformProvider
		{
			get { return platformProvider; }
			set { platformProvider = value; }
		}

		/// <summary>
		/// gets or sets the value whether the <code>SystemBase.DATE_TIME_PROPERTY_TYPE</code> properties shall be rounded to the nearest second
		/// </summary>
		public bool RoundModificationDatesToSeconds
		{
			get { return roundModificationDatesToSeconds; }
			set { roundModificationDatesToSeconds = value; }
		}

		/// <summary>
		/// Commit the transaction - must always be called after the model creation and any model manipulation.
		/// </summary>
		public abstract void Commit();

		/// <summary>
		/// Clears the value of the parent item property only when that property has no parent of
		/// its own, so just a top-level model can be removed this way; returns false otherwise or
		/// when the value was already null.
		/// </summary>
		public bool Delete()
		{
			bool deleted = false;

			IModelItemPropertyInternal itemProperty = ParentObject as IModelItemPropertyInternal;
			// The cast assumes this model sits under an item property; a model with no parent
			// property would fail here.
			if (null == (itemProperty as INamedModelObjectInternal).ParentObject)
			{
				if (null != itemProperty.Value)
				{
					itemProperty.Value = null;
					
					deleted = true;
				}
			}

			return deleted;
		}

		public ValidationMode ValidationMode
		{
			get { return validationMode; }
			set { validationMode = value; }
		}

		public bool AutoLockItems
		{
			get { return autoLockItems; }
			set { autoLockItems = value; }
		}

		/// <summary>
		/// gets the list and map of locked items
		/// </summary>
		public IListMapModelItem<IModelItem> LockedItems
		{
			// The property is looked up by this fixed id, so the id must match the one the item
			// type defines for the locked item list.
			get { return GetPropertyValue(AbstractModelConstants.IdLockedItems) as IListMapModelItem<IModelItem>; }
		}

		/// <summary>
		/// gets the list and map of the items that the lock operation failed on
		/// </summary>
		public IListMapModelItem<IModelItem> LockFailedItems
		{
			get { return GetPropertyValue(AbstractModelConstants.IdLockFailedItems) as IListMapModelItem<IModelItem>; }
		}

		/// <summary>
		/// the path to the folder/directory that contains the model files
		/// </summary>
		public string FolderFullName
		{
			get { return folderFullName; }
			set { folderFullName = value; }
		}

		/// <summary>
		/// the service to enforce that the property changed events are executed on the main thread (the events
		/// might occur on a worker thread
		/// </summary>
		public Action<Action> PropertyChangedInvoker { get; set; }

		public AbstractModel(IModelProperty parentProperty, IModelItemType itemType)
			: base(parentProperty, itemType)
		{
		}

		/// <summary>
		/// Prefers the platform's id generator and falls back to a new .NET Guid when there is no
		/// provider or it returns null, so the result is never null.
		/// </summary>
		public override String CreateGuid()
		{
			String guid = null;

			IPlatformProvider platformProvider = PlatformProvider;
			if (null != platformProvider)
			{
				guid = platformProvider.CreateGuid();
			}

			if (null == guid)
			{
				guid = Guid.NewGuid().ToString();
			}

			return guid;
		}
	}
}
