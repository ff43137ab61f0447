/*
 * Presents a category item as a work type. Each property is read and written through the base
 * class's property store, keyed by ids from WorkTypeConstants. Report-only and system status come
 * from comparing Id with well-known work type ids. Getters unbox the stored object directly, so a
 * null or differently typed value stored for a bool or enum property throws on read.
 */
using System;
using System.ComponentModel;
using FenteNor.Cafe.Model;
using FenteNor.Latte.Model;
using System.Xml.Serialization;
using FenteNor.Latte.Model.Constants;

namespace FenteNor.Latte.Model
{
	public class WorkType : FenteNor.Latte.Model.Category, FenteNor.Latte.Model.IWorkType
	{
		/// <summary>
		/// Both arguments go straight to Category; no work-type state is set here.
		/// </summary>
		public WorkType(FenteNor.Cafe.Model.IModelProperty parentProperty, FenteNor.Cafe.Model.IModelItemType itemType)
			: base(parentProperty, itemType)
		{
		}

		public bool IsChargeable
		{
			get { return (bool) GetPropertyValue(WorkTypeConstants.IdIsChargeable); }
			set { SetPropertyValue(WorkTypeConstants.IdIsChargeable, value); }
		}

		public string IconName
		{
			get { return (string) GetPropertyValue(WorkTypeConstants.IdIconName); }
			set { SetPropertyValue(WorkTypeConstants.IdIconName, value); }
		}

		public string IconFileFullName
		{
			get { return (string) GetPropertyValue(WorkTypeConstants.IdIconFileFullName); }
			set { SetPropertyValue(WorkTypeConstants.IdIconFileFullName, value); }
		}

		public FenteNor.Latte.Model.IconSourceType IconSourceType
		{
			get { return (FenteNor.Latte.Model.IconSourceType) GetPropertyValue(WorkTypeConstants.IdIconSourceType); }
			set { SetPropertyValue(WorkTypeConstants.IdIconSourceType, value); }
		}

		public string NormalImageId
		{
			get { return (string) GetPropertyValue(WorkTypeConstants.IdNormalImageId); }
			set { SetPropertyValue(WorkTypeConstants.IdNormalImageId, value); }
		}

		public string FocusImageId
		{
			get { return (string) GetPropertyValue(WorkTypeConstants.IdFocusImageId); }
			set { SetPropertyValue(WorkTypeConstants.IdFocusImageId, value); }
		}

		public FenteNor.Latte.Model.WorkTypeImageSourceType ImageSourceType
		{
			get { return (FenteNor.Latte.Model.WorkTypeImageSourceType) GetPropertyValue(WorkTypeConstants.IdImageSourceType); }
			set { SetPropertyValue(WorkTypeConstants.IdImageSourceType, value); }
		}

		public bool IsSoloEffortHint
		{
			get { return (bool) GetPropertyValue(WorkTypeConstants.IdIsSoloEffortHint); }
			set { SetPropertyValue(WorkTypeConstants.IdIsSoloEffortHint, value); }
		}

		/// <summary>
		/// True only for the AnnualLeave, Flexitime, SickLeave and SpecialLeave ids; any other id,
		/// including Break, gives false. It is computed on each read and has no setter.
		/// </summary>
		public bool IsForReportsOnly
		{
			get 
			{
				bool result;
				switch (Id)
				{
					case WellKnownWorkTypeIds.AnnualLeave:
					case WellKnownWorkTypeIds.Flexitime:
					case WellKnownWorkTypeIds.SickLeave:
					case WellKnownWorkTypeIds.SpecialLeave:
						result = true;
						break;
					default:
						result = false;
						break;
				}
				return result;
			}
		}

		/// <summary>
		/// Both accessors throw NotSupportedException, so code that reads or sets ParentCategoryId
		/// through a WorkType, even via the Category base type, fails at run time.
		/// </summary>
		public override string ParentCategoryId
		{
			get
			{
				throw new System.NotSupportedException("Property IWorkType.ParentCategoryId not supported for backwards compatibility, reserved for future use");
			}
			set
			{
				throw new System.NotSupportedException("Property IWorkType.ParentCategoryId not supported for backwards compatibility, reserved for future use");
			}
		}

		public override LatteItemKind ItemKind { get { return LatteItemKind.WorkType; } }
        /// <summary>
        /// The report-only leave types plus Break and PlannedBreak count as system categories;
        /// every other work type id returns false.
        /// </summary>
        public override Boolean IsSystemCategory
        {
            get
            {
                return IsForReportsOnly || Id == WellKnownWorkTypeIds.Break || Id == WellKnownWorkTypeIds.PlannedBreak;
            }
        }
	}
}
