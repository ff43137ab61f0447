/*
 * Declares internal serializer contracts for model items, model properties, item-valued
 * properties, and file- or folder-backed items. Committing is split into phases: PreprocessCommit
 * returns a bool, then Commit does the work for properties, or CreateOrModify or Delete for items,
 * then PostprocessCommit runs. Item serializers create items from a parent property and a
 * persistence object, and also load them. Item-property serializers add creation of the property's
 * value. The file variant resolves file and root-folder names and infos from a parent property,
 * and lists the ids that exist in a directory.
 */
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Xml.Serialization;
using FenteNor.Cafe.Model.Serialize;
using FenteNor.Cafe.Commands;
using FenteNor.Cafe.Platform;

namespace FenteNor.Cafe.Model.Serialize
{
    // NOTE: IModelItemSerializerInternal must not inherit IModelItemPropertySerializer,
    // otherwise it has to implement the PropertySerializer property, but that property
    // contradicts the fact that ModelItemSerializers are not supposed to have child objects
    // within their hierarchy..
    public interface IModelItemSerializerInternal : IModelItemSerializer
    {
        PersistenceObject LoadPersistenceObject(IModelPropertyInternal parentProperty);
        object GetCreatePersistenceObject(IModelItemInternal item, bool createIfNull);

        IModelItem Create(IModelPropertyInternal parentProperty, PersistenceObject persistenceObject);

        bool PreprocessCommit(IModelItemInternal item, IModelPropertyInternal parentProperty);
        
        IModelItem Load(IModelItemInternal item);

        void CreateOrModify(IModelItemInternal item, IModelPropertyInternal parentProperty);

        void Delete(IModelItemInternal item, IModelPropertyInternal parentProperty);

        void PostprocessCommit(IModelItemInternal item, IModelPropertyInternal parentProperty);

        bool Enabled { get; set; }
    }

    public interface IModelPropertySerializerInternal : IModelPropertySerializer
    {
        bool PreprocessCommit(IModelPropertyInternal property);
        /// <summary>
        /// ModelCreator.LoadModel reaches this method through a cast from the item-property
        /// serializer interface.
        /// </summary>
        void Load(IModelPropertyInternal property);
        void Commit(IModelPropertyInternal property);
        void PostprocessCommit(IModelPropertyInternal property);
    }

    public interface IModelItemPropertySerializerInternal : IModelItemPropertySerializer, IModelPropertySerializerInternal
    {
        /// <summary>
        /// ModelCreator.CreateModel calls this method with whatever CreatePersistanceObject
        /// returned, which is null in the base creator.
        /// </summary>
        void Create(IModelItemPropertyInternal property, PersistenceObject persistenceObject);
        void ProcessDeleteWithParent(IModelPropertyInternal property);
    }

    public interface IFileModelItemSerializerInternal : IModelItemSerializerInternal, ILockableModelItemSerializer
    {
        string FileFullName { get; set; }
        string GetFileFullName(IModelProperty parentProperty, ICafeDirectoryInfo directoryInfo, bool createDirectory);
        string GetRootFolderFullName(IModelProperty parentProperty, ICafeDirectoryInfo directoryInfo, bool createDirectory);
        IList<string> GetExistingIds(ICafeDirectoryInfo directoryInfo);
        ICafeFileInfo GetFileInfo(IModelPropertyInternal parentProperty);
        ICafeDirectoryInfo GetRootFolderInfo(IModelPropertyInternal parentProperty);
    }

    public interface IFolderModelItemSerializerInternal : IModelItemSerializerInternal
    {
        string FolderFullName { get; set; }
    }
}
