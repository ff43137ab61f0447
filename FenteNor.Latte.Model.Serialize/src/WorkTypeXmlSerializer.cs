/*
 * Describes how a work type is stored in XML. Each call in the constructor binds one model
 * property identifier to an element name and, where needed, a specialised property serializer. The
 * class adds no behaviour beyond these registrations, so reading and writing are left to
 * XmlModelItemSerializer.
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
    public class WorkTypeXmlSerializer : XmlModelItemSerializer
    {
        #region .. Constructors ..
        /// <summary>
        /// Fifteen properties are mapped. Name goes through XmlLocalizedStringPropertySerializer,
        /// and IconSource and ImageType go through XmlModelEnumValuePropertySerializer; the rest
        /// pass null for the serializer type. Visible, SoloEffort and Chargeable are the only ones
        /// registered with the flag true, so a new property needs that flag chosen deliberately.
        /// Some XML names differ from their identifiers: IdIconSourceType is written as IconSource,
        /// IdImageSourceType as ImageType, IdIsSoloEffortHint as SoloEffort, and
        /// IdModificationDateUtc as ModificationDateUTC.
        /// </summary>
        public WorkTypeXmlSerializer(IModelItemType modelItemType)
            : base(modelItemType)
        {
            // ModelProperty Id
            this.AddXmlModelPropertySerializer(CafeModelConstants.IdId, @"Id", null,
                false, DataType.Object);

            // ModelProperty Name
            this.AddXmlModelPropertySerializer(CategoryConstants.IdNames, @"Name",
                typeof(XmlLocalizedStringPropertySerializer),
                false, DataType.Object);

            // ModelProperty Visible
            this.AddXmlModelPropertySerializer(CategoryConstants.IdIsVisible, @"Visible", null,
                true, DataType.Object);

            // ModelProperty SoloEffort
            this.AddXmlModelPropertySerializer(WorkTypeConstants.IdIsSoloEffortHint, @"SoloEffort", null,
                true, DataType.Object);

            // ModelProperty Chargeable
            this.AddXmlModelPropertySerializer(WorkTypeConstants.IdIsChargeable, @"Chargeable", null,
                true, DataType.Object);

            // ModelProperty IconName
            this.AddXmlModelPropertySerializer(WorkTypeConstants.IdIconName, @"IconName", null,
                false, DataType.Object);

            // ModelProperty IconFileFullName
            this.AddXmlModelPropertySerializer(WorkTypeConstants.IdIconFileFullName, @"IconFileFullName", null,
                false, DataType.Object);

            // ModelProperty IconSource
            this.AddXmlModelPropertySerializer(WorkTypeConstants.IdIconSourceType, @"IconSource",
                typeof(XmlModelEnumValuePropertySerializer),
                false, DataType.Object);

            // ModelProperty NormalImageId
            this.AddXmlModelPropertySerializer(WorkTypeConstants.IdNormalImageId, @"NormalImageId", null,
                false, DataType.Object);

            // ModelProperty FocusImageId
            this.AddXmlModelPropertySerializer(WorkTypeConstants.IdFocusImageId, @"FocusImageId", null,
                false, DataType.Object);

            // ModelProperty ImageType
            this.AddXmlModelPropertySerializer(WorkTypeConstants.IdImageSourceType, @"ImageType",
                typeof(XmlModelEnumValuePropertySerializer),
                false, DataType.Object);

            // ModelProperty CreationDate
            this.AddXmlModelPropertySerializer(CategoryConstants.IdCreationDate, @"CreationDate", null,
                false, DataType.Object);

            // ModelProperty Comment
            this.AddXmlModelPropertySerializer(CategoryConstants.IdComment, @"Comment", null,
                false, DataType.Object);

            // ModelProperty UseCount
            this.AddXmlModelPropertySerializer(CategoryConstants.IdUseCount, @"UseCount", null,
                false, DataType.Object);

            // ModelProperty ModificationDateUTC
            this.AddXmlModelPropertySerializer(CategoryConstants.IdModificationDateUtc, @"ModificationDateUTC", null,
                false, DataType.Object);
        }
        #endregion
    }
}
