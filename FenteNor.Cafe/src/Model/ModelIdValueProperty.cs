/*
 * Holds a string id value whose handling depends on its ModelIdValuePropertyType, which says
 * whether it is the defining id (the property id equals the model's id constant) and whether it
 * references another item. Copying, comparing, updating and unloading each treat defining ids
 * specially, and EnsureLoaded reads persistent values through the serializer on first access.
 */
using System;
using FenteNor.Cafe.Model;
using FenteNor.Cafe.Model.Serialize;

namespace FenteNor.Cafe.Model
{
	public class ModelIdValueProperty : AbstractModelProperty
	{
		public ModelIdValueProperty(IModelPropertyType propertyType, IModelItemInternal parentItem, bool neverCommitted)
			: base(propertyType, parentItem, neverCommitted)
		{
		}

		public override IModelObject CreateCopy(CopyMode copyMode)
		{
			ModelIdValueProperty copy = base.CreateCopy(copyMode) as ModelIdValueProperty;
			ModelIdValuePropertyType propertyType = PropertyType as ModelIdValuePropertyType;

			// With PerformNewDefiningIds, a defining id that is not also referencing gets a fresh
			// id from the model's CreateGuid, so the copy gets its own identity; every other case
			// copies the current value.
			if (copyMode.HasFlag(CopyMode.PerformNewDefiningIds) && propertyType.IsDefining && !propertyType.IsReferencing)
			{
				IModelInternal model = propertyType.Model as IModelInternal;

				copy.ValueInternal = model.CreateGuid();
			}
			else
			{
				copy.ValueInternal = this.Value;
			}

			return copy;
		}

		public override bool CompareTo(IModelObject modelObject, CompareMode compareMode)
		{
			bool equals = base.CompareTo(modelObject, compareMode);

			ModelIdValuePropertyType propertyType = PropertyType as ModelIdValuePropertyType;
			// A failed base comparison stands. With ExcludeDefiningIds, defining ids are left out of
			// the comparison; referencing ids are always compared.
			if (equals && (!compareMode.HasFlag(CompareMode.ExcludeDefiningIds) || !propertyType.IsDefining || propertyType.IsReferencing))
			{
				IModelPropertyInternal other = modelObject as IModelPropertyInternal;
				Object thisValue = this.Value;
				Object otherValue = other.Value;

				// Two nulls count as equal, one null against a value does not, and otherwise
				// Equals decides.
				equals = (null == thisValue && null == otherValue) || (null != thisValue && null != otherValue && thisValue.Equals(otherValue));
			}

			return equals;
		}

		public override void UpdateFrom(IModelObject modelObject, UpdateMode updateMode)
		{
			base.UpdateFrom(modelObject, updateMode);

			ModelIdValuePropertyType propertyType = PropertyType as ModelIdValuePropertyType;
			// With ExcludeDefiningIds, defining ids keep their own value; otherwise the source
			// value is taken only if IsSetValueAllowed permits it.
			if (!updateMode.HasFlag(UpdateMode.ExcludeDefiningIds) || !propertyType.IsDefining)
			{
				if (IsSetValueAllowed(ValueInternal, false))
				{
					IModelPropertyInternal sourceProperty = modelObject as IModelPropertyInternal;

					Value = sourceProperty.Value;
				}
			}
		}

		public override bool Unload()
		{
			bool unloaded = false;

			ModelIdValuePropertyType propertyType = PropertyType as ModelIdValuePropertyType;
			// Only loaded, persistent, non-defining ids are cleared, and Loaded is reset so the
			// next EnsureLoaded reads the value again.
			if (Loaded && (!propertyType.IsDefining) && (PersistenceMode.Persistent == propertyType.PersistenceMode))
			{
				ValueInternal = null;

				Loaded = false;
				Modified = false;

				unloaded = true;
			}

			return unloaded;
		}

		/// <exception cref="ModelException"></exception>
		public override void EnsureLoaded()
		{
			if (!Loaded)
			{
				// The serializer runs only for persistent, previously committed properties that
				// have one; in all cases Loaded is set, so later calls do nothing.
				if ((PersistenceMode.Persistent == PropertyType.PersistenceMode) &&
					 !NeverCommitted &&
					 (null != PropertyType.PropertySerializer))
				{
					var serializer = PropertyType.PropertySerializer as IModelPropertySerializerInternal;
					serializer.Load(this);

					Modified = false;
				}

				Loaded = true;
			}
		}

		public virtual IModelItem ReferencedItem
		{
			get { return null; }
		}
	}
}
