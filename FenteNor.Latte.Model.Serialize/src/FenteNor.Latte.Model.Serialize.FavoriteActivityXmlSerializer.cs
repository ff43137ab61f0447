using FenteNor.Cafe.Model;
using FenteNor.Cafe.Model.Serialize;

namespace FenteNor.Latte.Model.Serialize
{
	/// <summary>
	/// A favourite is an activity with two extra properties, written on top of the
	/// ActivityXmlSerializer mapping.
	/// </summary>
	public class FavoriteActivityXmlSerializer : ActivityXmlSerializer
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="FavoriteActivityXmlSerializer"/> class. This constructor is internal and not
		/// intended for application use. This method is invoked by TIP when a <see cref="FavoriteActivityXmlSerializer"/> item type
		/// needs to be instantiated.
		/// </summary>
		/// <param name="modelItemType">The model item type.</param>
		public FavoriteActivityXmlSerializer(IModelItemType modelItemType)
			: base(modelItemType)
		{
			// m_FavoriteActivity
			this.AddXmlModelPropertySerializer("6FF821D2-C3F8-4CFC-A5B1-B42BC6040AB7", "KeyboardShortcut");
			this.AddXmlModelPropertySerializer("2DF5B2B3-A976-4571-8795-0F09F4C27077", "IgnoreCurrentProject");
		}
	}
}
