using System.Collections;
using System.Collections.Generic;
using FenteNor.Cafe.Model.Serialize;

namespace FenteNor.Cafe.Model
{
	/// <summary>
	/// the items are listed in the <code>list</code> property member and also mapped by their id in the <code>map</code> property member, thus allowing both enumeration with the item's order preserved and lookup by id, the time critical operation
	/// </summary>
	public class ModelItemListMap<T> : IModelItemListMapInternal where T : IModelItem
	{
		/// <summary>
		/// The list keeps the order and the map gives lookup by id; both must always hold the same
		/// items.
		/// </summary>
		IList<T> list = new List<T>();

		IDictionary<System.String, T> map = new Dictionary<System.String, T>();

		public IEnumerable<IModelItem> ListAsEnumeration
		{
			get
			{
				foreach (IModelItem item in list)
				{
					yield return item;
				}
			}
		}

		public void Add(IModelItem item)
		{
			list.Add((T)item);
			// Indexer assignment: a second item with the same id replaces the map entry but is
			// added to the list again. The list-map property avoids this by checking the id in
			// Connect.
			map[item.Id] = (T)item;
		}

		/// <summary>
		/// determines whether the model item's or at least one of it's descending containers are modified
		/// </summary>
		public bool ModifiedRecursive
		{
			get
			{
				bool modified = false;

				// Checks the map, not the list, and stops at the first modified item.
				foreach (var item in Map)
				{
					if (item.Value.ModifiedRecursive)
					{
						modified = true;
						break;
					}
				}

				return modified;
			}
		}

		/// <summary>
		/// unloads the loaded items
		/// </summary>
		public bool Unload()
		{
			// Returns true only when there were items to drop.
			bool unloaded = false;

			if (0 < this.List.Count)
			{
				List.Clear();
				Map.Clear();

				unloaded = true;
			}

			return unloaded;
		}

		/// <summary>
		/// gets the list
		/// </summary>
		public IList<T> List
		{
			get { return list; }
		}

		/// <summary>
		/// gets the map
		/// </summary>
		public IDictionary<System.String, T> Map
		{
			get { return map; }
		}
	}
}
