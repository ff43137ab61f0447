using FenteNor.Cafe.Model;
using FenteNor.Cafe.Model.Serialize;
using FenteNor.Latte.Model.Constants;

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
			this.AddXmlModelPropertySerializer(FavoriteActivityConstants.IdKeyboardShortcut, "KeyboardShortcut");
			this.AddXmlModelPropertySerializer(FavoriteActivityConstants.IdIgnoreCurrentProject, "IgnoreCurrentProject");
		}
	}
}
