/*
 * Property serializer with a settable flag for deleting with its parent.
 */
namespace FenteNor.Cafe.Model.Serialize
{
    public interface IModelItemPropertySerializer : IModelPropertySerializer
    {
        bool DeleteWithParent { get; set; }
    }
}
