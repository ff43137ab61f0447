/*
 * Exercises a folder-backed model from start to finish. It opens, changes and commits data, reads
 * it back from the files, and checks how item locks are shared between several models open on one
 * folder. Each test uses the base class's Open helper and Folder. A model from Open() has
 * preferences and a category dictionary, while Open(false) on a folder with no files has neither.
 * The locking tests therefore first call Open().Commit() to write the files that later Open(false)
 * models read. With AutoLockItems set, each model tries to lock items as it reads them.
 */
using System;
using System.Collections.Generic;
using System.IO;

using FenteNor.Cafe.Model;
using FenteNor.Latte.Model;
using Xunit;

namespace FenteNor.Tests
{
    public class DataFolderTests : ModelTestBase
    {
        [Fact]
        public void OpenChangeCommitReopen()
        {
            // A model from Open() already reports Folder as its own folder and as the
            // ConfigDataDirPathName preference under Paths, and it has work types and three
            // day-view side pane tabs before anything is saved.
            ILatteModel model = Open();
            Assert.Equal(Folder, model.FolderFullName);
            Assert.Equal(Folder, model.UserPreferences.GetStringValue("Paths", "ConfigDataDirPathName"));
            Assert.NotEmpty(model.CategoryDictionary.WorkTypes);
            Assert.Equal(3, model.DayViewSidePaneDescriptor.SidePaneTabDescriptors.Count);
            // A preference and a new project are changed before the commit, so the reopen below
            // shows that both kinds of data reach the files. The project is added to Projects so
            // it can be found again by its Id.
            model.UserPreferences.SetStringValue("Test", "Value", "kept");
            IProject project = model.CategoryDictionary.CreateProject();
            project.Name = "Apollo";
            model.CategoryDictionary.Projects.Add(project);

            // Commit writes the preferences to TipPreferences.xml in Folder and leaves no modified
            // item anywhere in the model.
            model.Commit();
            Assert.True(File.Exists(Path.Combine(Folder, "TipPreferences.xml")));
            Assert.False(model.ModifiedRecursive);

            // Open(false) reads what the commit wrote: the preference, the project found by its
            // Id, and the same three side pane tabs.
            ILatteModel reopened = Open(false);
            Assert.Equal("kept", reopened.UserPreferences.GetStringValue("Test", "Value"));
            Assert.Equal("Apollo", reopened.CategoryDictionary.Projects[project.Id].Name);
            Assert.Equal(3, reopened.DayViewSidePaneDescriptor.SidePaneTabDescriptors.Count);
        }

        [Fact]
        public void ObsoleteCreateOpensTheSameFolder()
        {
#pragma warning disable 618
            // The obsolete static Create, with its warning suppressed, gives the same folder and
            // work types as Open.
            ILatteModel model = LatteModelWinXml.Create(Folder, true);
#pragma warning restore 618
            Assert.Equal(Folder, model.FolderFullName);
            Assert.NotEmpty(model.CategoryDictionary.WorkTypes);
        }

        [Fact]
        public void WithoutInitializeAnEmptyFolderGivesNoPreferences()
        {
            // Open(false) on a folder that holds no files leaves the preferences and the category
            // dictionary null instead of creating them.
            ILatteModel model = Open(false);
            Assert.Null(model.UserPreferences);
            Assert.Null(model.CategoryDictionary);
        }

        [Fact]
        public void ValuesOfEachDataTypeReadBack()
        {
            ILatteModel model = Open();
            // Each value has a different data type and is compared after CommitAndReopen: the
            // start at 9:00 and end at 10:30, a string, a flag, an enum, 1250 cents, a decimal
            // rate of 12.75 that must come back exactly, and -7 to show that negative integers
            // survive.
            DateTime date = new DateTime(2024, 3, 5);
            IActivity activity = model.GetDay(date, true, false, true).ActivityDay.CreateActivity();
            activity.StartTime = date.AddHours(9);
            activity.EndTime = date.AddHours(10.5);
            activity.Title = "Meeting";
            activity.Flag2 = LatteFlagState.True;
            activity.EntryType = ActivityEntryType.FixedCost;
            activity.FixedCostCents = 1250;
            model.GetDay(date).ActivityDay.Activities.Add(activity);
            IHourlyRate rate = model.CategoryDictionary.CreateHourlyRate();
            rate.Name = "Standard";
            rate.Rate = 12.75m;
            model.CategoryDictionary.HourlyRates.Add(rate);
            model.UserPreferences.SetIntegerValue("Test", "Number", -7);

            ILatteModel reopened = CommitAndReopen(model);
            IActivity read = reopened.GetDay(date).ActivityDay.Activities[activity.Id];
            Assert.Equal(date.AddHours(9), read.StartTime);
            Assert.Equal(date.AddHours(10.5), read.EndTime);
            Assert.Equal("Meeting", read.Title);
            Assert.Equal(LatteFlagState.True, read.Flag2);
            Assert.Equal(ActivityEntryType.FixedCost, read.EntryType);
            Assert.Equal(1250, read.FixedCostCents);
            Assert.Equal(12.75m, reopened.CategoryDictionary.HourlyRates[rate.Id].Rate);
            Assert.Equal(-7, reopened.UserPreferences.GetIntegerValue("Test", "Number"));
            // The only day given an activity is date, so it is also the first activity day.
            Assert.Equal(date, reopened.ActivityDays.DateOfFirstActivityDay);
        }

        [Fact]
        public void AnItemSetBackAfterAReplacementIsKept()
        {
            ILatteModel model = Open();
            // The pane is committed once, then replaced by a fresh one and set back before the
            // second commit. TipFavRep.xml must still exist afterwards, so putting the first item
            // back keeps its file.
            IReportViewSidePaneDescriptor pane = model.CreateReportViewSidePaneDescriptor(true);
            model.ReportViewSidePaneDescriptor = pane;
            model.Commit();
            model.ReportViewSidePaneDescriptor = model.CreateReportViewSidePaneDescriptor(true);
            model.ReportViewSidePaneDescriptor = pane;
            model.Commit();
            Assert.True(File.Exists(Path.Combine(Folder, "TipFavRep.xml")));
        }

        [Fact]
        public void ASecondModelCannotLockLockedItems()
        {
            // Open().Commit() writes the files first, because a model from Open(false) on an empty
            // folder has no category dictionary to lock.
            Open().Commit();
            ILatteModel first = Open(false);
            // With AutoLockItems on, the category dictionary is in LockedItems once it has been
            // read.
            first.AutoLockItems = true;
            Assert.NotNull(first.CategoryDictionary);
            Assert.Contains((IModelItem)first.CategoryDictionary, first.LockedItems);

            // The second model can still read the dictionary's data, but its lock attempt fails,
            // so the dictionary goes to LockFailedItems and LockedItems stays empty.
            ILatteModel second = Open(false);
            second.AutoLockItems = true;
            Assert.NotEmpty(second.CategoryDictionary.WorkTypes);
            Assert.Contains((IModelItem)second.CategoryDictionary, second.LockFailedItems);
            Assert.Empty(second.LockedItems);
        }

        [Fact]
        public void ALockedDayCommitsTwiceAndItsReleasedLockIsTakenByAnother()
        {
            DateTime date = new DateTime(2024, 3, 5);
            ILatteModel model = Open();
            // An activity is added and committed so the day exists in the folder for the later
            // models to load.
            IActivityDay created = model.GetDay(date, true, false, true).ActivityDay;
            created.Activities.Add(created.CreateActivity());
            model.Commit();
            ILatteModel first = Open(false);
            first.AutoLockItems = true;
            IActivityDay day = first.GetDay(date).ActivityDay;
            // Reading the day leaves it locked together with the category dictionary and the
            // day-view side pane descriptor.
            Assert.Contains((IModelItem)first.CategoryDictionary, first.LockedItems);
            Assert.Contains((IModelItem)day, first.LockedItems);
            Assert.Contains((IModelItem)first.DayViewSidePaneDescriptor, first.LockedItems);
            ILatteModel second = Open(false);
            second.AutoLockItems = true;
            // The second model loads the same day, but because the first model holds it, the day
            // ends up in LockFailedItems.
            IActivityDay failed = second.GetDay(date).ActivityDay;
            Assert.Contains((IModelItem)failed, second.LockFailedItems);

            // Two commits in a row while the lock is held. The title the third model reads below
            // shows that the second commit was written, not only the first.
            day.Activities[0].Title = "Call";
            first.Commit();
            day.Activities[0].Title = "Meeting";
            first.Commit();
            // A copy is iterated because clearing Locked takes each item out of LockedItems, as
            // the Assert.Empty below shows.
            foreach (IModelItem item in new List<IModelItem>(first.LockedItems))
                item.Locked = false;
            Assert.Empty(first.LockedItems);
            // Once the first model has let go, the second model's day can take the lock it failed
            // to get earlier. It is released again so the third model can lock.
            failed.Locked = true;
            Assert.Contains((IModelItem)failed, second.LockedItems);
            failed.Locked = false;
            ILatteModel third = Open(false);
            third.AutoLockItems = true;
            // The third model sees Meeting from the second commit and takes locks of its own.
            Assert.Equal("Meeting", third.GetDay(date).ActivityDay.Activities[0].Title);
            Assert.NotEmpty(third.LockedItems);
        }

        [Fact]
        public void AnItemCreatedOverAnotherModelsNewFileIsSavedThroughItsLock()
        {
            Open().Commit();
            // The first model reads while no report configuration file exists, so its
            // ReportConfiguration is null.
            ILatteModel first = Open(false);
            first.AutoLockItems = true;
            Assert.Null(first.ReportConfiguration);
            ILatteModel second = Open(false);
            // The second model, without AutoLockItems, creates and commits a report configuration,
            // so the file now exists even though the first model never loaded it.
            second.ReportConfiguration = second.CreateReportConfiguration(true);
            second.Commit();

            // The first model then creates its own configuration over that file. After the commit
            // it is Locked, and a third model's attempt to lock the same item fails.
            IReportConfiguration configuration = first.CreateReportConfiguration(true);
            first.ReportConfiguration = configuration;
            first.Commit();
            Assert.True(((IModelItem)configuration).Locked);
            ILatteModel third = Open(false);
            third.AutoLockItems = true;
            Assert.Contains((IModelItem)third.ReportConfiguration, third.LockFailedItems);
        }
    }
}
