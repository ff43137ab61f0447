/*
 * Base serializer for a single property, holding its property type, persistence name, the
 * serializer of the owning item and an optional serializer for a nested item. Commits run in three
 * steps: PreprocessCommit decides and stores MarkedForCommit, Commit writes the value, and
 * PostprocessCommit optionally reloads and then clears the mark. Load and Commit do nothing here,
 * so the actual reading and writing comes from subclasses. EnumerateSerializers flattens the
 * nested item serializer and everything beneath it into one sequence.
 */
using System;
using System.Collections.Generic;

namespace FenteNor.Cafe.Model.Serialize
{
    using DataTypes;
    using Logging;
    using Exceptions;

	public class AbstractModelPropertySerializer : IModelPropertySerializerInternal
	{
        private IModelPropertyType propertyType;
        private String persistenceName;
        private Boolean reloadAfterCommit;
        private DataType xmlDataType;
        private Boolean saveDefaultValue;
        private IModelItemSerializer parentItemSerializer;
        private IModelItemSerializer itemSerializer;

		public AbstractModelPropertySerializer(IModelPropertyType propertyType, String persistenceName, IModelItemSerializer parentItemSerializer, IModelItemSerializer itemSerializer) { this.propertyType = propertyType; this.PersistenceName = persistenceName; this.ParentItemSerializer = parentItemSerializer; this.ItemSerializer = itemSerializer; }

        /// <summary>
        /// Without an item serializer nothing is produced. Without the ExcludeItemSerializers or
        /// PerformDepthFirst flag the item serializer comes before its children; with
        /// PerformDepthFirst but not ExcludeItemSerializers it comes after them. With
        /// ExcludeItemSerializers it is left out and only its children are returned.
        /// </summary>
        public IEnumerable<IModelObjectSerializer> EnumerateSerializers(EnumerateSerializersMode enumerateMode)
        {
            if (this.ItemSerializer != null)
            {
                if (!enumerateMode.HasFlag(EnumerateSerializersMode.ExcludeItemSerializers) && !enumerateMode.HasFlag(EnumerateSerializersMode.PerformDepthFirst))
                {
                    yield return this.ItemSerializer;
                }

                // The same mode is passed down, so the ordering and exclusion flags apply at every
                // level of nesting.
                foreach (IModelObjectSerializer childSerializer in this.ItemSerializer.EnumerateSerializers(enumerateMode))
                {
                    yield return childSerializer;
                }

                if (!enumerateMode.HasFlag(EnumerateSerializersMode.ExcludeItemSerializers) && enumerateMode.HasFlag(EnumerateSerializersMode.PerformDepthFirst))
                {
                    yield return this.ItemSerializer;
                }
            }
        }

		public DataType      SourceDataType             { get { return this.xmlDataType; } set { this.xmlDataType = value; } }
		public Boolean       SaveDefaultValue           { get { return this.saveDefaultValue; } set { this.saveDefaultValue = value; } }
		
		public IModelItemSerializer ParentItemSerializer    { get { return this.parentItemSerializer; } set { this.parentItemSerializer = value; } }
        public IModelPropertyType   PropertyType            { get { return this.propertyType; } set { this.propertyType = value; } }
		public IModelItemSerializer ItemSerializer          { get { return this.itemSerializer; } set { this.itemSerializer = value; } }

		public String        PersistenceName            { get { return this.persistenceName; } set { this.persistenceName = value; } }
        public Boolean       ReloadAfterCommit          { get { return this.reloadAfterCommit; } set { this.reloadAfterCommit = value; } }

        /// <summary>
        /// AllowPersist gates everything: with it false the property is never marked. With it true,
        /// any of NeverCommitted, Modified, MarkedForDelete or MarkedForMassDelete marks it; for
        /// example Modified true with the other flags false gives true.
        /// </summary>
        public virtual Boolean PreprocessCommit(IModelPropertyInternal property) { property.MarkedForCommit = property.AllowPersist && (property.NeverCommitted || property.Modified || property.MarkedForDelete || property.MarkedForMassDelete); return property.MarkedForCommit; }
        public virtual void    Load(IModelPropertyInternal property) { }
        public virtual void    Commit(IModelPropertyInternal property) { }
        /// <summary>
        /// The reload happens before the mark is cleared; in this class Load does nothing, so
        /// ReloadAfterCommit only takes effect when a subclass overrides Load.
        /// </summary>
        public virtual void    PostprocessCommit(IModelPropertyInternal property) { if (this.ReloadAfterCommit) { this.Load(property); } property.MarkedForCommit = false; }
	}
}
