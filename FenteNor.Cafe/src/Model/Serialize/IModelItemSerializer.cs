using System.Collections.Generic;

namespace FenteNor.Cafe.Model.Serialize
{
    // associates an item with its properties when serializing/deserializing an object graph
    public interface IModelItemSerializer : IModelObjectSerializer
    {
        /// <summary>
        /// Parent and child links form a tree of item and property serializers.
        /// </summary>
        IModelPropertySerializer ParentPropertySerializer { get; set; }
        IModelItemType ItemType { get; set; }
        IList<IModelPropertySerializer> PropertySerializers { get; }
        IModelPropertySerializer GetPropertySerializer(string propertyTypeId);
    }
}
