/*
 * Reads property values from a file-info object provided by the serializer of the owning item, and
 * on commit only clears the state flags, writing nothing. Load walks from the property to its
 * owning item, from there to that item type's serializer, which must be a file item serializer,
 * and asks it for the file info belonging to the property that holds the owning item.
 */
using System;

namespace FenteNor.Cafe.Model.Serialize
{
    using DataTypes;
    using Logging;
    using Platform;

	public class FilePropertySerializer : AbstractModelPropertySerializer
	{
        public FilePropertySerializer(IModelPropertyType propertyType, String persistenceName, IModelItemSerializer parent, IModelItemSerializer subModelItemSerializer) : base(propertyType, persistenceName, parent, subModelItemSerializer) {}
         
        public override void Load(IModelPropertyInternal property)
        {
            IModelItemInternal parentItem = ((INamedModelObjectInternal)property).ParentObject as IModelItemInternal;
            IFileModelItemSerializerInternal parentSerializer = (parentItem as IModelItem).ItemType.ItemSerializer as IFileModelItemSerializerInternal;

            // The lookup key is the owning item's own parent property, not the property being
            // loaded.
            ICafeFileInfo info = parentSerializer.GetFileInfo(((INamedModelObjectInternal)parentItem).ParentObject as IModelPropertyInternal);
            if (info != null)
            {
                Object value = info.GetPropertyValue(this.PersistenceName);
                // A missing value becomes DateTime.MinValue for a DateTime and the type's default
                // for any other property.
                if (value == null)
                {
                    IModelPropertyType propertyType = (property as IModelProperty).PropertyType;
                    value = (propertyType.DataType == DataType.DateTime) ? (object)DateTime.MinValue : propertyType.DefaultValue;
                }
                DataType dataType = (property as IModelProperty).PropertyType.DataType;
                if (dataType == DataType.DateTime)
                {
                    DateTime time = (DateTime) value;
                    // The parts are copied unchanged and only the Kind becomes Utc, so 10:30 stays
                    // 10:30 with no time-zone conversion.
                    value = new DateTime(time.Year, time.Month, time.Day, time.Hour, time.Minute, time.Second, time.Millisecond, DateTimeKind.Utc);
                }
                property.ValueInternal = value;
            }

            // These flags are set even when no file info exists, so the property counts as loaded
            // while keeping its previous value.
            property.Modified = false;
            property.Loaded = true;
        }

        public override void Commit(IModelPropertyInternal property)
        {
            // The delete flags are cleared only together with Modified and NeverCommitted, so a
            // property that is just marked for deletion keeps those flags.
            if (property.Modified || property.NeverCommitted)
            {
                property.Modified = false;
                property.NeverCommitted = false;
                property.MarkedForDelete = false;
                property.MarkedForMassDelete = false;
            }
        }
	}
}
