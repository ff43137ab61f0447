using FenteNor.Cafe.Model;
using FenteNor.Cafe.Model.Serialize;
using FenteNor.Cafe.DataTypes;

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
			this.AddXmlModelPropertySerializer("C9E7033A-C611-4213-B6E0-3E1B7329C92B", "Id", null, false, DataType.Unspecified);
			// Name goes through XmlLocalizedStringPropertySerializer; the other properties use the
			// default serializer.
			this.AddXmlModelPropertySerializer("BBDB2BFC-C435-4A8A-88D5-C4A6A31CCA6E", "Name", typeof(XmlLocalizedStringPropertySerializer), false, DataType.Unspecified);
			this.AddXmlModelPropertySerializer("D0F8BB3E-28A7-41C3-96C8-8C0AD8546B10", "Visible", null, true, DataType.Unspecified);
			this.AddXmlModelPropertySerializer("9557F463-DA4E-4F0D-A500-B2C8BAE7F198", "CreationDate", null, false, DataType.Unspecified);
			this.AddXmlModelPropertySerializer("8E28E77D-5794-4661-876B-F19F1F9E3F4F", "SoloEffort", null, true, DataType.Unspecified);
			this.AddXmlModelPropertySerializer("D1C4DA4C-4730-4796-BDE7-5E60BA445802", "Interrupting", null, true, DataType.Unspecified);
			this.AddXmlModelPropertySerializer("2458F5A4-74CA-4767-A97B-001E8188AC37", "ModificationDateUTC", null, false, DataType.Unspecified);
		}
	}
}
