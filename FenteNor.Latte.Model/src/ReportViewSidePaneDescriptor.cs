using System;
using FenteNor.Cafe.DataTypes;
using FenteNor.Cafe.Model;
using FenteNor.Cafe.Platform;

namespace FenteNor.Latte.Model
{
    /// <summary>
    /// Side pane descriptor: holds the list of tab descriptors and, on commit, stamps the program's
    /// file version and product code unless they were changed explicitly.
    /// </summary>
    public class ReportViewSidePaneDescriptor : ModelItem, IReportViewSidePaneDescriptor
    {
        public ReportViewSidePaneDescriptor(IModelProperty parentProperty, IModelItemType itemType)
            : base(parentProperty, itemType)
        {
        }

        /// <summary>
        /// Backed by a list-map property; the cast yields null if the stored value is not of this
        /// list type.
        /// </summary>
        public IListMapModelItem<IReportViewSidePaneTabDescriptor> SidePaneTabDescriptors
        {
            get
            {
                return GetPropertyValue("0255E8B0-FC27-445B-96F6-7C31247F5947")
                        as IListMapModelItem<IReportViewSidePaneTabDescriptor>;
            }
        }

        /// <summary>
        /// Creates a tab item of the list's item type but does not add it; the caller must add it
        /// to SidePaneTabDescriptors.
        /// </summary>
        public IReportViewSidePaneTabDescriptor CreateSidePaneTabDescriptor()
        {
            return CreateItem("0255E8B0-FC27-445B-96F6-7C31247F5947")
                        as IReportViewSidePaneTabDescriptor;
        }

        public IModelVersionNumber VersionNumber
        {
            get
            {
                return GetPropertyValue("0E270EF9-B0E7-455B-B52B-829D1FAE7F45")
                        as IModelVersionNumber;
            }
            set
            {
                SetPropertyValue("0E270EF9-B0E7-455B-B52B-829D1FAE7F45", value, false);
            }
        }

        public int ProductCodeNumber
        {
            get
            {
                // Unboxing cast: throws if the stored value is null or not a boxed int.
                return (int)GetPropertyValue("6F9A27E9-101C-431C-A051-042EAC7AB29A");
            }
            set
            {
                SetPropertyValue("6F9A27E9-101C-431C-A051-042EAC7AB29A", value, false);
            }
        }

        public TipProductCode ProductCode
        {
            get
            {
                return (TipProductCode)GetPropertyValue("1E3E5F3D-877F-48D1-886F-1B52268F5EAC");
            }
            set
            {
                SetPropertyValue("1E3E5F3D-877F-48D1-886F-1B52268F5EAC", value, false);
            }
        }

        public virtual DateTime ModificationDateUtc
        {
            get
            {
                return (DateTime)GetPropertyValue("20C695C5-0AC2-4E40-AF63-7D6F32409AB4");
            }
        }

        /// <summary>
        /// ProductCode has no stored value of its own; it is read as the enum form of
        /// ProductCodeNumber, and every other derived property yields null.
        /// </summary>
        public override object GetDerivedPropertyValue(IModelProperty property)
        {
            object result = null;

            if (property.Id == "1E3E5F3D-877F-48D1-886F-1B52268F5EAC")
            {
                // Enum.ToObject accepts numbers with no named member, so an unknown stored code
                // still comes back as a TipProductCode.
                result = Enum.ToObject(typeof(TipProductCode), ProductCodeNumber);
            }

            return result;
        }

        public override void SetDerivedPropertyValue(IModelProperty property, object value)
        {
            if (property.Id == "1E3E5F3D-877F-48D1-886F-1B52268F5EAC")
            {
                // Writes go through to the stored number, so ProductCode and ProductCodeNumber
                // always agree.
                ProductCodeNumber = Convert.ToInt32(value);
            }
        }

        public override void PreprocessCommit()
        {
            // Base preprocessing runs first so MarkedForCommit reflects the base class's decision
            // before it is read here.
            base.PreprocessCommit();

            if (MarkedForCommit)
            {
                // Version
                IModelPropertyInternal propertyVersionNumber =
                        GetProperty("0E270EF9-B0E7-455B-B52B-829D1FAE7F45", null, true)
                            as IModelPropertyInternal;

                // A version set explicitly since the last commit is kept; only an untouched
                // version is overwritten with the running assembly's file version.
                if (!propertyVersionNumber.ModifiedRecursive)
                {

                    IModelInternal model =
                            (ItemType as IModelItemTypeInternal).Model
                                as IModelInternal;

                    IPlatformProvider platformProvider = model.PlatformProvider;
                    // Without a platform provider the version is left as it is and not marked for
                    // commit.
                    if (platformProvider != null)
                    {
                        IModelVersionNumber versionNumber = 
                                propertyVersionNumber.Value as IModelVersionNumber;

                        // Fills the existing version number object in place rather than replacing
                        // the property value.
                        platformProvider.ReadVersionNumberFromExecutingAssembly(
                            AssemblyVersionKind.FileVersion,
                            versionNumber);

                        // Marking the property ensures the new version is written even though its
                        // own Modified state was not set by a setter.
                        propertyVersionNumber.MarkedForCommit = true;
                    }
                }

                // Product Code
                IModelPropertyInternal propertyProductCodeNumber =
                        GetProperty("6F9A27E9-101C-431C-A051-042EAC7AB29A", null, true)
                            as IModelPropertyInternal;

                // Same rule as the version: an explicitly changed product code survives, otherwise
                // the model's current code is stamped.
                if (!propertyProductCodeNumber.ModifiedRecursive)
                {
                    ILatteModel model =
                            (ItemType as IModelItemTypeInternal).Model
                                as ILatteModel;

                    // Stored as int so the persisted value is the enum's number, not its name.
                    propertyProductCodeNumber.Value = Convert.ToInt32(model.ProductCode);
                    propertyProductCodeNumber.MarkedForCommit = true;
                }                
            }
        }

        /// <summary>
        /// Seeds the pane with one default tab, with a localized title and no flag bits set.
        /// </summary>
        public void Initialize()
        {
            IModelItemTypeInternal itemType = ItemType as IModelItemTypeInternal;
            ILatteModel model = itemType.Model as ILatteModel;
            ILatteLocalizationProvider localizationProvider = model.LocalizationProvider;

            CreateAndAddSidePaneTabDescriptor("{57C9ACE4-7519-4511-848E-647DBA392DC1}",
                    localizationProvider, 0);
        }

        private void CreateAndAddSidePaneTabDescriptor(string id,
                ILatteLocalizationProvider localizationProvider, int flags)
        {
            ReportViewSidePaneTabDescriptor descriptor =
                    CreateSidePaneTabDescriptor() as ReportViewSidePaneTabDescriptor;
            
            descriptor.Id = id;
            // Without a localization provider the title stays null.
            descriptor.Title = (localizationProvider != null)
                    ? localizationProvider.GetSidePaneTabDescriptorTitle(id) : null;
            // Flags of 0 select no icon mode bit, so IconMode reads back as the enum default.
            descriptor.Flags = flags;

            SidePaneTabDescriptors.Add(descriptor);
        }
    }
}
