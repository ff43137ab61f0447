/*
 * Adds an item to a list-map collection as an undoable command. Execute appends it when
 * insertIndex is -1, the default, and otherwise inserts at that position; Unexecute looks the item
 * up by its Id and removes whatever the collection holds under that key.
 */
using FenteNor.Cafe.Model;

namespace FenteNor.Cafe.Commands
{
	public class CreateModelItemCommand<T> : AbstractCommand where T : IModelItem
	{
		protected IListMapModelItem<T> listMapModelItem;
		protected T modelItem = default(T);
		protected int insertIndex = -1;
		
		public CreateModelItemCommand(
			IListMapModelItem<T> listMapModelItem,
			T modelItem,
			int insertIndex = -1)
		{
			this.listMapModelItem = listMapModelItem;
			this.modelItem = modelItem;
			this.insertIndex = insertIndex;
		}

		public override void Execute()
		{
			if (insertIndex == -1)
			{
				listMapModelItem.Add(modelItem);
			}
			else
			{
				listMapModelItem.Insert(insertIndex, modelItem);
			}
		}
		
		public override void Unexecute()
		{
			string id = modelItem.Id;
			T item = listMapModelItem[id];
			listMapModelItem.Remove(item);
		}
	}
}
