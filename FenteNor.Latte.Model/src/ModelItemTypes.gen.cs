namespace FenteNor.Latte.Model
{
  /// <summary>
  /// Schema for a day view side tab's stored settings. Each property is registered under a fixed
  /// GUID key, so changing a GUID detaches the property from values already stored under it.
  /// </summary>
  public class DayViewSidePaneTabDescriptorType : FenteNor.Cafe.Model.ModelItemType
  {
    public DayViewSidePaneTabDescriptorType() : base(typeof(DayViewSidePaneTabDescriptor), typeof(IDayViewSidePaneTabDescriptor))
    {
      base.AddPropertyType("29C992D0-E9E4-4BF3-B3C2-51F222AE4DB6", "Title", FenteNor.Cafe.DataTypes.DataType.String, true, null, null, Cafe.Model.Accessibility.AllowFullAccess, false, true, null);
      base.AddPropertyType("10BD396C-C123-47A4-B3B5-99B4F6BD3BF6", "FileName", FenteNor.Cafe.DataTypes.DataType.String, true, null, null, Cafe.Model.Accessibility.AllowFullAccess, false, true, null);
      base.AddModelItemPropertyType("41A9C376-FC55-47F3-94E4-A0AB2099FAC4", "FavoriteActivityList", new FenteNor.Latte.Model.FavoriteActivityListType(), true, true);
      base.AddPropertyType("25C9A5EA-839B-468F-8CF4-DF197E293A6C", "Visible", FenteNor.Cafe.DataTypes.DataType.Boolean, true, null, true, Cafe.Model.Accessibility.AllowFullAccess, false, true, null);
      base.AddPropertyType("EFB975A8-0941-455F-835A-7300168B25FF", "IsExpanded", FenteNor.Cafe.DataTypes.DataType.Boolean, true, null, true, Cafe.Model.Accessibility.AllowFullAccess, false, true, null);
      // Stored flags default to 52 and tab entries are capped at 5 unless the stored value says
      // otherwise.
      base.AddPropertyType("E39D94F7-5256-4F1F-B7D5-0D385EFCFF45", "Flags", FenteNor.Cafe.DataTypes.DataType.Integer, true, null, 52, Cafe.Model.Accessibility.AllowFullAccess, false, true, null);
      base.AddPropertyType("0E83C2EA-55C8-4BB1-AEB0-285E07C730F0", "MaxCount", FenteNor.Cafe.DataTypes.DataType.Integer, true, null, 5, Cafe.Model.Accessibility.AllowFullAccess, false, true, null);
      // The current project is kept as an id and checked by a validator bound to the ProjectView
      // item kind.
      base.AddIdPropertyType("EDD5CF2C-DE1E-461E-A106-8304736089A7", "CurrentProjectId", true, true, Cafe.Model.Accessibility.AllowFullAccess, typeof(ProjectIdValueProperty), new FenteNor.Latte.Model.Validation.ItemCategoryIdValidator(FenteNor.Latte.Model.LatteItemKind.Project, true));
      // The properties below carry no stored default. Their values are computed from other
      // properties rather than kept as their own settings.
      base.AddDerivedValuePropertyType("A2E47F3C-A017-41EC-B0A6-BDF2800AD0CF", "EnableCurrentProject", FenteNor.Cafe.DataTypes.DataType.Boolean, null);
      base.AddDerivedValuePropertyType("00961614-35A0-443B-A91B-281FE2C8253D", "AddCurrentProjectToTitle", FenteNor.Cafe.DataTypes.DataType.Boolean, null);
      base.AddDerivedValuePropertyType("7271C798-2B15-4150-A407-3812D4AD8913", "IconMode", FenteNor.Cafe.DataTypes.DataType.Enum, null);
      base.AddDerivedValuePropertyType("833B2DD6-8392-4287-9A2F-DE059672130A", "ShowInTrayMenu", FenteNor.Cafe.DataTypes.DataType.Boolean, null);
      base.AddDerivedValuePropertyType("EE117015-4C9D-4117-85BB-68846FF5CA88", "ShowAsTraySubMenu", FenteNor.Cafe.DataTypes.DataType.Boolean, null);
      base.AddDerivedValuePropertyType("7BDB1806-8174-4881-9409-4760BF851E05", "CurrentProject", FenteNor.Cafe.DataTypes.DataType.ModelItem, null);
      base.AddDerivedValuePropertyType("B6D7D9D8-93A9-462F-BC2B-7A5E250AD3CA", "CurrentProjectDisplayText", FenteNor.Cafe.DataTypes.DataType.String, null);
    }
    /// <summary>
    /// Only items never committed before get a fresh id. Items loaded from storage keep the id they
    /// were saved with.
    /// </summary>
    public override FenteNor.Cafe.Model.IModelItem CreateInstance(bool neverCommitted)
    {
      var item = base.CreateInstance(neverCommitted) as IDayViewSidePaneTabDescriptor;
      if (neverCommitted)
      {
        // The id property is fetched through the internal interface so its value can be set and
        // the change flag cleared directly.
        var idProperty = item.GetProperty("C9E7033A-C611-4213-B6E0-3E1B7329C92B", null, true) as FenteNor.Cafe.Model.IModelPropertyInternal;
        idProperty.Value = CreateGuid();
        // Clearing Modified keeps the generated id from counting as a user edit, so a new item
        // with nothing else changed does not look dirty.
        idProperty.Modified = false;
      }
      return item;
    }
  }
}
