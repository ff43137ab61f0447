using System.Collections.Generic;

namespace FenteNor.Cafe.Model.Serialize
{
    /// <summary>
    /// to be implemented by serializers for IModelItemSerializer and IModelPropertySerializer
    /// </summary>
    public interface IModelObjectSerializer
    {
        /// <summary>
        /// The mode selects recursion, depth-first order and which kinds are yielded.
        /// </summary>
        IEnumerable<IModelObjectSerializer> EnumerateSerializers(EnumerateSerializersMode enumerateMode);
    }
}
