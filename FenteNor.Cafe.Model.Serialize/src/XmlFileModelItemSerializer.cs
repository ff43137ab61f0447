/*
 * Stores each model item as its own XML document in a file whose path the subclass gives through
 * GetFileFullName, relative to the parent property's directory object. GetFileInfo turns that path
 * into a file object through the model's platform provider, and the load, save, delete, lock and
 * unlock methods each start from it. LoadPersistenceObject reads the document, holding it open
 * under a lock stream when the model auto-locks items, and GetCreatePersistenceObject binds the
 * item to that document's root or to a new document. CreateOrModify fills the node through the
 * base serializer and then writes the whole document to disk, through the item's lock stream when
 * it holds one. The item's LockObject is the shared lock state, and the model's LockedItems and
 * LockFailedItems lists record each lock outcome.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using FenteNor.Cafe.Logging;
using FenteNor.Cafe.Model.Exceptions;
using FenteNor.Cafe.Platform;
using FenteNor.Cafe.Model;

namespace FenteNor.Cafe.Model.Serialize
{
    public abstract class XmlFileModelItemSerializer : XmlModelItemSerializer, IFileModelItemSerializerInternal
    {

        #region Constructors

        public XmlFileModelItemSerializer(IModelItemType modelItemType)
            : base(modelItemType)
        {
        }
        #endregion
        #region Methods

        /// <summary>
        /// The base version reads as null and discards assignments; subclasses can override both
        /// accessors.
        /// </summary>
        public virtual string FileFullName { get { return null; } set { } }
        /// <summary>
        /// When enabled, the root folder is the given directory itself. A null result, when
        /// disabled, makes GetRootFolderInfo return null.
        /// </summary>
        public virtual string GetRootFolderFullName(IModelProperty parentProperty, ICafeDirectoryInfo directoryInfo, Boolean createDirectory)
        {
            string persistenceObject = null;
            if (base.Enabled)
            {
                persistenceObject = directoryInfo.FullName;
            }
            return persistenceObject;
        }
        /// <summary>
        /// Subclasses give the item's file path under directoryInfo. A null result makes
        /// GetFileInfo return null, which the load, save, delete and lock methods treat as no file.
        /// </summary>
        public abstract string GetFileFullName(IModelProperty parentProperty, ICafeDirectoryInfo directoryInfo, Boolean createDirectory);

        /// <summary>
        /// The ids of the items that have an XML file in the folder: each file is named by its
        /// item's id.
        /// </summary>
        public virtual IList<string> GetExistingIds(ICafeDirectoryInfo directoryInfo)
        {
            IList<string> ids = new List<string>();
            foreach (string fileFullName in directoryInfo.FileFullNames)
            {
                // Only .xml files count, compared case-insensitively, so "A.XML" gives id "A".
                // Other files in the folder are skipped.
                if (string.Equals(Path.GetExtension(fileFullName), ".xml", StringComparison.OrdinalIgnoreCase))
                {
                    ids.Add(Path.GetFileNameWithoutExtension(fileFullName));
                }
            }
            return ids;
        }

        /// <summary>
        /// Resolves the file through a chain: the parent property's persistence object must be a
        /// directory object, the subclass turns it into a path, and the platform provider wraps
        /// that path. Any link giving null (disabled, no directory, no path, no provider) yields
        /// null. createDirectory is passed as false, so this lookup is not asked to create folders.
        /// </summary>
        public virtual ICafeFileInfo GetFileInfo(IModelPropertyInternal parentProperty)
        {
            ICafeFileInfo fileInfo = null;
            if (this.Enabled)
            {
                ICafeDirectoryInfo directoryInfo = GetParentPersistenceObject(parentProperty) as ICafeDirectoryInfo;
                if (directoryInfo != null)
                {
                    string fileName = GetFileFullName(parentProperty, directoryInfo, false);
                    if (fileName != null)
                    {
                        IModelPropertyTypeInternal propertyType = parentProperty.PropertyType as IModelPropertyTypeInternal;
                        IModelInternal model = (propertyType.Model as IModelInternal);
                        IPlatformProvider platformProvider = model.PlatformProvider;
                        if (platformProvider != null)
                        {
                            fileInfo = platformProvider.CreateFileInfo(fileName);
                        }
                    }
                }
            }
            return fileInfo;
        }
        /// <summary>
        /// Same chain as GetFileInfo but for the root folder path; with the base
        /// GetRootFolderFullName this is the parent directory itself.
        /// </summary>
        public virtual ICafeDirectoryInfo GetRootFolderInfo(IModelPropertyInternal parentProperty)
        {
            ICafeDirectoryInfo directoryInfo = null;
            if (base.Enabled)
            {
                ICafeDirectoryInfo parentDirectoryInfo = GetParentPersistenceObject(parentProperty) as ICafeDirectoryInfo;
                if (parentDirectoryInfo != null)
                {
                    string folderName = GetRootFolderFullName(parentProperty, parentDirectoryInfo, false);
                    if (folderName != null)
                    {
                        IModelPropertyTypeInternal propertyType = parentProperty.PropertyType as IModelPropertyTypeInternal;
                        IModelInternal model = (propertyType.Model as IModelInternal);
                        IPlatformProvider platformProvider = model.PlatformProvider;
                        if (platformProvider != null)
                        {
                            directoryInfo = platformProvider.CreateDirectoryInfo(folderName);
                        }
                    }
                }
            }
            return directoryInfo;
        }
        /// <summary>
        /// An item that already holds a LockObject is left untouched, so a second call does
        /// nothing. With no file info there is neither a lock nor an error.
        /// </summary>
        public void LockItem(IModelItem item)
        {
            IModelItemInternal itemInternal = item as IModelItemInternal;
            IModelPropertyInternal parentProperty = itemInternal.ParentObject as IModelPropertyInternal;
            ICafeFileInfo fileInfo = GetFileInfo(parentProperty);
            if (fileInfo != null)
            {
                IModelItemTypeInternal itemType = item.ItemType as IModelItemTypeInternal;
                IModel model = itemType.Model;
                if (itemInternal.LockObject == null)
                {
                    itemInternal.LockObject = fileInfo.OpenLock();
                    // On success the item moves into LockedItems and out of LockFailedItems. On
                    // failure it is recorded in LockFailedItems and a LockFailed ModelException
                    // carries the item and file.
                    if (itemInternal.LockObject != null)
                    {
                        model.LockedItems.Add(item);
                        model.LockFailedItems.Remove(item);
                    }
                    else
                    {
                        // The Contains check keeps repeated failed attempts from adding the item
                        // more than once.
                        if (!model.LockFailedItems.Contains(item))
                        {
                            model.LockFailedItems.Add(item);
                        }
                        Object[] messageData = { item, fileInfo };
                        throw new ModelException(CafeModelErrorCodes.LockFailed, messageData);
                    }
                }
            }
        }
        /// <summary>
        /// Closes the lock stream through the file object and clears LockObject, so IsLocked then
        /// returns false. The item leaves LockedItems and is not put on any other list.
        /// </summary>
        public void UnlockItem(IModelItem item)
        {
            IModelItemInternal itemInternal = item as IModelItemInternal;
            IModelPropertyInternal parentProperty = itemInternal.ParentObject as IModelPropertyInternal;
            ICafeFileInfo fileInfo = GetFileInfo(parentProperty);
            if (fileInfo != null)
            {
                IModelItemTypeInternal itemType = item.ItemType as IModelItemTypeInternal;
                IModel model = itemType.Model;
                if (itemInternal.LockObject != null)
                {
                    fileInfo.Close(itemInternal.LockObject as FileStream);
                    itemInternal.LockObject = null;
                    model.LockedItems.Remove(item);
                }
            }
        }
        /// <summary>
        /// Depends only on the item's LockObject, not on the file. An item that isn't an
        /// IModelItemInternal counts as unlocked.
        /// </summary>
        public bool IsLocked(IModelItem item)
        {
            Boolean isLocked = false;
            IModelItemInternal itemInternal = item as IModelItemInternal;
            if (itemInternal != null)
            {
                isLocked = (itemInternal.LockObject != null);
            }
            return isLocked;
        }

        /// <summary>
        /// Builds an item from a document already loaded by LoadPersistenceObject. It needs
        /// OuterPersistenceObject, the root element found there, and binds the item to it before
        /// PreloadIdentifier runs. Returns null when disabled or when nothing was loaded.
        /// </summary>
        public override IModelItem Create(IModelPropertyInternal parentProperty, PersistenceObject persistenceObject)
        {
            IModelItemInternal item = null;
            if (Enabled && persistenceObject != null && persistenceObject.OuterPersistenceObject != null)
            {
                ModelItemPropertyType propertyType = parentProperty.PropertyType as ModelItemPropertyType;
                item = (propertyType.ItemType.CreateInstance(parentProperty.NeverCommitted) as IModelItemInternal);
                XmlNode xmlNode = (persistenceObject.OuterPersistenceObject as XmlNode);
                item.PersistenceObject = xmlNode;
                PreloadIdentifier(item, parentProperty, persistenceObject);
            }
            return item;
        }
        public override void CreateOrModify(IModelItemInternal item, IModelPropertyInternal parentProperty) 
        {
            int logId = Log.WriteEnter(System.Reflection.MethodInfo.GetCurrentMethod());
            Log.WriteInput("parentProperty id", parentProperty.Id);
            if (Enabled && item != null)
            {
                IModelPropertyTypeInternal propertyType = parentProperty.PropertyType as IModelPropertyTypeInternal;
                IModelPropertySerializer propertySerializer = propertyType.PropertySerializer;
                IModelObjectInternal parentObject = parentProperty.ParentObject;
                ICafeFileInfo fileInfo = GetFileInfo(parentProperty);
                if (fileInfo != null)
                {
                    // Runs before base.CreateOrModify so the item is already bound to the file's
                    // root node, from an existing file or a new document. The node is kept so its
                    // OwnerDocument can be saved afterwards.
                    XmlNode node = (GetCreatePersistenceObject(item, true) as XmlNode);

                    base.CreateOrModify(item, parentProperty);
                    // The target file's folder is created when missing. A failure is logged and
                    // rethrown as CreateDirectoryFailed with the folder name.
                    string folderName = Path.GetDirectoryName(fileInfo.FullName);
                    IModelPropertyTypeInternal parentPropertyType = parentProperty.PropertyType as IModelPropertyTypeInternal;
                    IModelInternal model = (parentPropertyType.Model as IModelInternal);
                    IPlatformProvider platformProvider = model.PlatformProvider;
                    if (platformProvider != null)
                    {
                        ICafeDirectoryInfo dir = platformProvider.CreateDirectoryInfo(folderName);
                        if (!dir.Exists)
                        {
                            try
                            {
                                dir.Create();
                            }
                            catch (Exception ex)
                            {
                                Log.Write(ex, logId);
                                Object[] messageData = { folderName };
                                throw new ModelException(CafeModelErrorCodes.CreateDirectoryFailed, ex, messageData);
                            }
                        }
                        FileStream lockStream = null;
                        if (item.IsLockable)
                        {
                            lockStream = item.LockObject as FileStream;
                        }
                        // A lockable item that holds a lock stream is written through it.
                        // SetLength(0) truncates first: if the old file has 500 bytes and the new
                        // document 300, without truncation bytes 300 to 499 of the old content
                        // would remain.
                        if (lockStream != null)
                        {
                            lockStream.SetLength(0);
                            node.OwnerDocument.Save(lockStream);
                        }
                        else
                        {
                            // Without a lock stream the document is written by path, replacing the
                            // file's contents.
                            node.OwnerDocument.Save(fileInfo.FullName);
                        }
                    }
                }
            }
            Log.WriteLeave(System.Reflection.MethodInfo.GetCurrentMethod(), logId);
        }
        /// <summary>
        /// Returns null when disabled or when the file is absent. Otherwise the result bundles the
        /// file object as root, the whole document as inner, the root element as outer, and the
        /// lock stream.
        /// </summary>
        public override PersistenceObject LoadPersistenceObject(IModelPropertyInternal parentProperty)
        {
            int logId = Log.WriteEnter(System.Reflection.MethodInfo.GetCurrentMethod());

            PersistenceObject persistenceObject = null;
            if (Enabled)
            {
                ICafeFileInfo fileInfo = GetFileInfo(parentProperty);
                if (fileInfo != null && fileInfo.Exists)
                {
                    Log.Write(LogImportance.Info, "Loading file: '" + (fileInfo != null ? fileInfo.FullName : "") + "'.");
                    ModelItemPropertyType propertyType = parentProperty.PropertyType as ModelItemPropertyType;
                    IModel model = propertyType.Model;
                    // With AutoLockItems the lock stream stays open after loading so it can become
                    // the item's lock. If OpenLock gives null, the file is read through a
                    // temporary read stream that is closed at once, and LockObject ends up null.
                    var lockStream = (model.AutoLockItems ? fileInfo.OpenLock() : null);
                    XmlDocument doc = new XmlDocument();

                    try
                    {
                        if (lockStream != null)
                        {
                            doc.Load(lockStream);
                        }
                        else
                        {
                            lockStream = fileInfo.OpenRead();
                            doc.Load(lockStream);
                            fileInfo.Close(lockStream);
                            lockStream = null;

                        }
                    }
                    catch (XmlException ex)
                    {
                        // The lock or read stream is closed, so the file is not left locked.
                        fileInfo.Close(lockStream);
                        Log.Write(ex, logId);
                        Object[] messageData = { parentProperty, fileInfo };
                        throw new ModelException(CafeModelErrorCodes.LoadItemFromFileFailed, ex, messageData);
                    }
                    persistenceObject = new PersistenceObject();
                    persistenceObject.RootPersistenceObject = fileInfo;
                    persistenceObject.InnerPersistenceObject = doc;
                    // The bare name matches only a document element of that name; a root with
                    // another name leaves this null.
                    persistenceObject.OuterPersistenceObject = doc.SelectSingleNode(GetXmlRootNodeName());
                    persistenceObject.LockObject = lockStream;
                }
                else
                {
                    Log.Write(LogImportance.Info, "File not found: '" + (fileInfo != null ? fileInfo.FullName : "") + "'.");
                }
            }
            Log.WriteLeave(System.Reflection.MethodInfo.GetCurrentMethod(), logId);
            return persistenceObject;
        }

        public override void Delete(IModelItemInternal item, IModelPropertyInternal parentProperty)
        {
            base.Delete(item, parentProperty);
            // The base deletion runs first. The file itself is removed only when the item is not
            // part of a mass delete.
            if (Enabled && item.MarkedForMassDelete == false)
            {
                IModelObjectInternal parentObject = parentProperty.ParentObject;
                ICafeFileInfo fileInfo = GetFileInfo(parentProperty);
                if (fileInfo != null)
                {
                    if (fileInfo.Exists)
                    {
                        if (fileInfo.Exists)
                        {
                            // The item's lock is cleared before the file is deleted.
                            if (item.IsLockable && item.Locked)
                            {
                                item.Locked = false;
                            }
                            fileInfo.Delete();
                        }
                    }
                }
            }
        }
        protected abstract string GetXmlRootNodeName();
        /// <summary>
        /// Unlike the base version, createIfNull is not consulted. An item with no node loads its
        /// file or starts a new document, and is then bound to the root element.
        /// </summary>
        public override Object GetCreatePersistenceObject(IModelItemInternal item, Boolean createIfNull)
        {
            XmlNode persistenceObject = null;
            if (base.Enabled && item != null)
            {
                persistenceObject = item.PersistenceObject as XmlNode;
                if (persistenceObject == null)
                {
                    IModelPropertyInternal parentProperty = item.ParentObject as IModelPropertyInternal;
                    PersistenceObject parentPersistenceObject = LoadPersistenceObject(parentProperty);
                    XmlDocument xmlDoc = null;
                    if (parentPersistenceObject != null)
                    {
                        xmlDoc = parentPersistenceObject.InnerPersistenceObject as XmlDocument;
                        persistenceObject = parentPersistenceObject.OuterPersistenceObject as XmlNode;
                        IModelPropertyTypeInternal propertyType = parentProperty.PropertyType as IModelPropertyTypeInternal;
                        IModel model = propertyType.Model;
                        // With auto-locking, the lock stream opened while loading passes to the
                        // item, which is listed in LockedItems. If none was opened, the item is
                        // recorded once in LockFailedItems and, unlike LockItem, nothing is
                        // thrown.
                        if (model.AutoLockItems && item.IsLockable)
                        {
                            if (parentPersistenceObject.LockObject != null)
                            {
                                IModelPropertyType property = parentProperty.PropertyType;
                                item.LockObject = parentPersistenceObject.LockObject;
                                model.LockedItems.Add(item);
                                model.LockFailedItems.Remove(item);
                            }
                            else
                            {
                                if (!model.LockFailedItems.Contains(item))
                                {
                                    model.LockFailedItems.Add(item);
                                }
                            }
                        }
                    }
                    else
                    {
                        // No file yet: the new document gets an XML 1.0 UTF-8 declaration.
                        // SelectSingleNode finds no root here, so the block below adds one.
                        xmlDoc = new XmlDocument();
                        XmlDeclaration xmldecl = xmlDoc.CreateXmlDeclaration("1.0", "UTF-8", null);
                        xmlDoc.AppendChild(xmldecl);
                        persistenceObject = xmlDoc.SelectSingleNode(GetXmlRootNodeName());
                    }
                    // Also reached when a loaded file has a differently named root. In that case the
                    // new root replaces it, since a document takes only one root.
                    if (persistenceObject == null)
                    {
                        if (xmlDoc.DocumentElement != null)
                        {
                            xmlDoc.RemoveChild(xmlDoc.DocumentElement);
                        }
                        XmlElement node = xmlDoc.CreateElement(GetXmlRootNodeName());
                        // Declares the dt namespace prefix on the root element.
                        node.SetAttribute("xmlns:dt", "urn:schemas-microsoft-com:datatypes");
                        xmlDoc.AppendChild(node);
                        persistenceObject = node;
                    }
                    item.PersistenceObject = persistenceObject;
                }
            }
            return persistenceObject;
        }
        /// <summary>
        /// Walks up from parent property serializer to owning item serializer and returns the
        /// nearest folder serializer, or null when the chain ends first. For example, this, then a
        /// property serializer, then item serializer A (not a folder), then a property serializer,
        /// then folder serializer F returns F. The walk does not test this serializer itself.
        /// </summary>
        protected IFolderModelItemSerializerInternal GetParentFolderModelItemSerializerInternal()
        {
            IFolderModelItemSerializerInternal folderSerializer = null;
            IModelItemSerializer parentItemSerializer = this;
            while (folderSerializer == null && parentItemSerializer != null)
            {
                if (parentItemSerializer.ParentPropertySerializer != null)
                {
                    parentItemSerializer = parentItemSerializer.ParentPropertySerializer.ParentItemSerializer;
                    folderSerializer = parentItemSerializer as IFolderModelItemSerializerInternal;
                }
                else
                {
                    parentItemSerializer = null;
                }
            }
            return folderSerializer;
        }
        #endregion
    }
}
