/*
 * Describes a property declared as Object whose instances are ModelVariantValueProperty, stored
 * persistently or only in memory.
 */
namespace FenteNor.Cafe.Model {
    using DataTypes;

    public class ModelVariantValuePropertyType : ModelPropertyType {
        #region Initialization

        public ModelVariantValuePropertyType(string id, bool persistent) : base(id, DataType.Object, persistent ? PersistenceMode.Persistent : PersistenceMode.Transient, typeof(ModelVariantValueProperty)) {
        }

        #endregion
    }
}
