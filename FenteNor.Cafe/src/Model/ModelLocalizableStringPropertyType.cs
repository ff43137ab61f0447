/*
 * Describes a property whose value is a localizable string, held by a ModelObjectProperty and
 * stored either persistently or only in memory.
 */
namespace FenteNor.Cafe.Model {
    using DataTypes;

    public class ModelLocalizableStringPropertyType : ModelPropertyType {
        #region Initialization

        public ModelLocalizableStringPropertyType(string id, bool persistent)
            : base(id, DataType.LocalizableString, persistent ? PersistenceMode.Persistent : PersistenceMode.Transient, typeof(ModelObjectProperty)) {
        }

        #endregion

        #region IModelPropertyType

        /// <summary>
        /// Each call creates a new empty string, so two properties do not share one instance.
        /// </summary>
        public override object GetInitialValue(IModelProperty property) {
            return new ModelLocalizableString();
        }

        #endregion

        #region ModelPropertyType

        public override object DefaultValue {
            get { return new ModelLocalizableString(); }
            set { throw new System.NotSupportedException("ModelLocalizedStringPropertyType.DefaultValue.Set is not supported."); }
        }

        /// <summary>
        /// Null, a value of another type and a string with no languages all count as initial.
        /// </summary>
        public override bool IsInitialValue(object value, IModelProperty property) {
            ModelLocalizableString localizableString = value as ModelLocalizableString;
            bool result = true;

            if (localizableString != null) {
                result = (localizableString.Count == 0);
            }

            return result;
        }

        #endregion
    }
}
