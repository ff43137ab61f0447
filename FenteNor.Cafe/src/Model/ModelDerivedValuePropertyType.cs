/*
 * Describes a property type with derived persistence whose instances are ModelDerivedValueProperty
 * objects, and marks every instance it creates as already loaded.
 */
using System;

using FenteNor.Cafe.DataTypes;

namespace FenteNor.Cafe.Model
{
    public class ModelDerivedValuePropertyType : ModelPropertyType
    {
        public ModelDerivedValuePropertyType(String id, DataType dataType) : base(id, dataType, PersistenceMode.Derived, typeof(ModelDerivedValueProperty)) {}

		public override IModelProperty CreateInstance(IModelItem parentItem, Boolean neverCommitted)
		{
			// The cast relies on the base creating an instance of the type passed to the base
			// constructor.
			ModelDerivedValueProperty instance = base.CreateInstance(parentItem, neverCommitted) as ModelDerivedValueProperty;

            instance.Loaded = true;

            return instance;
		}
    }
}
