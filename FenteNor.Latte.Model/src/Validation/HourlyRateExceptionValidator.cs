/*
 * Checks that an hourly rate exception has at least one condition limiting when it applies: a
 * schedule, a work type or an activity flag. If none is set, it builds a failed result and can
 * throw it as a ValidationException.
 */
using System;

namespace FenteNor.Latte.Model.Validation
{
	public class HourlyRateExceptionValidator : FenteNor.Cafe.Model.Validation.IModelItemValidator
	{
		#region Methods

		public FenteNor.Cafe.Model.Validation.ValidationResult Validate(FenteNor.Cafe.Model.IModelItem item, System.Boolean throwException) 
		{
			FenteNor.Cafe.Model.Validation.ValidationResult result = null;

			// Items that are not IHourlyRateException are not checked, and the method returns null
			// for them.
			IHourlyRateException hourlyRateException = item as IHourlyRateException;
			if (hourlyRateException != null)
			{
				// Both ends must be set: both days other than Unspecified, or both times non-zero. A
				// range starting at midnight (TimeSpan.Zero) never counts as a schedule.
				bool scheduleConditionFlag = 
					(hourlyRateException.StartDayOfWeek != TipDayOfWeek.Unspecified && 
					hourlyRateException.EndDayOfWeek != TipDayOfWeek.Unspecified) ||
					(hourlyRateException.StartTime != TimeSpan.Zero &&
					hourlyRateException.EndTime != TimeSpan.Zero);

				bool worktypeConditionFlag = (!String.IsNullOrEmpty(hourlyRateException.WorkTypeId));
				bool activityFlagConditionFlag =
					(hourlyRateException.ActivityFlag1 != LatteFlagState.Unspecified || hourlyRateException.ActivityFlag2 != LatteFlagState.Unspecified);

				// One condition is enough. For example, a work type id alone, with no days, times
				// or flags, passes and leaves result null.
				if (!scheduleConditionFlag && !worktypeConditionFlag && !activityFlagConditionFlag)
				{
                    result = new FenteNor.Cafe.Model.Validation.ValidationResult("ErrorNoHourlyRateCondition", false);
					// When throwException is false, the failed result is returned to the caller
					// instead.
					if (throwException)
					{
						throw new FenteNor.Cafe.Model.Exceptions.ValidationException(item, result);
					}
				}
			}
			return result;
		}

		#endregion
	}
}
