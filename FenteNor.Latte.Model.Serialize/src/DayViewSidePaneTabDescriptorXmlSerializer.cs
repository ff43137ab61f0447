using System;

using FenteNor.Cafe.Model;
using FenteNor.Cafe.Model.Serialize;
using FenteNor.Cafe.Model.Constants;
using FenteNor.Latte.Model.Constants;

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
			this.AddXmlModelPropertySerializer(CafeModelConstants.IdId, "Id");
			this.AddXmlModelPropertySerializer(DayViewSidePaneTabDescriptorConstants.IdTitle, "Title");
			// The favourite list is a child item stored in a separate file, not inline in the
			// tab's element.
			this.AddModelItemPropertySerializer(DayViewSidePaneTabDescriptorConstants.IdFavoriteActivityList, typeof(FavoriteActivityListXmlSerializer), true);
			// FileName stays null until the first commit of a new list assigns it.
			this.AddXmlModelPropertySerializer(DayViewSidePaneTabDescriptorConstants.IdFileName, "FileName");
			this.AddXmlModelPropertySerializer("25C9A5EA-839B-468F-8CF4-DF197E293A6C", "Visible");
			this.AddXmlModelPropertySerializer(DayViewSidePaneTabDescriptorConstants.IdIsExpanded, "Expanded");
			this.AddXmlModelPropertySerializer(DayViewSidePaneTabDescriptorConstants.IdFlags, "Flags");
			this.AddXmlModelPropertySerializer(DayViewSidePaneTabDescriptorConstants.IdMaxCount, "MaxCount");
			this.AddXmlModelPropertySerializer(DayViewSidePaneTabDescriptorConstants.IdCurrentProjectId, "CurrentProjectId");
		}
	}
}
