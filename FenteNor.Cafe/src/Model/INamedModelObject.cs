namespace FenteNor.Cafe.Model
{
    /// <summary>
    /// Interface for model objects that are named and identified by a permanent string ID.
    /// </summary>
    public interface INamedModelObject : IModelObject
    {
        /// <summary>
        /// A string that uniquely identifies the model object; it is permanent.
        /// For DataColumns, the ID corresponds to the Category ID.
        /// Must be a valid XML element name irrespective whether the value will be used a name in XML or not; see Utility.XmlHelper.ConvertToValidXmlElementName().
        /// </summary>
        string Id { get; set; }
    }
}
