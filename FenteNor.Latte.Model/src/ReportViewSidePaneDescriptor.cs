/*
 * Wraps a report view side pane as a model item whose values all live in the base class property
 * store, read and written by ids from ReportViewSidePaneDescriptorConstants and declared by
 * ReportViewSidePaneDescriptorType. The product code is stored as the integer ProductCodeNumber
 * and exposed as the TipProductCode enum through the derived-value overrides. PreprocessCommit
 * stamps the version number from the executing assembly and the product code from the owning
 * model, but only for whichever of the two was not changed on the item. Initialize seeds the tab
 * list with one default tab through CreateAndAddSidePaneTabDescriptor, which creates, fills and
 * appends it.
 */
using System;
using FenteNor.Cafe.DataTypes;
using FenteNor.Cafe.Model;
using FenteNor.Cafe.Platform;
using FenteNor.Latte.Model.Constants;

namespace FenteNor.Latte.Model
{
    public class ReportViewSidePaneDescriptor : ModelItem, IReportViewSidePaneDescriptor
    {
        public ReportViewSidePaneDescriptor(IModelProperty parentProperty, IModelItemType itemType)
            : base(parentProperty, itemType)
        {
        }

        /// <summary>
        /// Uses an `as` cast, so the result is null rather than an exception when the stored value
        /// is not a list of tab descriptors.
        /// </summary>
        public IListMapModelItem<IReportViewSidePaneTabDescriptor> SidePaneTabDescriptors
        {
            get
            {
                return GetPropertyValue(ReportViewSidePaneDescriptorConstants.IdSidePaneTabDescriptors)
                        as IListMapModelItem<IReportViewSidePaneTabDescriptor>;
            }
        }

        /// <summary>
        /// Only creates the tab item; CreateAndAddSidePaneTabDescriptor follows this call with its
        /// own Add to SidePaneTabDescriptors.
        /// </summary>
        public IReportViewSidePaneTabDescriptor CreateSidePaneTabDescriptor()
        {
            return CreateItem(ReportViewSidePaneDescriptorConstants.IdSidePaneTabDescriptors)
                        as IReportViewSidePaneTabDescriptor;
        }

        public IModelVersionNumber VersionNumber
        {
            get
            {
                return GetPropertyValue(ReportViewSidePaneDescriptorConstants.IdVersionNumber)
                        as IModelVersionNumber;
            }
            set
            {
                SetPropertyValue(ReportViewSidePaneDescriptorConstants.IdVersionNumber, value, false);
            }
        }

        public int ProductCodeNumber
        {
            get
            {
                // Unboxes directly, so a stored null or a value that is not a boxed int throws
                // instead of returning 0.
                return (int)GetPropertyValue(ReportViewSidePaneDescriptorConstants.IdProductCodeNumber);
            }
            set
            {
                SetPropertyValue(ReportViewSidePaneDescriptorConstants.IdProductCodeNumber, value, false);
            }
        }

        public TipProductCode ProductCode
        {
            get
            {
                // IdProductCode is registered as a derived property, and GetDerivedPropertyValue
                // below computes it from ProductCodeNumber.
                return (TipProductCode)GetPropertyValue(ReportViewSidePaneDescriptorConstants.IdProductCode);
            }
            set
            {
                SetPropertyValue(ReportViewSidePaneDescriptorConstants.IdProductCode, value, false);
            }
        }

        public virtual DateTime ModificationDateUtc
        {
            get
            {
                return (DateTime)GetPropertyValue(ReportViewSidePaneDescriptorConstants.IdModificationDateUtc);
            }
        }

        public override object GetDerivedPropertyValue(IModelProperty property)
        {
            object result = null;

            if (property.Id == ReportViewSidePaneDescriptorConstants.IdProductCode)
            {
                // Enum.ToObject accepts any int, so a stored number with no named member, say 7,
                // comes back as (TipProductCode)7 rather than failing; any other property id
                // yields null.
                result = Enum.ToObject(typeof(TipProductCode), ProductCodeNumber);
            }

            return result;
        }

        public override void SetDerivedPropertyValue(IModelProperty property, object value)
        {
            if (property.Id == ReportViewSidePaneDescriptorConstants.IdProductCode)
            {
                // Convert.ToInt32 accepts the boxed enum, so setting ProductCode only rewrites
                // ProductCodeNumber, and the next read converts that number back.
                ProductCodeNumber = Convert.ToInt32(value);
            }
        }

        public override void PreprocessCommit()
        {
            base.PreprocessCommit();

            if (MarkedForCommit)
            {
                // Version
                IModelPropertyInternal propertyVersionNumber =
                        GetProperty(ReportViewSidePaneDescriptorConstants.IdVersionNumber, null, true)
                            as IModelPropertyInternal;

                // ModifiedRecursive is checked, so a version number that was changed on the item
                // is kept; only an unchanged one is replaced with the executing assembly's file
                // version.
                if (!propertyVersionNumber.ModifiedRecursive)
                {

                    IModelInternal model =
                            (ItemType as IModelItemTypeInternal).Model
                                as IModelInternal;

                    IPlatformProvider platformProvider = model.PlatformProvider;
                    // Without a platform provider the version stays as it is and the property is
                    // not marked for commit.
                    if (platformProvider != null)
                    {
                        IModelVersionNumber versionNumber = 
                                propertyVersionNumber.Value as IModelVersionNumber;

                        // The existing version object is passed in rather than replaced, so this
                        // call must fill it in place.
                        platformProvider.ReadVersionNumberFromExecutingAssembly(
                            AssemblyVersionKind.FileVersion,
                            versionNumber);

                        // Marks the stamped value for commit even though the property itself was
                        // not modified.
                        propertyVersionNumber.MarkedForCommit = true;
                    }
                }

                // Product Code
                IModelPropertyInternal propertyProductCodeNumber =
                        GetProperty(ReportViewSidePaneDescriptorConstants.IdProductCodeNumber, null, true)
                            as IModelPropertyInternal;

                if (!propertyProductCodeNumber.ModifiedRecursive)
                {
                    ILatteModel model =
                            (ItemType as IModelItemTypeInternal).Model
                                as ILatteModel;

                    // Copies the owning model's product code as an int; unlike the version step
                    // this needs no platform provider.
                    propertyProductCodeNumber.Value = Convert.ToInt32(model.ProductCode);
                    propertyProductCodeNumber.MarkedForCommit = true;
                }                
            }
        }

        public void Initialize()
        {
            IModelItemTypeInternal itemType = ItemType as IModelItemTypeInternal;
            ILatteModel model = itemType.Model as ILatteModel;
            ILatteLocalizationProvider localizationProvider = model.LocalizationProvider;

            // Flags 0 leaves all icon bits clear, so this tab's IconMode reads as the enum default
            // rather than the SmallIcons that the type's default Flags value 4 would give. Each
            // call appends another tab with the same id.
            CreateAndAddSidePaneTabDescriptor(WellKnownSidePaneTabDescriptorIds.DefaultReportDescriptors,
                    localizationProvider, 0);
        }

        private void CreateAndAddSidePaneTabDescriptor(string id,
                ILatteLocalizationProvider localizationProvider, int flags)
        {
            ReportViewSidePaneTabDescriptor descriptor =
                    CreateSidePaneTabDescriptor() as ReportViewSidePaneTabDescriptor;
            
            descriptor.Id = id;
            // With no localization provider the title stays null.
            descriptor.Title = (localizationProvider != null)
                    ? localizationProvider.GetSidePaneTabDescriptorTitle(id) : null;
            descriptor.Flags = flags;

            SidePaneTabDescriptors.Add(descriptor);
        }
    }
}
