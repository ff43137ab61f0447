using FenteNor.Cafe.Model;

namespace FenteNor.Cafe.Commands
{
	public class ModifyModelItemCommand<T> : AbstractCommand where T : IModelItem
	{
		string id;
		IListMapModelItem<T> listMapItem;
		T modelItemOld = default(T);
		T modelItemNew = default(T);

		public ModifyModelItemCommand(IListMapModelItem<T> listMapItem, T item, string itemId)
		{
			this.listMapItem = listMapItem;
			this.id = itemId;
			
			// Deep copy taken at construction time, so the item must already exist under itemId;
			// it is the state Unexecute restores.
			modelItemOld = (T)(object)listMapItem[id].CreateCopy(CopyMode.Deep);
			modelItemNew = item;
		}
		
		/// <summary>
		/// Empty strings and nulls in the new item are skipped, so such fields keep their current
		/// values rather than being cleared.
		/// </summary>
		public override void Execute()
		{
			(listMapItem[id] as IModelObject).UpdateFrom(
				(IModelObject)modelItemNew, UpdateMode.IgnoreEmptyString | UpdateMode.IgnoreNull);
		}

		public override void Unexecute()
		{
			(listMapItem[id] as IModelObject).UpdateFrom(
				(IModelObject)modelItemOld, UpdateMode.IgnoreEmptyString | UpdateMode.IgnoreNull);
		}
	}
}
