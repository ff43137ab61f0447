using FenteNor.Cafe.Model;
using FenteNor.Cafe.Model.Serialize;
using FenteNor.Cafe.DataTypes;
using FenteNor.Cafe.Model.Constants;
using FenteNor.Latte.Model.Constants;

namespace FenteNor.Latte.Model.Serialize
{
	/// <summary>
	/// Writes one teamwork (collaboration type) item as an element inside the configuration file.
	/// </summary>
	public class CollaborationTypeXmlSerializer : XmlModelItemSerializer
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="CollaborationTypeXmlSerializer"/> class. This constructor is internal and not
		/// intended for application use. This method is invoked by TIP when a <see cref="CollaborationTypeXmlSerializer"/> item type
		/// needs to be instantiated.
		/// </summary>
		/// <param name="modelItemType">The model item type.</param>
		public CollaborationTypeXmlSerializer(IModelItemType modelItemType)
			: base(modelItemType)
		{
			// m_TeamworkType
			this.AddXmlModelPropertySerializer(CafeModelConstants.IdId, "Id", null, false, DataType.Unspecified);
			// Name goes through XmlLocalizedStringPropertySerializer; the other properties use the
			// default serializer.
			this.AddXmlModelPropertySerializer(CategoryConstants.IdNames, "Name", typeof(XmlLocalizedStringPropertySerializer), false, DataType.Unspecified);
			this.AddXmlModelPropertySerializer(CategoryConstants.IdIsVisible, "Visible", null, true, DataType.Unspecified);
			this.AddXmlModelPropertySerializer(CategoryConstants.IdCreationDate, "CreationDate", null, false, DataType.Unspecified);
			this.AddXmlModelPropertySerializer(CollaborationTypeConstants.IdIsSoloEffort, "SoloEffort", null, true, DataType.Unspecified);
			this.AddXmlModelPropertySerializer(CollaborationTypeConstants.IdIsInterrupting, "Interrupting", null, true, DataType.Unspecified);
			this.AddXmlModelPropertySerializer(CategoryConstants.IdModificationDateUtc, "ModificationDateUTC", null, false, DataType.Unspecified);
		}
	}
}
