/*
 * Item serializer that can also lock, unlock and query an item's lock.
 */
namespace FenteNor.Cafe.Model.Serialize
{
    public interface ILockableModelItemSerializer : IModelItemSerializer
    {
        void LockItem(IModelItem item);
        void UnlockItem(IModelItem item);
        bool IsLocked(IModelItem item);
    }
}
