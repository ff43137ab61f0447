/*
 * Declares the technical version-number property, whose values are ModelVersionNumber objects held
 * by a ModelObjectProperty. Every initial or default value is a fresh unset number, and a value
 * counts as initial when it is null or both its parts are -1.
 */
using System;

using FenteNor.Cafe.DataTypes;

namespace FenteNor.Cafe.Model
{
    public class ModelVersionNumberPropertyType : ModelPropertyType
    {
        public ModelVersionNumberPropertyType(String id, Boolean persistent) : base(id, DataType.VersionNumber, persistent ? PersistenceMode.Persistent : PersistenceMode.Transient, typeof(ModelObjectProperty)) { this.IsTechnical = true; }

        public override object GetInitialValue(IModelProperty property) { return new ModelVersionNumber(); }
        /// <summary>
        /// A new object is returned on each read, so no two properties share one mutable default.
        /// </summary>
        public override Object DefaultValue { get { return new ModelVersionNumber(); } set { throw new NotSupportedException("ModelVersionNumberPropertyType.DefaultValue.Set is not supported."); } }
		public override Boolean IsInitialValue(Object value, IModelProperty property)
		{
			ModelVersionNumber modelVersionNumber = value as ModelVersionNumber;
            return modelVersionNumber == null || (modelVersionNumber.MajorVersion == -1 && modelVersionNumber.MinorVersion == -1);
		}
	}
}
