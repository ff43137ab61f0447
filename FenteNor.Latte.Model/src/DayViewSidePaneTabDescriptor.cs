using System;

using FenteNor.Cafe.Model;
using FenteNor.Cafe.Model.Exceptions;

namespace FenteNor.Latte.Model
{
    /// <summary>
    /// Settings for one side-pane tab. Most options are views over the packed Flags value, and the
    /// tab's kind is derived from Id.
    /// </summary>
    public class DayViewSidePaneTabDescriptor : ModelItem, IDayViewSidePaneTabDescriptor
    {
        /// <summary>
        /// Covers the three icon bits (2 | 4 | 8 = 14). Exactly one of them is expected to be set.
        /// For example, Flags 18 (16 | 2) &amp; 14 gives 2, which is NoIcons.
        /// </summary>
        private const int FlagsMaskIconMode = 14;

        public const int FlagsEnableCurrentProject = 1;
        public const int FlagsNoIcons = 2;
        public const int FlagsSmallIcons = 4;
        public const int FlagsLargeIcons = 8;
        public const int FlagsShowInTrayMenu = 16;
        public const int FlagsShowAsTraySubMenu = 32;
        public const int FlagsAddCurrentProjectToTitle = 64;

        public DayViewSidePaneTabDescriptor(IModelProperty parentProperty, IModelItemType itemType)
            : base(parentProperty, itemType)
        {
        }

        public string Title
        {
            get { return (System.String)GetPropertyValue("29C992D0-E9E4-4BF3-B3C2-51F222AE4DB6"); }
            set { SetPropertyValue("29C992D0-E9E4-4BF3-B3C2-51F222AE4DB6", value, false); }
        }

        public IFavoriteActivityList FavoriteActivityList
        {
            get { return GetPropertyValue("41A9C376-FC55-47F3-94E4-A0AB2099FAC4") as IFavoriteActivityList; }
            set
            {
                // The calendar tab refuses a favorite activity list. All other kinds accept one.
                if (Kind == DayViewSidePaneTabDescriptorKind.Calendar)
                    throw new ModelException(9, new object[0]);

                SetPropertyValue("41A9C376-FC55-47F3-94E4-A0AB2099FAC4", value, false); 
            }
        }

        public IFavoriteActivityList CreateFavoriteActivityList()
        {
            return CreateItem("41A9C376-FC55-47F3-94E4-A0AB2099FAC4") as IFavoriteActivityList;
        }

        public DayViewSidePaneTabDescriptorKind Kind
        {
            get
            {
                DayViewSidePaneTabDescriptorKind kind = DayViewSidePaneTabDescriptorKind.Unspecified;
                // Kind is never stored. It is read from Id each time. Any Id not listed below,
                // including null, reads as FavoriteActivities, so the getter never returns
                // Unspecified.
                switch (Id)
                {
                    case "{58DC20AB-2E74-4bb8-9653-17F1B610D09C}":
                        kind = DayViewSidePaneTabDescriptorKind.Calendar;
                        break;
                    case "{98AFD8D3-53E0-4572-A222-C42C4FD0B563}":
                        kind = DayViewSidePaneTabDescriptorKind.DefaultFavoriteActivities;
                        break;
                    case "{835C5C0A-0265-47a8-8648-D4308DFF7944}":
                        kind = DayViewSidePaneTabDescriptorKind.RecentlyUsedActivities;
                        break;
                    default:
                        kind = DayViewSidePaneTabDescriptorKind.FavoriteActivities;
                        break;
                }

                return kind;
            }
            set
            {
                // Setting a built-in kind overwrites Id. FavoriteActivities leaves Id untouched, so a tab that
                // still has a built-in Id keeps reading as that kind. Values not listed here are
                // ignored.
                switch (value)
                {
                    case DayViewSidePaneTabDescriptorKind.Calendar:
                        Id = "{58DC20AB-2E74-4bb8-9653-17F1B610D09C}";
                        break;
                    case DayViewSidePaneTabDescriptorKind.DefaultFavoriteActivities:
                        Id = "{98AFD8D3-53E0-4572-A222-C42C4FD0B563}";
                        break;
                    case DayViewSidePaneTabDescriptorKind.RecentlyUsedActivities:
                        Id = "{835C5C0A-0265-47a8-8648-D4308DFF7944}";
                        break;
                    case DayViewSidePaneTabDescriptorKind.Unspecified:
                        throw new ModelException(6, new object[0]);
                    case DayViewSidePaneTabDescriptorKind.FavoriteActivities:
                        // Nothing to do here.
                        break;
                }
            }
        }

        public string FileName
        {
            get { return (System.String)GetPropertyValue("10BD396C-C123-47A4-B3B5-99B4F6BD3BF6"); }
            set { SetPropertyValue("10BD396C-C123-47A4-B3B5-99B4F6BD3BF6", value, false); }
        }

        public bool IsVisible
        {
            get { return (System.Boolean)GetPropertyValue("25C9A5EA-839B-468F-8CF4-DF197E293A6C"); }
            set { SetPropertyValue("25C9A5EA-839B-468F-8CF4-DF197E293A6C", value, false); }
        }

        public bool IsExpanded
        {
            get { return (System.Boolean)GetPropertyValue("EFB975A8-0941-455F-835A-7300168B25FF"); }
            set { SetPropertyValue("EFB975A8-0941-455F-835A-7300168B25FF", value, false); }
        }

        /// <summary>
        /// Packed option bits using the Flags* constants. The tray, title, current-project and
        /// icon-mode properties all read and write this one value.
        /// </summary>
        public int Flags
        {
            get { return (System.Int32)GetPropertyValue("E39D94F7-5256-4F1F-B7D5-0D385EFCFF45"); }
            set { SetPropertyValue("E39D94F7-5256-4F1F-B7D5-0D385EFCFF45", value, false); }
        }

        public bool EnableCurrentProject
        {
            get { return (System.Boolean)GetPropertyValue("A2E47F3C-A017-41EC-B0A6-BDF2800AD0CF"); }
            set { SetPropertyValue("A2E47F3C-A017-41EC-B0A6-BDF2800AD0CF", value, false); }
        }

        public string CurrentProjectId
        {
            get { return (System.String)GetPropertyValue("EDD5CF2C-DE1E-461E-A106-8304736089A7"); }
            set { SetPropertyValue("EDD5CF2C-DE1E-461E-A106-8304736089A7", value, false); }
        }

        public IProject CurrentProject
        {
            get { return GetPropertyValue("7BDB1806-8174-4881-9409-4760BF851E05") as IProject; }
            set { SetPropertyValue("7BDB1806-8174-4881-9409-4760BF851E05", value, false); }
        }

        public string CurrentProjectDisplayText
        {
            // Read-only. The value is always computed and is never stored.
            get { return (System.String)GetPropertyValue("B6D7D9D8-93A9-462F-BC2B-7A5E250AD3CA"); }
        }

        public bool AddCurrentProjectToTitle
        {
            get { return (System.Boolean)GetPropertyValue("00961614-35A0-443B-A91B-281FE2C8253D"); }
            set { SetPropertyValue("00961614-35A0-443B-A91B-281FE2C8253D", value, false); }
        }
        public SidePaneTabDescriptorIconMode IconMode
        {
            get { return (SidePaneTabDescriptorIconMode)GetPropertyValue("7271C798-2B15-4150-A407-3812D4AD8913"); }
            set { SetPropertyValue("7271C798-2B15-4150-A407-3812D4AD8913", value, false); }
        }

        public bool ShowInTrayMenu
        {
            get { return (System.Boolean)GetPropertyValue("833B2DD6-8392-4287-9A2F-DE059672130A"); }
            set { SetPropertyValue("833B2DD6-8392-4287-9A2F-DE059672130A", value, false); }
        }

        public bool ShowAsTraySubMenu
        {
            get { return (System.Boolean)GetPropertyValue("EE117015-4C9D-4117-85BB-68846FF5CA88"); }
            set { SetPropertyValue("EE117015-4C9D-4117-85BB-68846FF5CA88", value, false); }
        }

        public int MaxCount
        {
            get { return (System.Int32)GetPropertyValue("0E83C2EA-55C8-4BB1-AEB0-285E07C730F0"); }
            set { SetPropertyValue("0E83C2EA-55C8-4BB1-AEB0-285E07C730F0", value, false); }
        }

        public override void NotifyPropertyChanged(IModelPropertyInternal property)
        {
            base.NotifyPropertyChanged(property);

            if (property != null && property.PropertyType != null)
            {
                // CurrentProjectDisplayText is derived from CurrentProjectId and has no stored
                // value. A change to the id is therefore turned into a change notification for the
                // display text here.
                if (property.PropertyType.Id == "EDD5CF2C-DE1E-461E-A106-8304736089A7")
                    FirePropertyChanged("CurrentProjectDisplayText");
            }
        }

        /// <summary>
        /// Computes the values of properties that are packed into Flags or derived from
        /// CurrentProjectId. Any other property id yields null.
        /// </summary>
        public override Object GetDerivedPropertyValue(IModelProperty property)
        {
            // EnableCurrentProject,
            // IconMode,
            // ShowInTrayMenu,
            // ShowAsTraySubMenu,
            // AddCurrentProjectToTitle,
            // CurrentProject,
            // CurrentProjectDisplayText

            object value = null;

            switch (property.Id)
            {
                case "A2E47F3C-A017-41EC-B0A6-BDF2800AD0CF":
                    value = ((Flags & FlagsEnableCurrentProject) != 0);
                    break;
                case "7271C798-2B15-4150-A407-3812D4AD8913":
                    value = SidePaneTabDescriptorIconMode.Unspecified;

                    // Only a single icon bit maps to a mode. Zero or a mix such as 6 (small | no
                    // icons) matches no case and reads as Unknown.
                    switch (Flags & FlagsMaskIconMode)
                    {
                        case FlagsNoIcons:
                            value = SidePaneTabDescriptorIconMode.NoIcons;
                            break;
                        case FlagsSmallIcons:
                            value = SidePaneTabDescriptorIconMode.SmallIcons;
                            break;
                        case FlagsLargeIcons:
                            value = SidePaneTabDescriptorIconMode.LargeIcons;
                            break;
                    }

                    break;
                case "833B2DD6-8392-4287-9A2F-DE059672130A":
                    value = ((Flags & FlagsShowInTrayMenu) != 0);
                    break;
                case "EE117015-4C9D-4117-85BB-68846FF5CA88":
                    value = ((Flags & FlagsShowAsTraySubMenu) != 0);
                    break;
                case "00961614-35A0-443B-A91B-281FE2C8253D":
                    value = ((Flags & FlagsAddCurrentProjectToTitle) != 0);
                    break;
                case "7BDB1806-8174-4881-9409-4760BF851E05":
                    // CurrentProject is not stored separately. It is the item that the
                    // CurrentProjectId property references.
                    ModelIdValueProperty prop = GetProperty("EDD5CF2C-DE1E-461E-A106-8304736089A7", null, true) as ModelIdValueProperty;
                    value = prop.ReferencedItem as IProject;
                    break;
                case "B6D7D9D8-93A9-462F-BC2B-7A5E250AD3CA":
                    string pid = CurrentProjectId;

                    // A null or empty id shows the localized default text. Otherwise the project's
                    // name is shown, or the raw id when it doesn't resolve to a project.
                    if (String.IsNullOrEmpty(pid))
                    {
                        IModelItemTypeInternal modelItemTypeInternal = ItemType as IModelItemTypeInternal;
                        ILatteModel latteModel = modelItemTypeInternal.Model as ILatteModel;
                        ILatteLocalizationProvider localizationProvider = latteModel.LocalizationProvider;
                        value = localizationProvider.DefaultCurrentProjectText;
                    }
                    else
                    {
                        ICategory project = CurrentProject;
                            
                        value = ((project != null) ? project.Name : pid);
                    }

                    break;
            }

            return value;
        }

        /// <summary>
        /// Writes derived properties back into Flags or CurrentProjectId. Property ids not listed
        /// here are ignored.
        /// </summary>
        public override void SetDerivedPropertyValue(IModelProperty property, Object value)
        {
            switch (property.Id)
            {
                case "A2E47F3C-A017-41EC-B0A6-BDF2800AD0CF":
                    // Clears just this bit and then sets it from the value, leaving every other
                    // flag as it was. For example, Flags 64 set true gives 65, and set false gives
                    // 64.
                    Flags = (Flags & (~FlagsEnableCurrentProject)) |
                            ((bool)value ? FlagsEnableCurrentProject : 0);
                    break;
                case "7271C798-2B15-4150-A407-3812D4AD8913":
                    int n = 0;

                    switch ((SidePaneTabDescriptorIconMode)value)
                    {
                        case SidePaneTabDescriptorIconMode.NoIcons:
                            n = FlagsNoIcons;
                            break;
                        case SidePaneTabDescriptorIconMode.SmallIcons:
                            n = FlagsSmallIcons;
                            break;
                        case SidePaneTabDescriptorIconMode.LargeIcons:
                            n = FlagsLargeIcons;
                            break;
                    }

                    // Clears all three icon bits before setting the new one, so the mask never
                    // holds two icon modes. Unknown or any unlisted mode leaves n at 0 and clears
                    // them all, so the mode reads back as Unknown.
                    Flags = (Flags & (~FlagsMaskIconMode)) | n;
                    break;
                case "833B2DD6-8392-4287-9A2F-DE059672130A":
                    Flags = (Flags & (~FlagsShowInTrayMenu)) |
                            ((bool)value ? FlagsShowInTrayMenu : 0);
                    break;
                case "EE117015-4C9D-4117-85BB-68846FF5CA88":
                    Flags = (Flags & (~FlagsShowAsTraySubMenu)) |
                            ((bool)value ? FlagsShowAsTraySubMenu : 0);
                    break;
                case "00961614-35A0-443B-A91B-281FE2C8253D":
                    Flags = (Flags & (~FlagsAddCurrentProjectToTitle)) |
                            ((bool)value ? FlagsAddCurrentProjectToTitle : 0);
                    break;
                case "7BDB1806-8174-4881-9409-4760BF851E05":
                    IProject project = (value as IProject);
                    // Assigning null clears the id, and the display text then falls back to the
                    // default text.
                    CurrentProjectId = ((project != null) ? project.Id : null);
                    break;
            }
        }
    }
}
