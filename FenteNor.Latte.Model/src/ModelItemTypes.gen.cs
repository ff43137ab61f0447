/*
 * Defines the schema of a day-view side pane tab descriptor. The constructor registers each
 * stored, nested, id and derived property with the base ModelItemType. CreateInstance then builds
 * items from that schema and gives never-committed ones a fresh id. Registration happens in the
 * constructor, so it is in place before CreateInstance can be called on the type object.
 */
using FenteNor.Cafe.Model.Constants;
using FenteNor.Latte.Model.Constants;

namespace FenteNor.Latte.Model
{
  public class DayViewSidePaneTabDescriptorType : FenteNor.Cafe.Model.ModelItemType
  {
    /// <summary>
    /// The base receives both the concrete class and its interface. CreateInstance below casts the
    /// created item to that interface.
    /// </summary>
    public DayViewSidePaneTabDescriptorType() : base(typeof(DayViewSidePaneTabDescriptor), typeof(IDayViewSidePaneTabDescriptor))
    {
      base.AddPropertyType(DayViewSidePaneTabDescriptorConstants.IdTitle, "Title", FenteNor.Cafe.DataTypes.DataType.String, true, null, null, Cafe.Model.Accessibility.AllowFullAccess, false, true, null);
      base.AddPropertyType(DayViewSidePaneTabDescriptorConstants.IdFileName, "FileName", FenteNor.Cafe.DataTypes.DataType.String, true, null, null, Cafe.Model.Accessibility.AllowFullAccess, false, true, null);
      // FavoriteActivityList is a nested model item described by its own FavoriteActivityListType,
      // with a new type object created for this registration.
      base.AddModelItemPropertyType(DayViewSidePaneTabDescriptorConstants.IdFavoriteActivityList, "FavoriteActivityList", new FenteNor.Latte.Model.FavoriteActivityListType(), true, true);
      // Visible is keyed by a literal id string instead of a DayViewSidePaneTabDescriptorConstants
      // member, so its id can only be changed here.
      base.AddPropertyType("25C9A5EA-839B-468F-8CF4-DF197E293A6C", "Visible", FenteNor.Cafe.DataTypes.DataType.Boolean, true, null, true, Cafe.Model.Accessibility.AllowFullAccess, false, true, null);
      base.AddPropertyType(DayViewSidePaneTabDescriptorConstants.IdIsExpanded, "IsExpanded", FenteNor.Cafe.DataTypes.DataType.Boolean, true, null, true, Cafe.Model.Accessibility.AllowFullAccess, false, true, null);
      base.AddPropertyType(DayViewSidePaneTabDescriptorConstants.IdFlags, "Flags", FenteNor.Cafe.DataTypes.DataType.Integer, true, null, 52, Cafe.Model.Accessibility.AllowFullAccess, false, true, null);
      base.AddPropertyType(DayViewSidePaneTabDescriptorConstants.IdMaxCount, "MaxCount", FenteNor.Cafe.DataTypes.DataType.Integer, true, null, 5, Cafe.Model.Accessibility.AllowFullAccess, false, true, null);
      // CurrentProjectId is an id property whose value is held in a ProjectIdValueProperty and
      // checked by an ItemCategoryIdValidator set up for the Project item kind.
      base.AddIdPropertyType(DayViewSidePaneTabDescriptorConstants.IdCurrentProjectId, "CurrentProjectId", true, true, Cafe.Model.Accessibility.AllowFullAccess, typeof(ProjectIdValueProperty), new FenteNor.Latte.Model.Validation.ItemCategoryIdValidator(FenteNor.Latte.Model.LatteItemKind.Project, true));
      // The derived properties are registered with only an id, a name, a data type and null,
      // without the access and flag arguments that the stored properties take.
      base.AddDerivedValuePropertyType(DayViewSidePaneTabDescriptorConstants.IdEnableCurrentProject, "EnableCurrentProject", FenteNor.Cafe.DataTypes.DataType.Boolean, null);
      base.AddDerivedValuePropertyType(DayViewSidePaneTabDescriptorConstants.IdAddCurrentProjectToTitle, "AddCurrentProjectToTitle", FenteNor.Cafe.DataTypes.DataType.Boolean, null);
      base.AddDerivedValuePropertyType(DayViewSidePaneTabDescriptorConstants.IdIconMode, "IconMode", FenteNor.Cafe.DataTypes.DataType.Enum, null);
      base.AddDerivedValuePropertyType(DayViewSidePaneTabDescriptorConstants.IdShowInTrayMenu, "ShowInTrayMenu", FenteNor.Cafe.DataTypes.DataType.Boolean, null);
      base.AddDerivedValuePropertyType(DayViewSidePaneTabDescriptorConstants.IdShowAsTraySubMenu, "ShowAsTraySubMenu", FenteNor.Cafe.DataTypes.DataType.Boolean, null);
      base.AddDerivedValuePropertyType(DayViewSidePaneTabDescriptorConstants.IdCurrentProject, "CurrentProject", FenteNor.Cafe.DataTypes.DataType.ModelItem, null);
      base.AddDerivedValuePropertyType(DayViewSidePaneTabDescriptorConstants.IdCurrentProjectDisplayText, "CurrentProjectDisplayText", FenteNor.Cafe.DataTypes.DataType.String, null);
    }
    public override FenteNor.Cafe.Model.IModelItem CreateInstance(bool neverCommitted)
    {
      // The as cast expects the base to return an IDayViewSidePaneTabDescriptor. Any other result
      // becomes null, and the GetProperty call below would then throw.
      var item = base.CreateInstance(neverCommitted) as IDayViewSidePaneTabDescriptor;
      // Only never-committed items get a generated id here. Other items keep whatever id the base
      // created them with.
      if (neverCommitted)
      {
        var idProperty = item.GetProperty(CafeModelConstants.IdId, null, true) as FenteNor.Cafe.Model.IModelPropertyInternal;
        idProperty.Value = CreateGuid();
        // Clearing Modified keeps the generated id from counting as a change, so a freshly created
        // item starts out unmodified.
        idProperty.Modified = false;
      }
      return item;
    }
  }
}
