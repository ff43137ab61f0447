/*
 * Holds a collection of report descriptors together with metadata about the build that saved it: a
 * version number, a product code, a minimum compatible version and a modification date. Each of
 * these is a model property keyed by an id from ReportDescriptorListConstants. ProductCode is
 * registered as a derived value and is backed by the stored integer ProductCodeNumber;
 * GetDerivedPropertyValue and SetDerivedPropertyValue convert between the enum and the integer.
 * When the list is marked for commit, PreprocessCommit fills in the version number, product code
 * number and minimum compatible version unless a caller has already changed them.
 */
using System;
using FenteNor.Cafe.DataTypes;
using FenteNor.Cafe.Model;
using FenteNor.Cafe.Platform;
using FenteNor.Latte.Model.Constants;

namespace FenteNor.Latte.Model {
  public class ReportDescriptorList : ModelItem, IReportDescriptorList {
    public ReportDescriptorList(IModelProperty parentProperty, IModelItemType itemType)
      : base(parentProperty, itemType) {
    }

    #region Model Properties

    public IListMapModelItem<IReportDescriptor> ReportDescriptors {
      get { return GetPropertyValue(ReportDescriptorListConstants.IdReportDescriptors) as IListMapModelItem<IReportDescriptor>; }
    }

    public IReportDescriptor CreateReportDescriptor() {
      return (CreateItem(ReportDescriptorListConstants.IdReportDescriptors)) as IReportDescriptor;
    }

    /// <summary>
    /// A separator comes from the same factory call as CreateReportDescriptor, and only its Title
    /// marks it, so readers of the list must check Title to tell a separator from a descriptor.
    /// </summary>
    public IReportDescriptor CreateSeparator() {
        IReportDescriptor separator = (CreateItem(ReportDescriptorListConstants.IdReportDescriptors)) as IReportDescriptor;
        separator.Title = WellKnownReportDescriptorTitles.Separator; //Value of ReportElement.Type for separator.

        return separator;
    }

    public IModelVersionNumber VersionNumber {
      get { return GetPropertyValue(ReportDescriptorListConstants.IdVersionNumber) as IModelVersionNumber; }
      set { SetPropertyValue(ReportDescriptorListConstants.IdVersionNumber, value); }
    }

    public TipProductCode ProductCode {
      // The cast expects a boxed TipProductCode, which GetDerivedPropertyValue builds from
      // ProductCodeNumber.
      get { return (TipProductCode)GetPropertyValue(ReportDescriptorListConstants.IdProductCode); }
      set { SetPropertyValue(ReportDescriptorListConstants.IdProductCode, value); }
    }

    public IModelVersionNumber MinimumCompatibleVersionNumber {
      get { return GetPropertyValue(ReportDescriptorListConstants.IdMinimumCompatibleVersionNumber) as IModelVersionNumber; }
      set { SetPropertyValue(ReportDescriptorListConstants.IdMinimumCompatibleVersionNumber, value); }
    }

    public virtual DateTime ModificationDateUtc {
      get { return (DateTime)GetPropertyValue(ReportDescriptorListConstants.IdModificationDateUtc); }
    }

    #endregion

    #region Derived values implementation

    //=================================================================================
    /// <summary>
    /// Gets the derived value for the specified property type.
    /// </summary>
    public override object GetDerivedPropertyValue(IModelProperty property) {
      object derivedValue = null;
      // Only ProductCode is derived on this item, so any other property id yields null.
      // Enum.ToObject accepts any integer: a stored ProductCodeNumber of 3 becomes a
      // TipProductCode with underlying value 3, even if no named member has that value.
      if (property.Id == ReportDescriptorListConstants.IdProductCode) {
        derivedValue = Enum.ToObject(typeof(TipProductCode), ProductCodeNumber);        
      }

      return derivedValue;
    }

    /// <summary>
    /// Sets the derived value for the specified property type.
    /// </summary>
    public override void SetDerivedPropertyValue(IModelProperty property, object value) {
      if (property.Id == ReportDescriptorListConstants.IdProductCode) {
        // Convert.ToInt32 turns the enum into its underlying integer, so only the integer is
        // stored; a null value converts to 0.
        ProductCodeNumber = Convert.ToInt32(value);
      }
    }

    #endregion

    public override void PreprocessCommit() {
      base.PreprocessCommit();

      if (MarkedForCommit) {
        IModelPropertyInternal versionNumberProperty = GetProperty(ReportDescriptorListConstants.IdVersionNumber, null, true) as IModelPropertyInternal;
        // ModifiedRecursive is true when the version number or any part of it was changed, so an
        // explicitly set version survives the commit.
        if (!versionNumberProperty.ModifiedRecursive) {
          IModelInternal model = (ItemType as IModelItemTypeInternal).Model as IModelInternal;
          // Without a platform provider, the version number is left as it is and is not marked for
          // commit.
          if (model.PlatformProvider != null) {
            IModelVersionNumber version = versionNumberProperty.Value as IModelVersionNumber;
            // The existing version object is passed in to be filled from the executing assembly's
            // file version; no new object is assigned to the property.
            model.PlatformProvider.ReadVersionNumberFromExecutingAssembly(AssemblyVersionKind.FileVersion, version);

            versionNumberProperty.MarkedForCommit = true;
          }
        }

        IModelPropertyInternal productCodeProperty = GetProperty(ReportDescriptorListConstants.IdProductCodeNumber, null, true) as IModelPropertyInternal;
        if (!productCodeProperty.ModifiedRecursive) {
          ILatteModel latteModel = (ItemType as IModelItemTypeInternal).Model as ILatteModel;
          // The value is written to ProductCodeNumber, so ProductCode then reads the model's
          // product code back through the derived getter.
          productCodeProperty.Value = Convert.ToInt32(latteModel.ProductCode);
          productCodeProperty.MarkedForCommit = true;
        }

        IModelPropertyInternal minimumCompatibleVersionNumberProperty = GetProperty(ReportDescriptorListConstants.IdMinimumCompatibleVersionNumber, null, true) as IModelPropertyInternal;
        if (!minimumCompatibleVersionNumberProperty.ModifiedRecursive) {
          IModelVersionNumber version = minimumCompatibleVersionNumberProperty.Value as IModelVersionNumber;
          // Unless a caller has changed it, the minimum compatible version is parsed as 5.0 into
          // the existing version object on each commit.
          version.Parse("5.0");
          minimumCompatibleVersionNumberProperty.MarkedForCommit = true;
        }
      }
    }

    /// <summary>
    /// The body is empty and does not call the base method, so no base sort handling runs for this
    /// item's list-maps.
    /// </summary>
    public override void HandleListMapModelItemSort(IListMapModelItemInternal listMapModelItem) {
    }

    public int ProductCodeNumber {
      get { return (int)GetPropertyValue(ReportDescriptorListConstants.IdProductCodeNumber); }
      set { SetPropertyValue(ReportDescriptorListConstants.IdProductCodeNumber, value); }
    }

    public void Initialize(bool full) {
      IModelItemTypeInternal itemType = ItemType as IModelItemTypeInternal;
      ILatteModel latteModel = itemType.Model as ILatteModel;
      ILocalizationProvider locProvider = latteModel.LocalizationProvider;
    }
  }
}
