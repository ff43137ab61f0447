/*
 * Adds an activity to a list as an undoable command. On the first Execute, LazyInit fixes the
 * insert position, where a negative index means append. It also works out the new entry's start
 * and end times from the neighbouring entries, the current clock and the TimeAdjustmentMode, and
 * keeps them in fields so that every redo inserts with the same values. Execute may move the
 * predecessor's end time to the new start before inserting a copy. Unexecute removes the entry at
 * the same index and puts back the predecessor's end time saved during the calculation, so it
 * needs a prior Execute.
 */
using System;
using FenteNor.Latte.Model;
using FenteNor.Cafe.Commands;
using FenteNor.Cafe.Model;
using System.Diagnostics.CodeAnalysis;

namespace FenteNor.Latte.Commands {
	public class CreateActivityCommand: AbstractCommand {
		/// <summary>
		/// An insertIndex of -1 appends at the end; the time calculation can still turn
		/// allowTimeAdjustment off even when true is passed here.
		/// </summary>
		public CreateActivityCommand(IListMapModelItem<IActivity> activities, IActivity activity, DateTime dayDate, TimeAdjustmentMode timeAdjustmentMode, bool allowTimeAdjustment = true, int insertIndex = -1) {
			this.activities = activities;
			this.activity = activity;
			this.dayDate = dayDate;
			this.timeAdjustmentMode = timeAdjustmentMode;
			this.allowTimeAdjustment = allowTimeAdjustment;
			this.insertIndex = insertIndex;
		}
 		public override void Execute() {
			this.LazyInit();
			if(this.allowTimeAdjustment) {
				IActivity activityBefore = null;

				Boolean allowTimeAdjustment = this.allowTimeAdjustment;
				// Only a new entry that has a predecessor changes another entry: the predecessor
				// then ends where the new one starts, which closes a predecessor that is still
				// running.
				if(0 < this.insertIndex && allowTimeAdjustment && 0 <= this.insertIndex) {
					activityBefore = this.activities[this.insertIndex - 1];
					activityBefore.EndTime = startTimeOfNewActivity;
				}
			}

			// A new copy is inserted each time, so the caller's activity object is never placed in
			// the list; it keeps the activity's id, so later commands find it again after a redo.
			IActivity activityCopy = activity.CreateCopy(CopyMode.OptionDuplicate) as IActivity;
			activityCopy.StartTime = startTimeOfNewActivity;
			activityCopy.EndTime = endTimeOfNewActivity;
			this.activities.Insert(this.insertIndex, activityCopy);
		}
		
		public override void Unexecute() {
			// The new entry is still at insertIndex as long as the list has not changed since
			// Execute; the predecessor's end is restored only in the cases where Execute could
			// have moved it.
			this.activities.RemoveAt(this.insertIndex);
			if(this.allowTimeAdjustment && 0 < this.insertIndex) {
				IActivity activityBefore = null;

				if(0 <= this.insertIndex) {
					activityBefore = this.activities[this.insertIndex - 1];
					activityBefore.EndTime = endTimeOfActivityBefore;
				}
			}		
		}
		
		public Int32 InsertIndex {
			get { return this.insertIndex; }
		}
		
		private void LazyInit() {
			if(!this.lazyInitCalled) {
				// Turning -1 into Count only once keeps the same index for every redo.
				if(this.insertIndex < 0) {
					this.insertIndex = this.activities.Count;
				}
				CalculateStartAndEndTimes(this.activities, this.insertIndex);
				this.lazyInitCalled = true;
			}
		}

		/// <summary>
		/// Inserting in the middle fills the gap from the previous entry's end (or, at the front,
		/// the next entry's start) up to the next entry's start.
		/// </summary>
		private void CalculateStartAndEndTimes(IListMapModelItem<IActivity> activities, Int32 insertIndex) {
			if(insertIndex < activities.Count) { // insert somewhere
				IActivity activityAfter = activities[insertIndex];
				if(0 < insertIndex) {
					IActivity activityBefore = activities[insertIndex - 1];
					this.startTimeOfNewActivity = activityBefore.EndTime;
					// A gap bounded on both sides needs no neighbour to be adjusted.
					this.allowTimeAdjustment = false;
				}
				else {
					this.startTimeOfNewActivity = activityAfter.StartTime;
				}
				
				this.endTimeOfNewActivity = activityAfter.StartTime;
				if(this.timeAdjustmentMode == TimeAdjustmentMode.Off) {
					this.allowTimeAdjustment = false;
				}
			}
			else { // add to end
				if(0 < insertIndex) {
					DateTime pointInTime = DateTime.Now;
					IActivity activityBefore = activities[insertIndex - 1];
					DateTime? startTimeOfActivityBefore = activityBefore.StartTime;
					DateTime? endTimeOfActivityBefore = activityBefore.EndTime;
				
					// No end time marks an entry still running; AdjustNextActivity starts right after
					// a finished predecessor.
					if(this.timeAdjustmentMode == TimeAdjustmentMode.AdjustNextActivity && activityBefore.EndTime.HasValue) {
						this.startTimeOfNewActivity = endTimeOfActivityBefore;
					}
					else {
						// A running predecessor (no end) gives its start time as the base; a
						// finished one gives its end time.
						DateTime? sTimeForNewActivity = !activityBefore.EndTime.HasValue ? startTimeOfActivityBefore : endTimeOfActivityBefore;
						
						if(sTimeForNewActivity.HasValue) {
							// Use current pointInTime or move it to next day for point sTimeForNewActivity
							TimeSpan oneDay = TimeSpan.FromDays(1.0);
							DateTime? endTimeOfActivityBeforePlusOneDay = new DateTime?(sTimeForNewActivity.Value + oneDay);

							// Example: with a base of 09:00 today and a clock of 10:30, the start
							// is 10:30; a base later than now on the same day is kept.
							if(sTimeForNewActivity.Value.Year == pointInTime.Year && sTimeForNewActivity.Value.Month == pointInTime.Month && sTimeForNewActivity.Value.Day == pointInTime.Day) {
								// regular case if beginning of last activity is same day as pointInTime, inc a case at midnight before next day
								this.startTimeOfNewActivity = sTimeForNewActivity < pointInTime ? pointInTime : sTimeForNewActivity;
							}
							else if(endTimeOfActivityBeforePlusOneDay.Value.Year == pointInTime.Year && endTimeOfActivityBeforePlusOneDay.Value.Month == pointInTime.Month && endTimeOfActivityBeforePlusOneDay.Value.Day == pointInTime.Day && !this.keepSameDay) {
								// special case if timer is left runnning overnight
								this.startTimeOfNewActivity = pointInTime; // take new time instead
							}
							else {
								this.startTimeOfNewActivity = sTimeForNewActivity;
							}

							if(activityBefore.EndTime.HasValue && this.timeAdjustmentMode == TimeAdjustmentMode.Off) {
								this.allowTimeAdjustment = false;
							}
						}
						else {
							this.startTimeOfNewActivity = pointInTime;
						}
					}
					
					// Example: a start of 09:00:00 that equals the predecessor's start becomes
					// 09:00:01.
					if(activityBefore.StartTime == this.startTimeOfNewActivity ) { // Ensure unique start times for activities
						this.startTimeOfNewActivity = startTimeOfNewActivity + TimeSpan.FromSeconds(1);
					}
				}
				else {
					DateTime pointInTime = DateTime.Now;
					// In an empty list, the start is the day of dayDate with the current hour,
					// minute and second, and sub-second parts are dropped.
					this.startTimeOfNewActivity = new DateTime(this.dayDate.Year, this.dayDate.Month, this.dayDate.Day, pointInTime.Hour, pointInTime.Minute, pointInTime.Second);
				}

				// An appended entry has no end time, so it counts as running.
				this.endTimeOfNewActivity = null;
				if(0 < activities.Count) {
					// To support unexecute for time adjustment reasons
					IActivity lastActivity = activities[activities.Count-1];
					// When appending, the last entry is the predecessor, so this is the value
					// Unexecute puts back.
					this.endTimeOfActivityBefore = lastActivity.EndTime;
				}
			}
		}
		
		private Boolean allowTimeAdjustment = true;
		private Int32 insertIndex = -1;
		private IListMapModelItem<IActivity> activities;
		private IActivity activity;
		private TimeAdjustmentMode timeAdjustmentMode;

		private DateTime? startTimeOfNewActivity;
		private DateTime? endTimeOfNewActivity;
		
		private Boolean keepSameDay;
		
		private DateTime dayDate;

		private DateTime? endTimeOfActivityBefore;
		
		private Boolean lazyInitCalled;
	}
}
