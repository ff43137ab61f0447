/*
 * Tests that Latte model settings survive a commit and a reopen of the same data folder: user
 * preferences, day view side pane tabs and favorites, the report configuration and report pane,
 * and the draft item repository. Each test opens a model on a fresh folder through the base class
 * and changes it. It then calls CommitAndReopen, which commits and builds a second model on that
 * folder with initialization off, and asserts against that second model. Other tests check
 * refusals: reading or writing a preference as the wrong type, and giving the calendar tab a
 * favorites list, both throw ModelException.
 */
using System;

using FenteNor.Cafe.DataTypes;
using FenteNor.Cafe.Model;
using FenteNor.Cafe.Model.Exceptions;
using FenteNor.Latte.Model;
using Xunit;

namespace FenteNor.Tests
{
    public class PreferencesAndPaneTests : ModelTestBase
    {
        [Fact]
        public void PreferencesAreSavedAndReadBack()
        {
            ILatteModel model = Open();
            IUserPreferences preferences = model.UserPreferences;
            preferences.SetIntegerValue("Section", "Number", 42);
            preferences.SetStringValue("Section", "Text", "kept");
            // The entry is written and then removed before the commit, so the read-back can show
            // that the removal itself was stored.
            preferences.SetStringValue("Section", "Removed", "gone");
            preferences.RemoveEntry("Section", "Removed");
            preferences.LanguageCode = "DE";
            preferences.DateFormat = DateFormat.Sortable;
            preferences.TimeFormat = TimeFormat.OptionFull;
            preferences.DurationFormat = DurationFormat.OptionStandardMetric;
            preferences.CurrencyFormat = CurrencyFormat.OptionCurrencySymbolAfterOfValue;
            preferences.PersonDayInMinutes = 450;
            preferences.TimeAdjustmentMode = TimeAdjustmentMode.AdjustNextActivity;
            preferences.CategoryLongNameSeparator = "/";

            IUserPreferences read = CommitAndReopen(model).UserPreferences;
            Assert.Equal(42, read.GetIntegerValue("Section", "Number"));
            Assert.Equal("kept", read.GetStringValue("Section", "Text"));
            // The three-argument overload gives back the supplied default, here "none", when no
            // entry exists under that section and key.
            Assert.Equal("none", read.GetStringValue("Section", "Removed", "none"));
            Assert.Equal("DE", read.LanguageCode);
            Assert.Equal(DateFormat.Sortable, read.DateFormat);
            Assert.Equal(TimeFormat.OptionFull, read.TimeFormat);
            Assert.Equal(DurationFormat.OptionStandardMetric, read.DurationFormat);
            Assert.Equal(CurrencyFormat.OptionCurrencySymbolAfterOfValue, read.CurrencyFormat);
            Assert.Equal(450, read.PersonDayInMinutes);
            Assert.Equal(TimeAdjustmentMode.AdjustNextActivity, read.TimeAdjustmentMode);
            Assert.Equal("/", read.CategoryLongNameSeparator);
        }

        [Fact]
        public void AValueOfTheWrongTypeIsRefused()
        {
            IUserPreferences preferences = Open().UserPreferences;
            preferences.SetStringValue("Section", "Text", "x");
            // The key "Text" holds a string, so both reading it and writing it as an integer must
            // throw with DataTypeMismatch, not just one of the two.
            Assert.Equal(CafeModelErrorCodes.DataTypeMismatch, Assert.Throws<ModelException>(() => preferences.GetIntegerValue("Section", "Text")).ErrorCode);
            Assert.Equal(CafeModelErrorCodes.DataTypeMismatch, Assert.Throws<ModelException>(() => preferences.SetIntegerValue("Section", "Text", 1)).ErrorCode);
        }

        [Fact]
        public void FavoritesAndTabSettingsAreSavedAndReadBack()
        {
            ILatteModel model = Open();
            IDayViewSidePaneTabDescriptor favorites = model.DayViewSidePaneDescriptor.SidePaneTabDescriptors[WellKnownSidePaneTabDescriptorIds.DefaultFavoriteActivities];
            IFavoriteActivityList list = favorites.FavoriteActivityList;
            // The default favorites list is not empty (the tab test asserts this), so the
            // read-back compares against this starting count plus one rather than against one.
            int count = list.FavoriteActivities.Count;
            IFavoriteActivity lunch = list.CreateFavoriteActivity();
            lunch.Title = "Lunch";
            list.FavoriteActivities.Add(lunch);
            favorites.IsExpanded = false;
            favorites.MaxCount = 7;
            // The project is added to the category dictionary, and only its id is stored on the
            // tab, so the read-back checks that CurrentProject on the reopened model finds the
            // project again from that id.
            IProject project = model.CategoryDictionary.CreateProject();
            project.Name = "Apollo";
            model.CategoryDictionary.Projects.Add(project);
            favorites.CurrentProjectId = project.Id;

            ILatteModel reopened = CommitAndReopen(model);
            IDayViewSidePaneTabDescriptor read = reopened.DayViewSidePaneDescriptor.SidePaneTabDescriptors[WellKnownSidePaneTabDescriptorIds.DefaultFavoriteActivities];
            Assert.Equal(count + 1, read.FavoriteActivityList.FavoriteActivities.Count);
            Assert.Equal("Lunch", read.FavoriteActivityList.FavoriteActivities[lunch.Id].Title);
            Assert.False(read.IsExpanded);
            Assert.Equal(7, read.MaxCount);
            Assert.Equal("Apollo", read.CurrentProject.Name);
            // The separator is created from the original list but never added, so it does not
            // change the count checked above.
            Assert.True(list.CreateSeparator().IsSeparator);
        }

        /// <summary>
        /// Fills the default list up to exactly 61 entries, whatever it starts with. For example,
        /// if it starts with 5 entries, the loop adds 56, and the last one added sits at index 60.
        /// </summary>
        [Fact]
        public void MoreThanSixtyFavoritesAreSavedInTheirOrder()
        {
            ILatteModel model = Open();
            IFavoriteActivityList list = model.DayViewSidePaneDescriptor.SidePaneTabDescriptors[WellKnownSidePaneTabDescriptorIds.DefaultFavoriteActivities].FavoriteActivityList;
            IFavoriteActivity last = null;
            while (list.FavoriteActivities.Count < 61)
            {
                last = list.CreateFavoriteActivity();
                list.FavoriteActivities.Add(last);
            }
            ILatteModel reopened = CommitAndReopen(model);
            IFavoriteActivityList read = reopened.DayViewSidePaneDescriptor.SidePaneTabDescriptors[WellKnownSidePaneTabDescriptorIds.DefaultFavoriteActivities].FavoriteActivityList;
            // Index 60 is the 61st entry, so matching its id shows that the entry added last was
            // read back in last place.
            Assert.Equal(last.Id, read.FavoriteActivities[60].Id);
        }

        [Fact]
        public void TabKindsFollowTheWellKnownIds()
        {
            IListMapModelItem<IDayViewSidePaneTabDescriptor> tabs = Open().DayViewSidePaneDescriptor.SidePaneTabDescriptors;
            Assert.Equal(DayViewSidePaneTabDescriptorKind.Calendar, tabs[WellKnownSidePaneTabDescriptorIds.Calendar].Kind);
            Assert.Equal(DayViewSidePaneTabDescriptorKind.DefaultFavoriteActivities, tabs[WellKnownSidePaneTabDescriptorIds.DefaultFavoriteActivities].Kind);
            Assert.Equal(DayViewSidePaneTabDescriptorKind.RecentlyUsedActivities, tabs[WellKnownSidePaneTabDescriptorIds.RecentlyUsedActivities].Kind);
            Assert.NotEmpty(tabs[WellKnownSidePaneTabDescriptorIds.DefaultFavoriteActivities].FavoriteActivityList.FavoriteActivities);
            // The copy of tab 0 has its Id changed to "custom", so its kind becomes plain
            // FavoriteActivities. Setting Kind to RecentlyUsedActivities then gives it the
            // well-known id, which shows that kind and id follow each other in both directions.
            IDayViewSidePaneTabDescriptor custom = tabs[0].CreateCopy(CopyMode.OptionCopy) as IDayViewSidePaneTabDescriptor;
            custom.Id = "custom";
            Assert.Equal(DayViewSidePaneTabDescriptorKind.FavoriteActivities, custom.Kind);
            custom.Kind = DayViewSidePaneTabDescriptorKind.RecentlyUsedActivities;
            Assert.Equal(WellKnownSidePaneTabDescriptorIds.RecentlyUsedActivities, custom.Id);
            // A calendar tab refuses to take a favorites list, even a null one.
            Assert.Throws<ModelException>(() => tabs[WellKnownSidePaneTabDescriptorIds.Calendar].FavoriteActivityList = null);
        }

        [Fact]
        public void ReportsAreSavedAndReadBack()
        {
            ILatteModel model = Open();
            // The new configuration already holds the all-users group, as the next assertion
            // checks, before any user or group is added.
            IReportConfiguration configuration = model.CreateReportConfiguration(true);
            model.ReportConfiguration = configuration;
            Assert.True(configuration.ReportUserGroups[WellKnownReportUserGroupIds.AllUsersGroup].IsAllUsersGroup);
            IReportUser user = configuration.CreateReportUser();
            user.Name = "Bob";
            configuration.ReportUsers.Add(user);
            IReportUserGroup group = configuration.CreateReportUserGroup();
            group.Name = "Team";
            configuration.ReportUserGroups.Add(group);
            // The group refers to the user by id. The read-back resolves ReportUser through that
            // reference, which needs the user to be in ReportUsers as well.
            group.ReportUserReferences.Add(group.CreateReportUserReference(user.Id));
            IReportViewSidePaneDescriptor pane = model.CreateReportViewSidePaneDescriptor(true);
            model.ReportViewSidePaneDescriptor = pane;
            IReportViewSidePaneTabDescriptor tab = pane.CreateSidePaneTabDescriptor();
            tab.Title = "Mine";
            pane.SidePaneTabDescriptors.Add(tab);
            // A new tab has a list created and assigned to it before any descriptor is created or
            // added.
            tab.ReportDescriptorList = tab.CreateReportDescriptorList();
            IReportDescriptor descriptor = tab.ReportDescriptorList.CreateReportDescriptor();
            descriptor.Title = "Weekly";
            // The descriptor stores only the group id. The last assertion resolves ReportUserGroup
            // from that id on the reopened model.
            descriptor.ReportUserGroupId = group.Id;
            tab.ReportDescriptorList.ReportDescriptors.Add(descriptor);

            ILatteModel reopened = CommitAndReopen(model);
            IReportUserGroup readGroup = reopened.ReportConfiguration.ReportUserGroups[group.Id];
            Assert.Equal("Team", readGroup.Name);
            Assert.Equal("Bob", readGroup.ReportUserReferences[user.Id].ReportUser.Name);
            IReportViewSidePaneTabDescriptor readTab = reopened.ReportViewSidePaneDescriptor.SidePaneTabDescriptors[tab.Id];
            Assert.Equal("Mine", readTab.Title);
            Assert.Equal("Team", readTab.ReportDescriptorList.ReportDescriptors[descriptor.Id].ReportUserGroup.Name);
        }

        [Fact]
        public void DraftItemsAreSavedAndReadBack()
        {
            ILatteModel model = Open();
            IDraftItemRepository repository = model.CreateDraftItemRepository();
            model.DraftItemRepository = repository;
            repository.ProductCode = TipProductCode.FenteNorForWindows;
            IProject project = model.CategoryDictionary.CreateProject();
            project.Name = "Draft";
            // The project is built by the category dictionary but added only to the repository's
            // Projects, so the read-back finds it in the draft repository.
            repository.Projects.Add(project);
            // GetItems for the project kind must return the same collection object as Projects,
            // not a copy.
            Assert.Same(repository.Projects, repository.GetItems(LatteItemKind.Project));

            IDraftItemRepository read = CommitAndReopen(model).DraftItemRepository;
            Assert.Equal("Draft", read.Projects[project.Id].Name);
            Assert.Equal(TipProductCode.FenteNorForWindows, read.ProductCode);
        }
    }
}
