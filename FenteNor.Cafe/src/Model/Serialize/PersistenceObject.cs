/*
 * ModelItemSerializer sets and reads only OuterPersistenceObject, using it to carry a parent
 * item's persistence object.
 */
namespace FenteNor.Cafe.Model.Serialize
{
  public class PersistenceObject
  {
    public object RootPersistenceObject { get; set; }
    public object InnerPersistenceObject { get; set; }
    public object OuterPersistenceObject { get; set; }
    public object LockObject { get; set; }
  }
}
