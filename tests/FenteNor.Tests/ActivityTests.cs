/*
 * Tests activities on an activity day: create, modify and delete commands with their time
 * adjustment of neighbouring activities, undo and redo through CommandHistory, duration and
 * entry-type rules, and saving and reading back through a committed and reopened model. Most tests
 * start from CreateDay, which fills the fixed date with three touching one-hour activities. They
 * compare lists through the Titles and Times helpers.
 */
using System;

using FenteNor.Cafe.Commands;
using FenteNor.Cafe.Model;
using FenteNor.Latte.Commands;
using FenteNor.Latte.Model;
using Xunit;

namespace FenteNor.Tests
{
    public class ActivityTests : ModelTestBase
    {
        /// <summary>
        /// A fixed date keeps day ids and times predictable; its day id is 2024-03-05.
        /// </summary>
        private readonly DateTime date = new DateTime(2024, 3, 5);

        /// <summary>
        /// A day with activities A0 8-9, A1 9-10 and A2 10-11.
        /// </summary>
        private IActivityDay CreateDay(ILatteModel model)
        {
            IActivityDay day = model.GetDay(date, true, false, true).ActivityDay;
            for (int i = 0; i < 3; i++)
            {
                IActivity activity = day.CreateActivity();
                activity.Title = "A" + i;
                // The loop with i = 0, 1, 2 gives 8-9, 9-10 and 10-11, in time order with no gaps.
                activity.StartTime = date.AddHours(8 + i);
                activity.EndTime = date.AddHours(9 + i);
                day.Activities.Add(activity);
            }
            return day;
        }

        private static string Titles(IListMapModelItem<IActivity> activities)
        {
            // Titles are joined by single spaces and trimmed, so the three created activities give
            // "A0 A1 A2" and an empty list gives an empty string.
            string titles = "";
            foreach (IActivity activity in activities)
                titles += activity.Title + " ";
            return titles.Trim();
        }

        [Fact]
        public void CommandsThroughHistoryAreSavedAndReadBack()
        {
            ILatteModel model = Open();
            IActivityDay day = CreateDay(model);
            CommandHistory history = new CommandHistory(10);
            int changes = 0;
            // Counts HistoryChanged events; the Do, Undo and Redo below must raise one each,
            // giving 3.
            history.HistoryChanged += (sender, e) => changes++;

            IActivity added = day.CreateActivity();
            added.Title = "N";
            // The assertion after this shows the new activity N placed at index 1, between A0 and
            // A1.
            IModelItemCommand create = new CreateActivityCommand(day.Activities, added, date, TimeAdjustmentMode.AdjustPreviousActivity, true, 1);
            create.Execute();
            // The caller executes the command and then records it; Undo and Redo hand back the
            // command, which the caller runs again.
            history.Do(create);
            Assert.Equal("A0 N A1 A2", Titles(day.Activities));

            history.Undo(false).Unexecute();
            Assert.Equal("A0 A1 A2", Titles(day.Activities));
            Assert.True(history.IsForwardable);
            history.Redo(false).Execute();
            Assert.False(history.IsForwardable);
            Assert.True(history.IsBackable);
            Assert.Equal(3, changes);

            // After the redo the list is A0 N A1 A2: A1 at index 2 is renamed M, and A2 at index 3
            // is deleted with no time adjustment, leaving "A0 N M".
            IActivity changed = day.Activities[2].CreateCopy(CopyMode.OptionWorkingCopy) as IActivity;
            changed.Title = "M";
            // The working copy carries the new values; the item to change is found by the id of
            // the live item at index 2.
            IModelItemCommand modify = new ModifyActivityCommand(day.Activities, changed, day.Activities[2].Id, false);
            modify.Execute();
            history.Do(modify);
            IModelItemCommand delete = new DeleteActivityCommand(day.Activities, day.Activities[3].Id, TimeAdjustmentMode.Off, true);
            delete.Execute();
            history.Do(delete);
            Assert.Equal("A0 N M", Titles(day.Activities));

            ILatteModel reopened = CommitAndReopen(model);
            IActivityDay read = reopened.GetDay(date).ActivityDay;
            Assert.Equal("A0 N M", Titles(read.Activities));
            // M, formerly A1, still starts at 9:00 after the insert, the changes and the reload.
            Assert.Equal(date.AddHours(9), read.Activities[2].StartTime);
            Assert.Equal(date, reopened.ActivityDays.DateOfLastActivityDay);
        }

        /// <summary>
        /// Deleting A1 (9-10): AdjustPreviousActivity stretches A0 to 10, AdjustNextActivity moves
        /// A2's start to 9, and Off leaves the 9-10 gap.
        /// </summary>
        [Theory]
        [InlineData(TimeAdjustmentMode.AdjustPreviousActivity, "8-10 10-11")]
        [InlineData(TimeAdjustmentMode.AdjustNextActivity, "8-9 9-11")]
        [InlineData(TimeAdjustmentMode.Off, "8-9 10-11")]
        public void DeleteAdjustsTheNeighbourAndUndoRestoresIt(TimeAdjustmentMode mode, string expected)
        {
            IActivityDay day = CreateDay(Open());
            // A snapshot taken before the delete, so the test can check that undo restores the
            // neighbour exactly.
            string before = Times(day.Activities);
            IModelItemCommand delete = new DeleteActivityCommand(day.Activities, day.Activities[1].Id, mode, true);
            delete.Execute();
            Assert.Equal(expected, Times(day.Activities));
            delete.Unexecute();
            Assert.Equal(before, Times(day.Activities));
            // Undo also puts A1 back at its old position.
            Assert.Equal("A0 A1 A2", Titles(day.Activities));
        }

        private static string Times(IListMapModelItem<IActivity> activities)
        {
            string times = "";
            foreach (IActivity activity in activities)
                times += activity.StartTime.Value.Hour + "-" + activity.EndTime.Value.Hour + " ";
            return times.Trim();
        }

        [Fact]
        public void ModifyMovesTheNeighboursAndUndoRestoresThem()
        {
            IActivityDay day = CreateDay(Open());
            IActivity changed = day.Activities[1].CreateCopy(CopyMode.OptionWorkingCopy) as IActivity;
            // A1 moves to 9:30-10:30; with the last argument true, the assertions show A0's end
            // and A2's start following it.
            changed.StartTime = date.AddHours(9.5);
            changed.EndTime = date.AddHours(10.5);
            IModelItemCommand modify = new ModifyActivityCommand(day.Activities, changed, changed.Id, true);
            modify.Execute();
            Assert.Equal(date.AddHours(9.5), day.Activities[0].EndTime);
            Assert.Equal(date.AddHours(10.5), day.Activities[2].StartTime);
            Assert.Equal("09:30 - 10:30", day.Activities[1].TimeDisplayText);
            modify.Unexecute();
            // Undo restores all three whole-hour ranges, the neighbours included.
            Assert.Equal("8-9 9-10 10-11", Times(day.Activities));
            // Executing again after the undo applies the same change a second time.
            modify.Execute();
            Assert.Equal(date.AddHours(10.5), day.Activities[1].EndTime);
        }

        [Theory]
        [InlineData(TimeAdjustmentMode.AdjustPreviousActivity)]
        [InlineData(TimeAdjustmentMode.AdjustNextActivity)]
        [InlineData(TimeAdjustmentMode.Off)]
        public void AppendingStartsARunningActivity(TimeAdjustmentMode mode)
        {
            IActivityDay day = CreateDay(Open());
            // The new activity ends up at index 3, after A2, and its null EndTime shows it is left
            // running.
            IModelItemCommand create = new CreateActivityCommand(day.Activities, day.CreateActivity(), date, mode);
            create.Execute();
            IActivity last = day.Activities[3];
            IActivity before = day.Activities[2];
            Assert.Null(last.EndTime);
            // Only AdjustNextActivity is checked for a start of 11:00, A2's end. In
            // AdjustPreviousActivity, A2's end equals the new start; in the other modes A2 keeps
            // its 11:00 end.
            if (mode == TimeAdjustmentMode.AdjustNextActivity)
                Assert.Equal(date.AddHours(11), last.StartTime);
            if (mode == TimeAdjustmentMode.AdjustPreviousActivity)
                Assert.Equal(last.StartTime, before.EndTime);
            else
                Assert.Equal(date.AddHours(11), before.EndTime);
            // Undo removes the new activity and leaves A2 with its 11:00 end.
            create.Unexecute();
            Assert.Equal(date.AddHours(11), day.Activities[2].EndTime);
            Assert.Equal(3, day.Activities.Count);
        }

        [Fact]
        public void ReplacingTheLastActivityMovesTheLastItemFlag()
        {
            IActivityDay day = CreateDay(Open());
            IActivity last = day.Activities[2];
            IActivity replacement = day.CreateActivity();
            int changes = 0;
            day.Activities.CollectionChanged += (sender, e) => changes++;
            // Assigning through the indexer replaces the item in one change event and moves
            // IsLastItem from the old last item to the new one.
            day.Activities[2] = replacement;
            Assert.True(replacement.IsLastItem);
            Assert.False(last.IsLastItem);
            Assert.Equal(1, changes);
        }

        [Fact]
        public void RunningActivityLastsUntilNow()
        {
            IActivityDay day = Open().GetDay(DateTime.Today, true, false, true).ActivityDay;
            IActivity activity = day.CreateActivity();
            // With no end time the duration is measured up to now; the 59 to 61 minute range
            // allows for the clock moving during the test.
            activity.StartTime = DateTime.Now.AddHours(-1);
            activity.EndTime = null;
            Assert.InRange(activity.Duration.Value.TotalMinutes, 59, 61);
            // With an end time the duration is exact: 30 minutes.
            activity.EndTime = activity.StartTime.Value.AddMinutes(30);
            Assert.Equal(TimeSpan.FromMinutes(30), activity.Duration);
        }

        [Fact]
        public void EntryTypesClearWhatTheyDoNotUse()
        {
            // Each entry type keeps its own values and clears the others: StartTimeEndTime drops
            // the fixed cost, Duration drops the start time, and FixedCost drops the duration.
            IActivityDay day = CreateDay(Open());
            IActivity activity = day.Activities[0];
            activity.FixedCostCents = 500;
            activity.EntryType = ActivityEntryType.StartTimeEndTime;
            activity.ClearPropertiesByEntryType();
            Assert.Null(activity.FixedCostCents);
            Assert.NotNull(activity.StartTime);

            activity.EntryType = ActivityEntryType.Duration;
            activity.Duration = TimeSpan.FromMinutes(45);
            activity.ClearPropertiesByEntryType();
            Assert.Null(activity.StartTime);
            Assert.Equal(TimeSpan.FromMinutes(45), activity.Duration);

            activity.EntryType = ActivityEntryType.FixedCost;
            activity.FixedCostCents = 700;
            activity.ClearPropertiesByEntryType();
            Assert.Equal(700, activity.FixedCostCents);
            Assert.Null(activity.Duration);
        }

        [Fact]
        public void RedoOfACreateAndOfAModifyOfItFindsTheSameActivity()
        {
            IActivityDay day = Open().GetDay(date, true, false, true).ActivityDay;
            CommandHistory history = new CommandHistory(10);
            IActivity call = day.CreateActivity();
            call.Title = "Call";
            IModelItemCommand create = new CreateActivityCommand(day.Activities, call, date, TimeAdjustmentMode.Off);
            create.Execute();
            history.Do(create);
            IActivity changed = day.Activities[0].CreateCopy(CopyMode.OptionWorkingCopy) as IActivity;
            changed.EndTime = date.AddHours(10);
            IModelItemCommand modify = new ModifyActivityCommand(day.Activities, changed, changed.Id, false);
            modify.Execute();
            history.Do(modify);
            // Two undos, then two redos. The redone modify must find the activity that the redone
            // create put back, so the result has both the title and the 10:00 end.
            history.Undo(false).Unexecute();
            history.Undo(false).Unexecute();
            history.Redo(false).Execute();
            history.Redo(false).Execute();
            Assert.Equal("Call", day.Activities[0].Title);
            Assert.Equal(date.AddHours(10), day.Activities[0].EndTime);
        }

        [Fact]
        public void AmountsThatAreNotSetReadBackAsNone()
        {
            ILatteModel model = Open();
            IActivityDay day = CreateDay(model);
            IActivity travel = day.CreateActivity();
            travel.EntryType = ActivityEntryType.FixedCost;
            travel.FixedCostCents = 1250;
            travel.FixedCostQuantityHundredths = 150;
            travel.StartTime = null;
            travel.EndTime = null;
            day.Activities.Add(travel);
            IActivityDay read = CommitAndReopen(model).GetDay(date).ActivityDay;
            // A fixed-cost activity without times has an empty duration text, and an activity
            // whose fixed cost was never set reads back as null rather than 0.
            Assert.Equal("", read.Activities[3].DurationDisplayText);
            Assert.Equal(1250, read.Activities[3].FixedCostCents);
            Assert.Null(read.Activities[0].FixedCostCents);
        }

        [Fact]
        public void DayIdsAreDatesForCreatedAndLoadedDays()
        {
            ILatteModel model = Open();
            IActivityDay day = CreateDay(model);
            // A day's id is its date in yyyy-MM-dd form, and ConvertActivityDayIdToDate turns a
            // loaded day's id back into the date.
            Assert.Equal("2024-03-05", day.Id);
            ILatteModel reopened = CommitAndReopen(model);
            IActivityDay read = reopened.GetDay(date).ActivityDay;
            Assert.Equal(date, reopened.ActivityDays.ConvertActivityDayIdToDate(read.Id));
        }

        [Fact]
        public void GenericCommandsChangeAListAndUndo()
        {
            ICategoryDictionary dictionary = Open().CategoryDictionary;
            IProject project = dictionary.CreateProject();
            project.Name = "P1";
            IModelItemCommand create = new CreateModelItemCommand<IProject>(dictionary.Projects, project);
            create.Execute();
            Assert.True(dictionary.Projects.ContainsId(project.Id));
            // Unexecuting a create removes the project; executing it again adds the project back
            // for the steps that follow.
            create.Unexecute();
            Assert.False(dictionary.Projects.ContainsId(project.Id));
            create.Execute();

            IProject renamed = project.CreateCopy(CopyMode.OptionWorkingCopy) as IProject;
            renamed.Name = "P2";
            renamed.Comment = "Note";
            // Modify copies the working copy's values onto the item with the given id. Undo
            // restores the name and the comment, which reads as empty text, not null, when it was
            // never set.
            IModelItemCommand modify = new ModifyModelItemCommand<IProject>(dictionary.Projects, renamed, project.Id);
            modify.Execute();
            Assert.Equal("P2", dictionary.Projects[project.Id].Name);
            modify.Unexecute();
            Assert.Equal("P1", dictionary.Projects[project.Id].Name);
            Assert.Equal("", dictionary.Projects[project.Id].Comment);

            // Delete and its undo remove and restore the item by id.
            IModelItemCommand delete = new DeleteModelItemCommand<IProject>(dictionary.Projects, project);
            delete.Execute();
            Assert.False(dictionary.Projects.ContainsId(project.Id));
            delete.Unexecute();
            Assert.True(dictionary.Projects.ContainsId(project.Id));
        }
    }
}
