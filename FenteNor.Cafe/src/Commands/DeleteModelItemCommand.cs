/*
 * Removes a given item from a list-map collection as an undoable command. Unexecute puts the same
 * instance back through Add, and no earlier position is kept for it.
 */
using FenteNor.Cafe.Model;

namespace FenteNor.Cafe.Commands
{
	public class DeleteModelItemCommand<T> : AbstractCommand where T : IModelItem
	{
		private IListMapModelItem<T> listMapModelItem;
		private T modelItem = default(T);
		
		public DeleteModelItemCommand(
			IListMapModelItem<T> listMapModelItem,
			T modelItem)
		{
			this.listMapModelItem = listMapModelItem;
			this.modelItem = modelItem;
		}

		public override void Execute()
		{
			listMapModelItem.Remove(modelItem);
		}
		
		public override void Unexecute()
		{
			listMapModelItem.Add(modelItem);
		}
	}
}
