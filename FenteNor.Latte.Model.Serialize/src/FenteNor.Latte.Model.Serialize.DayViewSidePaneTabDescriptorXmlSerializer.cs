using System;

using FenteNor.Cafe.Model;
using FenteNor.Cafe.Model.Serialize;

namespace FenteNor.Latte.Model.Serialize
{
	/// <summary>
	/// Writes one side pane tab; a tab may own a favourite activity list kept in its own file named
	/// by FileName.
	/// </summary>
	public class DayViewSidePaneTabDescriptorXmlSerializer : XmlModelItemSerializer
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="DayViewSidePaneTabDescriptorXmlSerializer"/> class. This constructor is internal and not
		/// intended for application use. This method is invoked by TIP when a <see cref="DayViewSidePaneTabDescriptorXmlSerializer"/> item type
		/// needs to be instantiated.
		/// </summary>
		/// <param name="modelItemType">The model item type.</param>
		public DayViewSidePaneTabDescriptorXmlSerializer(IModelItemType modelItemType)
			: base(modelItemType)
		{
			// m_DayViewSidePaneTabDescriptor
			this.AddXmlModelPropertySerializer("C9E7033A-C611-4213-B6E0-3E1B7329C92B", "Id");
			this.AddXmlModelPropertySerializer("29C992D0-E9E4-4BF3-B3C2-51F222AE4DB6", "Title");
			// The favourite list is a child item stored in a separate file, not inline in the
			// tab's element.
			this.AddModelItemPropertySerializer("41A9C376-FC55-47F3-94E4-A0AB2099FAC4", typeof(FavoriteActivityListXmlSerializer), true);
			// FileName stays null until the first commit of a new list assigns it.
			this.AddXmlModelPropertySerializer("10BD396C-C123-47A4-B3B5-99B4F6BD3BF6", "FileName");
			this.AddXmlModelPropertySerializer("25C9A5EA-839B-468F-8CF4-DF197E293A6C", "Visible");
			this.AddXmlModelPropertySerializer("EFB975A8-0941-455F-835A-7300168B25FF", "Expanded");
			this.AddXmlModelPropertySerializer("E39D94F7-5256-4F1F-B7D5-0D385EFCFF45", "Flags");
			this.AddXmlModelPropertySerializer("0E83C2EA-55C8-4BB1-AEB0-285E07C730F0", "MaxCount");
			this.AddXmlModelPropertySerializer("EDD5CF2C-DE1E-461E-A106-8304736089A7", "CurrentProjectId");
		}
	}
}
