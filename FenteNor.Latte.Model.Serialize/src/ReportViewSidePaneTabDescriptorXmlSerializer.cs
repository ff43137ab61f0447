using System;
using FenteNor.Cafe.DataTypes;
using FenteNor.Cafe.Model;
using FenteNor.Cafe.Model.Serialize;
using FenteNor.Cafe.Platform;
namespace FenteNor.Latte.Model.Serialize
{
    /// <summary>
    /// Maps each side-pane tab property to its XML element by property GUID; ReportDescriptors is
    /// nested through its own list serializer.
    /// </summary>
    public class ReportViewSidePaneTabDescriptorXmlSerializer : XmlModelItemSerializer
    {
        #region .. Constructors ..
        /// <summary>
        /// The GUID strings must match the property GUIDs of the model item type, so changing one
        /// breaks loading of existing files for that property.
        /// </summary>
        public ReportViewSidePaneTabDescriptorXmlSerializer(IModelItemType modelItemType)
            : base(modelItemType)
        {
            // ModelProperty Id
            this.AddXmlModelPropertySerializer(@"C9E7033A-C611-4213-B6E0-3E1B7329C92B", @"Id", null,
                false, DataType.Object);

            // ModelProperty Title
            this.AddXmlModelPropertySerializer(@"1147E5C0-EC38-4FE3-BC57-E8DE6ED50ECB", @"Title", null,
                false, DataType.Object);

            // ModelProperty ReportDescriptors
            this.AddModelItemPropertySerializer(@"2602A865-B61B-4C6B-A3DC-03E5FE250C53",
                typeof(ReportDescriptorListXmlSerializer), true);

            // ModelProperty FileName
            this.AddXmlModelPropertySerializer(@"CAC6B905-EC8C-4043-96D9-96F55D520A06", @"FileName", null,
                false, DataType.Object);

            // ModelProperty Visible
            this.AddXmlModelPropertySerializer(@"8A81256B-4CD9-47AF-AF81-AFE296F5AE20", @"Visible", null,
                false, DataType.Object);

            // ModelProperty Expanded
            this.AddXmlModelPropertySerializer(@"DED91F16-7AD6-40C5-AE56-369E7AF4510F", @"Expanded", null,
                false, DataType.Object);

            // ModelProperty Flags
            this.AddXmlModelPropertySerializer(@"3F0A9993-D5C1-4A0A-91D6-7F3757843353", @"Flags", null,
                false, DataType.Object);
        }
        #endregion
    }
}
