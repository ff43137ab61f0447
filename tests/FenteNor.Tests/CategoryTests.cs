/*
 * Tests the category dictionary and calendar days. Each kind of category and each hourly rate
 * exception must survive a commit and reopen, and long names and copy comparison follow parents
 * and ids. Validators refuse what each check is written to refuse unless validation is off, a
 * shared dictionary folder is kept apart from the user's own data, and calendar days are stored
 * per year and joined into GetDay. ErrorOf turns a refused setter into the error code it threw.
 */
using System;
using System.IO;

using FenteNor.Cafe.Model;
using FenteNor.Cafe.Model.Exceptions;
using FenteNor.Cafe.Model.Validation;
using FenteNor.Latte.Model;
using FenteNor.Latte.Model.Constants;
using Xunit;

namespace FenteNor.Tests
{
    public class CategoryTests : ModelTestBase
    {
        [Fact]
        public void CategoriesAreSavedAndReadBack()
        {
            ILatteModel model = Open();
            ICategoryDictionary dictionary = model.CategoryDictionary;
            IPerson person = dictionary.CreatePerson();
            person.FirstName = "Ann";
            dictionary.Persons.Add(person);
            ILeaveType leaveType = dictionary.CreateLeaveType();
            leaveType.Name = "Sabbatical";
            dictionary.LeaveTypes.Add(leaveType);
            ICollaborationType collaborationType = dictionary.CreateCollaborationType();
            collaborationType.Name = "Pair";
            dictionary.CollaborationTypes.Add(collaborationType);
            IWorkType workType = dictionary.CreateWorkType();
            workType.Name = "Cooking";
            dictionary.WorkTypes.Add(workType);
            IHourlyRate rate = dictionary.CreateHourlyRate();
            rate.Name = "Standard";
            rate.Rate = 12.5m;
            rate.CurrencySymbol = "EUR";
            dictionary.HourlyRates.Add(rate);
            IHourlyRateException night = rate.CreateHourlyRateException();
            night.Rate = 20m;
            night.StartTime = new TimeSpan(22, 0, 0);
            // The night exception runs from 22:00 to 23:30; only its rate and end time are checked
            // after reading back.
            night.EndTime = new TimeSpan(23, 30, 0);
            rate.HourlyRateExceptions.Add(night);
            IProject project = dictionary.CreateProject();
            project.Name = "Apollo";
            dictionary.Projects.Add(project);
            // The project is removed again before the commit, so the read-back dictionary must not
            // contain it.
            dictionary.Projects.Remove(project);

            ICategoryDictionary read = CommitAndReopen(model).CategoryDictionary;
            Assert.Equal("Ann", read.Persons[person.Id].FirstName);
            Assert.Equal("Sabbatical", read.LeaveTypes[leaveType.Id].Name);
            Assert.Equal("Pair", read.CollaborationTypes[collaborationType.Id].Name);
            Assert.Equal("Cooking", read.WorkTypes[workType.Id].Name);
            Assert.Equal("EUR", read.HourlyRates[rate.Id].CurrencySymbol);
            IHourlyRateException readNight = read.HourlyRates[rate.Id].HourlyRateExceptions[night.Id];
            Assert.Equal(20m, readNight.Rate);
            Assert.Equal(new TimeSpan(23, 30, 0), readNight.EndTime);
            Assert.False(read.Projects.ContainsId(project.Id));
        }

        [Fact]
        public void RateExceptionWeekdaysAreSavedAndReadBack()
        {
            ILatteModel model = Open();
            IHourlyRate rate = model.CategoryDictionary.CreateHourlyRate();
            rate.Name = "Standard";
            model.CategoryDictionary.HourlyRates.Add(rate);
            IHourlyRateException weekend = rate.CreateHourlyRateException();
            // A weekday range from Saturday to Sunday with the public-holiday flag set; only the
            // two days are checked after reading back.
            weekend.StartDayOfWeek = TipDayOfWeek.Saturday;
            weekend.EndDayOfWeek = TipDayOfWeek.Sunday;
            weekend.IsPublicHoliday = true;
            weekend.Rate = 25m;
            rate.HourlyRateExceptions.Add(weekend);
            IHourlyRateException read = CommitAndReopen(model).CategoryDictionary.HourlyRates[rate.Id].HourlyRateExceptions[weekend.Id];
            Assert.Equal(TipDayOfWeek.Saturday, read.StartDayOfWeek);
            Assert.Equal(TipDayOfWeek.Sunday, read.EndDayOfWeek);
        }

        [Fact]
        public void ACategoryWithoutAParentIdIsNamedByItsName()
        {
            ICategoryDictionary dictionary = Open().CategoryDictionary;
            IWorkType workType = dictionary.CreateWorkType();
            workType.Name = "Cooking";
            // Without a parent, the long name is the name itself.
            Assert.Equal("Cooking", workType.LongName);
            Assert.Null(workType.ParentCategory);
        }

        [Fact]
        public void CategoriesThatAreEachOthersParentStillHaveALongName()
        {
            ICategoryDictionary dictionary = Open().CategoryDictionary;
            IProject a = dictionary.CreateProject();
            a.Name = "A";
            dictionary.Projects.Add(a);
            IProject b = dictionary.CreateProject();
            b.Name = "B";
            dictionary.Projects.Add(b);
            a.ParentCategoryId = b.Id;
            b.ParentCategoryId = a.Id;
            // a and b are each other's parent. The long name is the parent's name, a dot and the
            // item's own name, and the walk up the parents ends rather than going round the cycle.
            Assert.Equal("B.A", a.LongName);
        }

        [Fact]
        public void CopiesCompareByTheirItemsAndIds()
        {
            ICategoryDictionary dictionary = Open().CategoryDictionary;
            ICategoryDictionary copy = dictionary.CreateCopy(CopyMode.OptionWorkingCopy) as ICategoryDictionary;
            // A fresh working copy compares equal to the dictionary it came from.
            Assert.True(dictionary.CompareTo(copy, CompareMode.Unspecified));
            // Relies on a new model holding at least one work type; the replacement has the same
            // name but a new id, which makes the two dictionaries unequal.
            IWorkType replaced = copy.WorkTypes[0];
            copy.WorkTypes.Remove(replaced);
            IWorkType other = copy.CreateWorkType();
            other.Name = replaced.Name;
            copy.WorkTypes.Add(other);
            Assert.False(dictionary.CompareTo(copy, CompareMode.Unspecified));

            IProject project = dictionary.CreateProject();
            IModelProperty parentId = project.GetProperty(CategoryConstants.IdParentCategoryId);
            // Two different properties of one project compare unequal.
            Assert.False(parentId.CompareTo(project.GetProperty(ProjectType.HourlyRateIdPropId), CompareMode.Unspecified));
        }

        private static string ErrorOf(Action action)
        {
            // Fails the test unless the action throws a ValidationException, and returns the error
            // code of its validation result.
            ValidationException exception = Assert.Throws<ValidationException>(action);
            return exception.ValidationResult.ErrorCode;
        }

        [Fact]
        public void ValidatorsRefuseWhatTheyAreWrittenToRefuse()
        {
            ILatteModel model = Open();
            // OptionFull turns on the checks below, so property setters throw for refused values.
            model.ValidationMode = ValidationMode.OptionFull;
            ICategoryDictionary dictionary = model.CategoryDictionary;
            IProject project = dictionary.CreateProject();
            // A name of only a space counts as empty.
            Assert.Equal("ErrorNameEmpty", ErrorOf(() => project.Name = " "));
            project.Name = "Apollo";
            dictionary.Projects.Add(project);
            IProject other = dictionary.CreateProject();
            // A name already used by a project in the dictionary is refused for another project.
            Assert.Equal("ErrorNameAlreadyInUse", ErrorOf(() => other.Name = "Apollo"));

            DateTime date = new DateTime(2024, 1, 2);
            IActivity activity = model.GetDay(date, true, false, true).ActivityDay.CreateActivity();
            activity.StartTime = date.AddHours(10);
            Assert.Equal("ErrorEndTimeLessThanStartTime", ErrorOf(() => activity.EndTime = date.AddHours(9)));
            // A work type id is refused as a project id.
            Assert.Equal("ErrorUnknownProject", ErrorOf(() => activity.ProjectId = dictionary.WorkTypes[0].Id));
            activity.ProjectId = project.Id;
            activity.EndTime = date.AddHours(11);
            Assert.Equal("Apollo", activity.ProjectDisplayText);

            IHourlyRateException exception = dictionary.CreateHourlyRate().CreateHourlyRateException();
            IModelItemValidator itemValidator = exception.ItemType.Validator;
            // An hourly rate exception with no condition at all is refused; a weekday range is
            // enough for a null, that is passing, result.
            Assert.Equal("ErrorNoHourlyRateCondition", itemValidator.Validate(exception, false).ErrorCode);
            exception.StartDayOfWeek = TipDayOfWeek.Saturday;
            exception.EndDayOfWeek = TipDayOfWeek.Sunday;
            Assert.Null(itemValidator.Validate(exception, false));

            IReportConfiguration configuration = model.CreateReportConfiguration(true);
            model.ReportConfiguration = configuration;
            IReportUserGroup group = configuration.CreateReportUserGroup();
            // Report user and user group references must name users and groups that the
            // configuration knows.
            Assert.Equal("ErrorUnknownReportUser", ErrorOf(() => group.CreateReportUserReference("nobody")));
            IReportDescriptor descriptor = model.CreateReportViewSidePaneDescriptor(true).SidePaneTabDescriptors[0].CreateReportDescriptorList().CreateReportDescriptor();
            Assert.Equal("ErrorUnknownReportUserGroup", ErrorOf(() => descriptor.ReportUserGroupId = "nogroup"));
        }

        [Fact]
        public void WithChecksOffNothingIsRefused()
        {
            ILatteModel model = Open();
            // With validation off, even an empty name is kept.
            model.ValidationMode = ValidationMode.None;
            IProject project = model.CategoryDictionary.CreateProject();
            project.Name = "";
            Assert.Equal("", project.Name);
        }

        [Fact]
        public void ASharedDictionaryIsKeptApartFromTheUsersOwn()
        {
            // The shared folder sits next to the test folder and is deleted in finally, even when
            // an assertion fails.
            string shared = Folder + "-shared";
            Directory.CreateDirectory(shared);
            try
            {
                ILatteModel model = Open();
                model.CreateAndAddWeekdayDescriptors();
                model.GetWeekdayDescriptor(TipDayOfWeek.Monday).PlannedWorkingMinutes = 300;
                // The preference points the model at the shared folder; after the commit, the next
                // Open reads its category dictionary from there.
                model.UserPreferences.SetStringValue("Paths", "ConfigDataDirPathName", shared);
                model.Commit();

                ILatteModel sharedModel = Open();
                Assert.True(sharedModel.IsSharedCategoryDictionary);
                IProject project = sharedModel.CategoryDictionary.CreateProject();
                project.Name = "Shared";
                sharedModel.CategoryDictionary.Projects.Add(project);
                sharedModel.Commit();
                // The shared dictionary is written as TipConfiguration.xml in the shared folder.
                Assert.True(File.Exists(Path.Combine(shared, "TipConfiguration.xml")));

                ILatteModel reopened = Open(false);
                Assert.True(reopened.CategoryDictionary.Projects.ContainsId(project.Id));
                // The shared project shows in both CategoryDictionary and UserCategoryDictionary,
                // and the weekday's planned minutes from the first model are kept.
                Assert.True(((LatteModel)reopened).UserCategoryDictionary.Projects.ContainsId(project.Id));
                Assert.Equal(300, reopened.GetWeekdayDescriptor(TipDayOfWeek.Monday).PlannedWorkingMinutes);
            }
            finally
            {
                Directory.Delete(shared, true);
            }
        }

        [Fact]
        public void CalendarDaysAreSavedPerYearAndJoinedByGetDay()
        {
            ILatteModel model = Open();
            DateTime christmas = new DateTime(2024, 12, 25);
            ICalendarDay holiday = model.CalendarDays.CreateOrGetCalendarDay(christmas, true);
            holiday.IsHoliday = true;
            holiday.HolidayDuration = 100;
            holiday.Comment = "Christmas";
            ICalendarDay leave = model.CalendarDays.CreateOrGetCalendarDay(new DateTime(2024, 8, 1), true);
            leave.IsLeaveDay = true;
            leave.LeaveDayDuration = 240;
            ICalendarDay removed = model.CalendarDays.CreateOrGetCalendarDay(new DateTime(2024, 8, 2), true);
            // This day is created and removed before the commit, so it must not read back.
            model.CalendarDays.RemoveCalendarDay(removed);

            ILatteModel reopened = CommitAndReopen(model);
            // Calendar days are saved in a TipCal.xml inside a folder named after the year.
            Assert.True(File.Exists(Path.Combine(Folder, "2024", "TipCal.xml")));
            IDay day = reopened.GetDay(christmas);
            // A date with only a calendar day gives a day whose ActivityDay is null and whose
            // CalendarDay is set.
            Assert.Null(day.ActivityDay);
            Assert.True(day.CalendarDay.IsHoliday);
            // A holiday duration of 100 reads back in Percent units, and the leave of 240 in
            // Minutes.
            Assert.Equal(TipDayDurationUnit.Percent, day.CalendarDay.HolidayDurationUnit);
            Assert.Equal("Christmas", day.CalendarDay.Comment);
            ICalendarDay readLeave = reopened.CalendarDays.CreateOrGetCalendarDay(new DateTime(2024, 8, 1));
            Assert.True(readLeave.IsLeaveDay);
            Assert.Equal(TipDayDurationUnit.Minutes, readLeave.LeaveDayDurationUnit);
            // Without the true argument, CreateOrGetCalendarDay returns null for a date that has
            // no calendar day.
            Assert.Null(reopened.CalendarDays.CreateOrGetCalendarDay(new DateTime(2024, 8, 2)));
            // Unloading a loaded year reports true.
            Assert.True(reopened.CalendarDays.UnloadCalendarYear(reopened.CalendarDays.CreateOrGetCalendarYear(2024)));
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void HolidayAndLeaveFlagsSetAndClearInEitherOrder(bool holidayFirst)
        {
            ICalendarDay day = Open().CalendarDays.CreateOrGetCalendarDay(new DateTime(2024, 5, 1), true);
            // Whether IsHoliday is set first or second, both flags can be true at once, and
            // clearing either one leaves the other set.
            day.IsHoliday = holidayFirst;
            day.IsLeaveDay = true;
            day.IsHoliday = true;
            Assert.True(day.IsHoliday && day.IsLeaveDay);
            if (holidayFirst)
            {
                day.IsHoliday = false;
                Assert.True(day.IsLeaveDay);
                day.IsLeaveDay = false;
            }
            else
            {
                day.IsLeaveDay = false;
                Assert.True(day.IsHoliday);
                day.IsHoliday = false;
            }
            Assert.False(day.IsHoliday || day.IsLeaveDay);
        }
    }
}
