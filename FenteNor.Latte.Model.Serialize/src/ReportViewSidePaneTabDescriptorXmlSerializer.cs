/*
 * Maps the properties of a report view side pane tab onto XML so the serialization framework can
 * read and write it. All the work happens in the constructor, which registers one serializer per
 * property. The framework then uses those registrations for loading and saving, and the class adds
 * no behaviour of its own.
 */
using System;
using FenteNor.Cafe.DataTypes;
using FenteNor.Cafe.Model;
using FenteNor.Cafe.Model.Serialize;
using FenteNor.Cafe.Platform;
using FenteNor.Cafe.Model.Constants;
using FenteNor.Latte.Model.Constants;
namespace FenteNor.Latte.Model.Serialize
{
    public class ReportViewSidePaneTabDescriptorXmlSerializer : XmlModelItemSerializer
    {
        #region .. Constructors ..
        /// <summary>
        /// Six simple properties are registered: Id, Title, FileName, Visible, Expanded and Flags.
        /// Each has an identifier and an XML name, no custom serializer type, and the flag false.
        /// The report descriptor list is handed to ReportDescriptorListXmlSerializer instead of
        /// being written as a single value.
        /// </summary>
        public ReportViewSidePaneTabDescriptorXmlSerializer(IModelItemType modelItemType)
            : base(modelItemType)
        {
            // ModelProperty Id
            this.AddXmlModelPropertySerializer(CafeModelConstants.IdId, @"Id", null,
                false, DataType.Object);

            // ModelProperty Title
            this.AddXmlModelPropertySerializer(ReportViewSidePaneTabDescriptorConstants.IdTitle, @"Title", null,
                false, DataType.Object);

            // ModelProperty ReportDescriptors
            this.AddModelItemPropertySerializer(ReportViewSidePaneTabDescriptorConstants.IdReportDescriptorList,
                typeof(ReportDescriptorListXmlSerializer), true);

            // ModelProperty FileName
            this.AddXmlModelPropertySerializer(ReportViewSidePaneTabDescriptorConstants.IdFileName, @"FileName", null,
                false, DataType.Object);

            // ModelProperty Visible
            this.AddXmlModelPropertySerializer(@"8A81256B-4CD9-47AF-AF81-AFE296F5AE20", @"Visible", null,
                false, DataType.Object);

            // ModelProperty Expanded
            this.AddXmlModelPropertySerializer(ReportViewSidePaneTabDescriptorConstants.IdIsExpanded, @"Expanded", null,
                false, DataType.Object);

            // ModelProperty Flags
            this.AddXmlModelPropertySerializer(ReportViewSidePaneTabDescriptorConstants.IdFlags, @"Flags", null,
                false, DataType.Object);
        }
        #endregion
    }
}
