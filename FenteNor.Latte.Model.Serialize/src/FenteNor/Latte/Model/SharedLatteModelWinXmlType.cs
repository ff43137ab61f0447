/*
 * Ties the LatteModelWin item type to ILatteModel and gives it a SharedLatteModelXmlSerializer
 * bound to this type.
 */
using FenteNor.Cafe.Model;
using FenteNor.Cafe.Model.Serialize;

namespace FenteNor.Latte.Model
{
	public class SharedLatteModelWinXmlType : LatteModelType
	{
		public SharedLatteModelWinXmlType()
				: base(null, typeof(LatteModelWin), typeof(ILatteModel))
		{
			this.ItemSerializer = new Serialize.SharedLatteModelXmlSerializer(this);
		}
	}
}
