using System;
using FenteNor.Cafe.DataTypes;
using FenteNor.Cafe.Model;
using FenteNor.Cafe.Model.Serialize;
using FenteNor.Cafe.Platform;

namespace FenteNor.Latte.Model.Serialize
{
    /// <summary>
    /// Serializes a work type; each property GUID maps to the XML element name beside it.
    /// </summary>
    public class WorkTypeXmlSerializer : XmlModelItemSerializer
    {
        #region .. Constructors ..
        /// <summary>
        /// Visible, SoloEffort and Chargeable pass true where the others pass false, which sets
        /// them apart from the rest.
        /// </summary>
        public WorkTypeXmlSerializer(IModelItemType modelItemType)
            : base(modelItemType)
        {
            // ModelProperty Id
            this.AddXmlModelPropertySerializer(@"C9E7033A-C611-4213-B6E0-3E1B7329C92B", @"Id", null,
                false, DataType.Object);

            // ModelProperty Name
            this.AddXmlModelPropertySerializer(@"BBDB2BFC-C435-4A8A-88D5-C4A6A31CCA6E", @"Name",
                typeof(XmlLocalizedStringPropertySerializer),
                false, DataType.Object);

            // ModelProperty Visible
            this.AddXmlModelPropertySerializer(@"D0F8BB3E-28A7-41C3-96C8-8C0AD8546B10", @"Visible", null,
                true, DataType.Object);

            // ModelProperty SoloEffort
            this.AddXmlModelPropertySerializer(@"30035440-3EE0-4473-A2E8-F6D10C782120", @"SoloEffort", null,
                true, DataType.Object);

            // ModelProperty Chargeable
            this.AddXmlModelPropertySerializer(@"F058B000-F241-4465-A124-EDCAD9205853", @"Chargeable", null,
                true, DataType.Object);

            // ModelProperty IconName
            this.AddXmlModelPropertySerializer(@"4CF71154-106B-41C7-934D-AA70DE060355", @"IconName", null,
                false, DataType.Object);

            // ModelProperty IconFileFullName
            this.AddXmlModelPropertySerializer(@"6E65CF44-F21F-42A0-8F19-1E5A12999E99", @"IconFileFullName", null,
                false, DataType.Object);

            // ModelProperty IconSource
            this.AddXmlModelPropertySerializer(@"B3D89CA3-EF6D-40EB-A790-8654988FB813", @"IconSource",
                typeof(XmlModelEnumValuePropertySerializer),
                false, DataType.Object);

            // ModelProperty NormalImageId
            this.AddXmlModelPropertySerializer(@"CD514797-6659-4A27-8E4C-CF778B158BC3", @"NormalImageId", null,
                false, DataType.Object);

            // ModelProperty FocusImageId
            this.AddXmlModelPropertySerializer(@"2AB8D7A7-4AA4-47BB-8E60-98B0A0A1B0ED", @"FocusImageId", null,
                false, DataType.Object);

            // ModelProperty ImageType
            this.AddXmlModelPropertySerializer(@"85930470-22AB-414D-8FC7-C1CE8AEDD26C", @"ImageType",
                typeof(XmlModelEnumValuePropertySerializer),
                false, DataType.Object);

            // ModelProperty CreationDate
            this.AddXmlModelPropertySerializer(@"9557F463-DA4E-4F0D-A500-B2C8BAE7F198", @"CreationDate", null,
                false, DataType.Object);

            // ModelProperty Comment
            this.AddXmlModelPropertySerializer(@"727DAE72-7376-4F28-B248-58B88AA76F4B", @"Comment", null,
                false, DataType.Object);

            // ModelProperty UseCount
            this.AddXmlModelPropertySerializer(@"F1ACC43E-121D-4C19-8880-78738ACD4667", @"UseCount", null,
                false, DataType.Object);

            // ModelProperty ModificationDateUTC
            this.AddXmlModelPropertySerializer(@"2458F5A4-74CA-4767-A97B-001E8188AC37", @"ModificationDateUTC", null,
                false, DataType.Object);
        }
        #endregion
    }
}
