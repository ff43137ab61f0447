using FenteNor.Cafe.Model.Serialize;
using FenteNor.Cafe.Model.Validation;
using FenteNor.Cafe.DataTypes;

namespace FenteNor.Cafe.Model
{
    /// <summary>
		/// Interface to a propery type definition that may be instantiated to multiple property values and to the property instances; often called meta data.
    /// </summary>
    public interface IModelPropertyType : IModelProperty
    {
        string Name { get; set; }
        DataType DataType { get; set; }
        object DefaultValue { get; set; }
        /// <summary>
        /// The property is passed, so the initial value may depend on the instance.
        /// </summary>
        bool IsInitialValue(object value, IModelProperty property);
        object GetInitialValue(IModelProperty property);
        void SetInitialValue(object initialValue);

        /// <summary>
        /// Together with the flags below, decides whether the value is stored, compared,
        /// synchronised, loaded or created with the parent.
        /// </summary>
        PersistenceMode PersistenceMode { get; set; }
        bool IsTechnical { get; set; }
        bool IsSynchronizable { get; set; }
        bool LoadWithParent { get; set; }
        bool CreateWithParent { get; set; }

        IModelPropertySerializer PropertySerializer { get; set; }
        IModelPropertyValidator Validator { get; set; }
        Accessibility Accessibility{ get; set; }

        IModelProperty CreateInstance(IModelItem parentModelItem, bool neverCommitted);
    }
}
