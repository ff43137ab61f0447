namespace FenteNor.Cafe.Model
{
    /// <summary>
    /// Interface for a holder of a property value.
		/// Common interface for IModelPropertyType and for IModelPropertyInstance
    /// </summary>
    public interface IModelProperty : INamedModelObject
    {
        /// <summary>
        /// Links an instance to its type, which holds the metadata for this value.
        /// </summary>
        IModelPropertyType PropertyType { get; }
        object Value { get; set; }
        /// <summary>
        /// True while the value still equals the initial value given by the type.
        /// </summary>
        bool HasInitialValue { get; }
    }
}
