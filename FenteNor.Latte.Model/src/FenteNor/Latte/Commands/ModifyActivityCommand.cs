/*
 * Replaces the fields of one activity in a keyed list with those of a new activity, as a command
 * that can be undone. Execute takes a copy of the original and its list position on its first run,
 * copies the new values in, and may move the previous activity's end time and the next activity's
 * start time so they meet the new start and end. Unexecute copies the saved original back and
 * resets only the neighbour times that Execute changed. Execute has to run before Unexecute,
 * because the copy and the index are set in LazyInit.
 */
using System;


using FenteNor.Cafe.Model;
using FenteNor.Cafe.Commands;
using FenteNor.Latte;
using FenteNor.Latte.Model;

namespace FenteNor.Latte.Commands
{
    public class ModifyActivityCommand : AbstractCommand
    {
        private bool allowTimeAdjustment = true;

        /// <summary>
        /// Position of the edited activity in the list; stays -1 until LazyInit sets it.
        /// </summary>
        private int modifyIndex = -1;

        public ModifyActivityCommand(IListMapModelItem<IActivity> activities, IActivity activity, string activityId, bool allowTimeAdjustment = true)
        {
            this.activities = activities;
            this.activityNew = activity;
            this.activityId = activityId;

            this.allowTimeAdjustment = allowTimeAdjustment;
        }

        public override void Execute()
        {
            // LazyInit acts only once, so a later Execute after an undo keeps the first copy and
            // index.
            LazyInit();

            IActivity activity = activities[activityId];
            activity.UpdateFrom(activityNew, 
                UpdateMode.Unspecified);

            if (allowTimeAdjustment == true)
            {
                IActivity oldActivity = null;

                IActivity newActivity = null;
                // At index 0 this test is 0 <= -1, so there is no previous activity to adjust.
                if (0 <= modifyIndex - 1)
                {
                    oldActivity = activities[modifyIndex - 1];
                    // The old end time is saved before the check so that Unexecute can put it
                    // back.
                    endTimeOfActivityBefore = oldActivity.EndTime;
                    if (endTimeOfActivityBefore != activityNew.StartTime)
                    {
                        oldActivity.EndTime = activityNew.StartTime;
                        activityBeforeChanged = true;
                    }
                }
                // For the last item modifyIndex + 1 equals Count, so no following activity is
                // adjusted.
                if (modifyIndex + 1 < activities.Count)
                {
                    newActivity = activities[modifyIndex + 1];
                    startTimeOfActivityAfter = newActivity.StartTime;
                    if (startTimeOfActivityAfter != activityNew.EndTime)
                    {
                        newActivity.StartTime = activityNew.EndTime;
                        activityAfterChanged = true;
                    }
                }
            }
        }

        public override void Unexecute()
        {
            IActivity activity = activities[activityId];
            activity.UpdateFrom(activityOld, 
                UpdateMode.Unspecified);

            if (allowTimeAdjustment == true)
            {
                IActivity oldActivity = null;

                IActivity newActivity = null;
                // The flags limit the undo to neighbours whose times Execute actually moved.
                if (activityBeforeChanged == true && 0 <= modifyIndex - 1)
                {
                    oldActivity = activities[modifyIndex - 1];
                    oldActivity.EndTime = endTimeOfActivityBefore;
                }
                if (activityAfterChanged == true && modifyIndex + 1 < activities.Count)
                {
                    newActivity = activities[modifyIndex + 1];
                    newActivity.StartTime = startTimeOfActivityAfter;
                }
            }
        }

        private void LazyInit()
        {
            if (lazyInitCalled == false)
            {
                IActivity activity = activities[activityId];
                modifyIndex = activities.IndexOf(activity);
                // This working copy is the state that Unexecute copies back into the activity.
                activityOld = activity.CreateCopy(CopyMode.OptionWorkingCopy) as IActivity;

                lazyInitCalled = true;
            }
        }

        private IListMapModelItem<IActivity> activities;

        private IActivity activityNew;
        private IActivity activityOld;
        private DateTime? endTimeOfActivityBefore = null;
        private DateTime? startTimeOfActivityAfter = null;
        private bool activityBeforeChanged = false;
        private bool activityAfterChanged = false;

        private bool lazyInitCalled = false;
        private string activityId;
    }
}
