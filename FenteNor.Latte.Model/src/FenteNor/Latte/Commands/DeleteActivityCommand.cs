/*
 * Removes an activity, found by its id, as an undoable command. When time adjustment is allowed,
 * Execute first records the entry and its index. Depending on the TimeAdjustmentMode, it then lets
 * a neighbour cover the removed span by moving either the previous entry's end or the next entry's
 * start. It saves that neighbour's old value and sets a flag before removing the entry. Unexecute
 * reinserts the same object at the recorded index and restores whichever neighbour was changed, so
 * it must follow Execute.
 */
using System;
using FenteNor.Latte.Model;
using FenteNor.Cafe.Commands;
using FenteNor.Cafe.Model;

namespace FenteNor.Latte.Commands {
	public class DeleteActivityCommand: AbstractCommand {
		public DeleteActivityCommand(IListMapModelItem<IActivity> activities, String activityId, TimeAdjustmentMode timeAdjustmentMode, Boolean allowTimeAdjustment = true) {
			this.activities = activities;
			this.activityId = activityId;
			this.timeAdjustmentMode = timeAdjustmentMode;
			this.allowTimeAdjustment = allowTimeAdjustment;
		}

		public override void Execute() {
			// The entry is looked up by id on every Execute, so a redo uses that id's current
			// position in the list.
			this.activity = this.activities[this.activityId];
			this.index = this.activities.IndexOf(this.activity);
			if(this.allowTimeAdjustment) {
				IActivity activityBefore = null;
				IActivity activityAfter = null;
				
				if (0 < index) { // not first activity
					activityBefore = this.activities[this.index - 1];
					// An entry still running (no end time) leaves nothing for a neighbour to
					// cover.
					if (this.activity.EndTime.HasValue) {
						if (this.timeAdjustmentMode == TimeAdjustmentMode.AdjustPreviousActivity) {
							this.endTimeOfActivityBefore = activityBefore.EndTime;
							// AdjustPreviousActivity: the previous entry now ends where the deleted one ended.
							activityBefore.EndTime = activity.EndTime;
							this.activityBeforeChanged = true;
						} 
						else if (this.timeAdjustmentMode == TimeAdjustmentMode.AdjustNextActivity && index + 1 < activities.Count) {
							activityAfter = this.activities[this.index + 1];
							this.startTimeOfActivityAfter = activityAfter.StartTime;
							// The next entry takes over the deleted one's start time.
							activityAfter.StartTime = this.activity.StartTime;
							this.activityAfterChanged = true;
						}				
					}
				} else { // first activity
					// With no predecessor, AdjustPreviousActivity has nothing to extend; here even
					// a running entry hands its start time to the next one.
					if(this.index + 1 < this.activities.Count && this.timeAdjustmentMode == TimeAdjustmentMode.AdjustNextActivity) {
						activityAfter = this.activities[this.index + 1];
						this.startTimeOfActivityAfter = activityAfter.StartTime;
						// For the first entry under AdjustNextActivity, the next entry takes over its start
						// time.
						activityAfter.StartTime = this.activity.StartTime;
						this.activityAfterChanged = true;
					}
				}
			}
			this.activities.RemoveAt( this.index );
		}
				
		public override void Unexecute() {
			// Reinserting first puts the neighbours back at index-1 and index+1, the positions the
			// saved values belong to.
			this.activities.Insert(this.index, this.activity);
			if(this.allowTimeAdjustment) {
				IActivity activityBefore = null;
				IActivity activityAfter = null;
				
				if (0 < this.index) { // not first activity
					// Execute's branches set at most one of the two flags.
					if (this.activityBeforeChanged) {
						activityBefore = this.activities[this.index - 1];
						activityBefore.EndTime = this.endTimeOfActivityBefore;
					} 
					else if (this.activityAfterChanged) {
						activityAfter = this.activities[this.index + 1];
						activityAfter.StartTime = this.startTimeOfActivityAfter;
					}
				}
				else { // first activity
					if(this.index + 1 < this.activities.Count && this.activityAfterChanged) {
						activityAfter = this.activities[this.index + 1];
						activityAfter.StartTime = this.startTimeOfActivityAfter;
					}
				}
			}
		}
		
		private Boolean allowTimeAdjustment = true;
		private Int32 index = -1;
		private IListMapModelItem<IActivity> activities;
		private String activityId;
		private TimeAdjustmentMode timeAdjustmentMode;
		private IActivity activity;
		private DateTime? endTimeOfActivityBefore;
		private DateTime? startTimeOfActivityAfter;
		private Boolean activityBeforeChanged;
		private Boolean activityAfterChanged;
	}
}
