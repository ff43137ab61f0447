/*
 * Makes the item stored under an id take the values of a replacement item, with undo. The
 * constructor snapshots a working copy of the current item as the old state, so it must be built
 * before the change is applied; Execute and Unexecute both look the item up by id and call
 * UpdateFrom on it with the new or old values.
 */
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
			
			modelItemOld = (T)(object)listMapItem[id].CreateCopy(CopyMode.OptionWorkingCopy);
			modelItemNew = item;
		}
		
		/// <summary>
		/// Every property of the new item is taken over, empty strings and nulls included.
		/// </summary>
		public override void Execute()
		{
			(listMapItem[id] as IModelObject).UpdateFrom(
				(IModelObject)modelItemNew, UpdateMode.Unspecified);
		}

		public override void Unexecute()
		{
			(listMapItem[id] as IModelObject).UpdateFrom(
				(IModelObject)modelItemOld, UpdateMode.Unspecified);
		}
	}
}
