/*
 * Exposes a day-view side pane tab as a model item whose values live in properties keyed by
 * constant ids, read and written through the base class's GetPropertyValue and SetPropertyValue.
 * Several boolean settings and the icon mode have no storage of their own. GetDerivedPropertyValue
 * and SetDerivedPropertyValue map them onto bits of the single Flags integer, and CurrentProject
 * is resolved through the reference held by CurrentProjectId. Kind is computed from Id in the same
 * way. NotifyPropertyChanged links the two project properties, so a change of CurrentProjectId
 * also announces a change of CurrentProjectDisplayText.
 */
using System;

using FenteNor.Cafe.Model;
using FenteNor.Cafe.Model.Exceptions;
using FenteNor.Latte.Model.Constants;

namespace FenteNor.Latte.Model
{
    /// <summary>
    /// Every public property delegates to the inherited property store, so the class keeps no
    /// instance fields, only constants.
    /// </summary>
    public class DayViewSidePaneTabDescriptor : ModelItem, IDayViewSidePaneTabDescriptor
    {
        /// <summary>
        /// Covers the three icon bits, 2 | 4 | 8 = 14. It isolates the icon mode when Flags is read
        /// and clears it before a new mode is written.
        /// </summary>
        private const int FlagsMaskIconMode = 14;

        /// <summary>
        /// Bit values within Flags. Each of the four boolean derived values uses one bit of its
        /// own. The icon mode shares bits 2, 4 and 8, and a mode is recognized only when exactly
        /// one of those three is set.
        /// </summary>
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
            get { return (System.String)GetPropertyValue(DayViewSidePaneTabDescriptorConstants.IdTitle); }
            set { SetPropertyValue(DayViewSidePaneTabDescriptorConstants.IdTitle, value, false); }
        }

        public IFavoriteActivityList FavoriteActivityList
        {
            get { return GetPropertyValue(DayViewSidePaneTabDescriptorConstants.IdFavoriteActivityList) as IFavoriteActivityList; }
            set
            {
                // The calendar tab refuses a favorite activity list. All other kinds accept one.
                if (Kind == DayViewSidePaneTabDescriptorKind.Calendar)
                    throw new ModelException(CafeModelErrorCodes.IllegalOperation, new object[0]);

                // The check reads Kind, which is derived from Id. Changing Kind to Calendar
                // afterwards therefore does not remove a list that is already stored.
                SetPropertyValue(DayViewSidePaneTabDescriptorConstants.IdFavoriteActivityList, value, false); 
            }
        }

        /// <summary>
        /// Because of the as cast, this returns null when the created item is not an
        /// IFavoriteActivityList. The Calendar restriction enforced by the FavoriteActivityList
        /// setter is not checked here.
        /// </summary>
        public IFavoriteActivityList CreateFavoriteActivityList()
        {
            return CreateItem(DayViewSidePaneTabDescriptorConstants.IdFavoriteActivityList) as IFavoriteActivityList;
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
                    case WellKnownSidePaneTabDescriptorIds.Calendar:
                        kind = DayViewSidePaneTabDescriptorKind.Calendar;
                        break;
                    case WellKnownSidePaneTabDescriptorIds.DefaultFavoriteActivities:
                        kind = DayViewSidePaneTabDescriptorKind.DefaultFavoriteActivities;
                        break;
                    case WellKnownSidePaneTabDescriptorIds.RecentlyUsedActivities:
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
                        Id = WellKnownSidePaneTabDescriptorIds.Calendar;
                        break;
                    case DayViewSidePaneTabDescriptorKind.DefaultFavoriteActivities:
                        Id = WellKnownSidePaneTabDescriptorIds.DefaultFavoriteActivities;
                        break;
                    case DayViewSidePaneTabDescriptorKind.RecentlyUsedActivities:
                        Id = WellKnownSidePaneTabDescriptorIds.RecentlyUsedActivities;
                        break;
                    // Example: a tab whose Id is the Calendar id still reads as Calendar after
                    // Kind = FavoriteActivities. To make it a plain favorites tab, Id has to be
                    // changed directly.
                    case DayViewSidePaneTabDescriptorKind.Unspecified:
                        throw new ModelException(CafeModelErrorCodes.IllegalPropertyValue, new object[0]);
                    case DayViewSidePaneTabDescriptorKind.FavoriteActivities:
                        // Nothing to do here.
                        break;
                }
            }
        }

        public string FileName
        {
            get { return (System.String)GetPropertyValue(DayViewSidePaneTabDescriptorConstants.IdFileName); }
            set { SetPropertyValue(DayViewSidePaneTabDescriptorConstants.IdFileName, value, false); }
        }

        /// <summary>
        /// Unlike its neighbours, this property uses a literal id string instead of a
        /// DayViewSidePaneTabDescriptorConstants entry. The getter and setter must keep using the
        /// identical string.
        /// </summary>
        public bool IsVisible
        {
            get { return (System.Boolean)GetPropertyValue("25C9A5EA-839B-468F-8CF4-DF197E293A6C"); }
            set { SetPropertyValue("25C9A5EA-839B-468F-8CF4-DF197E293A6C", value, false); }
        }

        public bool IsExpanded
        {
            get { return (System.Boolean)GetPropertyValue(DayViewSidePaneTabDescriptorConstants.IdIsExpanded); }
            set { SetPropertyValue(DayViewSidePaneTabDescriptorConstants.IdIsExpanded, value, false); }
        }

        /// <summary>
        /// Single integer behind EnableCurrentProject, IconMode, ShowInTrayMenu, ShowAsTraySubMenu
        /// and AddCurrentProjectToTitle as computed in GetDerivedPropertyValue. Writing it directly
        /// changes all of those values at once.
        /// </summary>
        public int Flags
        {
            get { return (System.Int32)GetPropertyValue(DayViewSidePaneTabDescriptorConstants.IdFlags); }
            set { SetPropertyValue(DayViewSidePaneTabDescriptorConstants.IdFlags, value, false); }
        }

        public bool EnableCurrentProject
        {
            get { return (System.Boolean)GetPropertyValue(DayViewSidePaneTabDescriptorConstants.IdEnableCurrentProject); }
            set { SetPropertyValue(DayViewSidePaneTabDescriptorConstants.IdEnableCurrentProject, value, false); }
        }

        public string CurrentProjectId
        {
            get { return (System.String)GetPropertyValue(DayViewSidePaneTabDescriptorConstants.IdCurrentProjectId); }
            set { SetPropertyValue(DayViewSidePaneTabDescriptorConstants.IdCurrentProjectId, value, false); }
        }

        /// <summary>
        /// SetDerivedPropertyValue handles this id by storing only the project's Id in
        /// CurrentProjectId. Reading it resolves that Id again each time.
        /// </summary>
        public IProject CurrentProject
        {
            get { return GetPropertyValue(DayViewSidePaneTabDescriptorConstants.IdCurrentProject) as IProject; }
            set { SetPropertyValue(DayViewSidePaneTabDescriptorConstants.IdCurrentProject, value, false); }
        }

        /// <summary>
        /// Has no setter. Its value is computed on each read in GetDerivedPropertyValue, and its
        /// change notifications are raised by NotifyPropertyChanged.
        /// </summary>
        public string CurrentProjectDisplayText
        {
            get { return (System.String)GetPropertyValue(DayViewSidePaneTabDescriptorConstants.IdCurrentProjectDisplayText); }
        }

        public bool AddCurrentProjectToTitle
        {
            get { return (System.Boolean)GetPropertyValue(DayViewSidePaneTabDescriptorConstants.IdAddCurrentProjectToTitle); }
            set { SetPropertyValue(DayViewSidePaneTabDescriptorConstants.IdAddCurrentProjectToTitle, value, false); }
        }
        public SidePaneTabDescriptorIconMode IconMode
        {
            get { return (SidePaneTabDescriptorIconMode)GetPropertyValue(DayViewSidePaneTabDescriptorConstants.IdIconMode); }
            set { SetPropertyValue(DayViewSidePaneTabDescriptorConstants.IdIconMode, value, false); }
        }

        public bool ShowInTrayMenu
        {
            get { return (System.Boolean)GetPropertyValue(DayViewSidePaneTabDescriptorConstants.IdShowInTrayMenu); }
            set { SetPropertyValue(DayViewSidePaneTabDescriptorConstants.IdShowInTrayMenu, value, false); }
        }

        public bool ShowAsTraySubMenu
        {
            get { return (System.Boolean)GetPropertyValue(DayViewSidePaneTabDescriptorConstants.IdShowAsTraySubMenu); }
            set { SetPropertyValue(DayViewSidePaneTabDescriptorConstants.IdShowAsTraySubMenu, value, false); }
        }

        public int MaxCount
        {
            get { return (System.Int32)GetPropertyValue(DayViewSidePaneTabDescriptorConstants.IdMaxCount); }
            set { SetPropertyValue(DayViewSidePaneTabDescriptorConstants.IdMaxCount, value, false); }
        }

        /// <summary>
        /// CurrentProjectDisplayText depends on CurrentProjectId but has no stored property that
        /// could announce its own change. When CurrentProjectId changes, a change event for the
        /// display text is raised as well. The base notification runs first, and a null property or
        /// a property without a type skips the extra event.
        /// </summary>
        public override void NotifyPropertyChanged(IModelPropertyInternal property)
        {
            base.NotifyPropertyChanged(property);

            if (property != null && property.PropertyType != null)
            {
                if (property.PropertyType.Id == DayViewSidePaneTabDescriptorConstants.IdCurrentProjectId)
                    FirePropertyChanged("CurrentProjectDisplayText");
            }
        }

        /// <summary>
        /// Computes the values of the listed derived ids from Flags, CurrentProjectId and the
        /// model's localization provider. Any other id returns null.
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
                case DayViewSidePaneTabDescriptorConstants.IdEnableCurrentProject:
                    value = ((Flags & FlagsEnableCurrentProject) != 0);
                    break;
                case DayViewSidePaneTabDescriptorConstants.IdIconMode:
                    value = SidePaneTabDescriptorIconMode.Unspecified;

                    // Example: Flags = 21 (16 | 4 | 1) masks to 4 and gives SmallIcons. Flags = 6
                    // masks to 6, matches no case and stays Unspecified, and so does a Flags value
                    // with no icon bit set.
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
                case DayViewSidePaneTabDescriptorConstants.IdShowInTrayMenu:
                    value = ((Flags & FlagsShowInTrayMenu) != 0);
                    break;
                case DayViewSidePaneTabDescriptorConstants.IdShowAsTraySubMenu:
                    value = ((Flags & FlagsShowAsTraySubMenu) != 0);
                    break;
                case DayViewSidePaneTabDescriptorConstants.IdAddCurrentProjectToTitle:
                    value = ((Flags & FlagsAddCurrentProjectToTitle) != 0);
                    break;
                case DayViewSidePaneTabDescriptorConstants.IdCurrentProject:
                    // The project is found through the reference kept by the CurrentProjectId
                    // property, so CurrentProject needs no storage of its own.
                    ModelIdValueProperty prop = GetProperty(DayViewSidePaneTabDescriptorConstants.IdCurrentProjectId, null, true) as ModelIdValueProperty;
                    value = prop.ReferencedItem as IProject;
                    break;
                case DayViewSidePaneTabDescriptorConstants.IdCurrentProjectDisplayText:
                    string projectId = CurrentProjectId;

                    // With no project id, null or empty, the text comes from the model's
                    // localization provider, which is reached through ItemType and its Model.
                    if (String.IsNullOrEmpty(projectId))
                    {
                        IModelItemTypeInternal modelItemTypeInternal = ItemType as IModelItemTypeInternal;
                        ILatteModel latteModel = modelItemTypeInternal.Model as ILatteModel;
                        ILatteLocalizationProvider localizationProvider = latteModel.LocalizationProvider;
                        value = localizationProvider.DefaultCurrentProjectText;
                    }
                    else
                    {
                        ICategory project = CurrentProject;
                            
                        // If the id does not resolve to a project, the raw id string is shown
                        // instead of a name.
                        value = ((project != null) ? project.Name : projectId);
                    }

                    break;
            }

            return value;
        }

        /// <summary>
        /// Reverse of GetDerivedPropertyValue. Each case rewrites only its own bits in Flags and
        /// keeps all other bits. A null value for a boolean case throws on the unboxing cast. Ids
        /// not listed are ignored.
        /// </summary>
        public override void SetDerivedPropertyValue(IModelProperty property, Object value)
        {
            switch (property.Id)
            {
                case DayViewSidePaneTabDescriptorConstants.IdEnableCurrentProject:
                    // Example: Flags = 20 (16 | 4) and value true gives (20 & ~1) | 1 = 21.
                    // Setting false again clears bit 1 and restores 20.
                    Flags = (Flags & (~FlagsEnableCurrentProject)) |
                            ((bool)value ? FlagsEnableCurrentProject : 0);
                    break;
                case DayViewSidePaneTabDescriptorConstants.IdIconMode:
                    int n = 0;

                    // Unspecified, or any other unlisted mode, leaves n at 0, so every icon bit is
                    // cleared and the mode later reads back as Unspecified.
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

                    // Example: Flags = 75 (64 | 8 | 2 | 1) set to SmallIcons gives 75 & ~14 = 65,
                    // then 65 | 4 = 69. The other icon bits are dropped, so only one mode bit
                    // remains.
                    Flags = (Flags & (~FlagsMaskIconMode)) | n;
                    break;
                case DayViewSidePaneTabDescriptorConstants.IdShowInTrayMenu:
                    Flags = (Flags & (~FlagsShowInTrayMenu)) |
                            ((bool)value ? FlagsShowInTrayMenu : 0);
                    break;
                case DayViewSidePaneTabDescriptorConstants.IdShowAsTraySubMenu:
                    Flags = (Flags & (~FlagsShowAsTraySubMenu)) |
                            ((bool)value ? FlagsShowAsTraySubMenu : 0);
                    break;
                case DayViewSidePaneTabDescriptorConstants.IdAddCurrentProjectToTitle:
                    Flags = (Flags & (~FlagsAddCurrentProjectToTitle)) |
                            ((bool)value ? FlagsAddCurrentProjectToTitle : 0);
                    break;
                case DayViewSidePaneTabDescriptorConstants.IdCurrentProject:
                    IProject project = (value as IProject);
                    // Assigning null, or a value that is not an IProject, clears CurrentProjectId.
                    // That change then also triggers the display-text notification in
                    // NotifyPropertyChanged.
                    CurrentProjectId = ((project != null) ? project.Id : null);
                    break;
            }
        }
    }
}
