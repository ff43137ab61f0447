using System;
using System.ComponentModel;
using FenteNor.Cafe.Model;
using FenteNor.Latte.Model;
using System.Xml.Serialization;

namespace FenteNor.Latte.Model
{
	public class WorkType : FenteNor.Latte.Model.Category, FenteNor.Latte.Model.IWorkType
	{
		public WorkType(FenteNor.Cafe.Model.IModelProperty parentProperty, FenteNor.Cafe.Model.IModelItemType itemType)
			: base(parentProperty, itemType)
		{
		}

		/// <summary>
		/// The value-type casts in these getters throw if GetPropertyValue returns null, so each
		/// key needs a stored bool or enum value.
		/// </summary>
		public bool IsChargeable
		{
			get { return (bool) GetPropertyValue(@"F058B000-F241-4465-A124-EDCAD9205853"); }
			set { SetPropertyValue(@"F058B000-F241-4465-A124-EDCAD9205853", value); }
		}

		public string IconName
		{
			get { return (string) GetPropertyValue(@"4CF71154-106B-41C7-934D-AA70DE060355"); }
			set { SetPropertyValue(@"4CF71154-106B-41C7-934D-AA70DE060355", value); }
		}

		public string IconFileFullName
		{
			get { return (string) GetPropertyValue(@"6E65CF44-F21F-42A0-8F19-1E5A12999E99"); }
			set { SetPropertyValue(@"6E65CF44-F21F-42A0-8F19-1E5A12999E99", value); }
		}

		public FenteNor.Latte.Model.IconSourceType IconSourceType
		{
			get { return (FenteNor.Latte.Model.IconSourceType) GetPropertyValue(@"B3D89CA3-EF6D-40EB-A790-8654988FB813"); }
			set { SetPropertyValue(@"B3D89CA3-EF6D-40EB-A790-8654988FB813", value); }
		}

		public string NormalImageId
		{
			get { return (string) GetPropertyValue(@"CD514797-6659-4A27-8E4C-CF778B158BC3"); }
			set { SetPropertyValue(@"CD514797-6659-4A27-8E4C-CF778B158BC3", value); }
		}

		public string FocusImageId
		{
			get { return (string) GetPropertyValue(@"2AB8D7A7-4AA4-47BB-8E60-98B0A0A1B0ED"); }
			set { SetPropertyValue(@"2AB8D7A7-4AA4-47BB-8E60-98B0A0A1B0ED", value); }
		}

		public FenteNor.Latte.Model.WorkTypeImageSourceType ImageSourceType
		{
			get { return (FenteNor.Latte.Model.WorkTypeImageSourceType) GetPropertyValue(@"85930470-22AB-414D-8FC7-C1CE8AEDD26C"); }
			set { SetPropertyValue(@"85930470-22AB-414D-8FC7-C1CE8AEDD26C", value); }
		}

		public bool IsSoloEffortHint
		{
			get { return (bool) GetPropertyValue(@"30035440-3EE0-4473-A2E8-F6D10C782120"); }
			set { SetPropertyValue(@"30035440-3EE0-4473-A2E8-F6D10C782120", value); }
		}

		/// <summary>
		/// Derived from Id alone, not stored. Any other Id, including null, falls to default and
		/// gives false.
		/// </summary>
		public bool IsForReportsOnly
		{
			get 
			{
				bool result;
				switch (Id)
				{
					case "58":
					case "61":
					case "59":
					case "60":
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
		/// Both accessors always throw NotSupportedException, so code handling a Category
		/// generically must not read or set this on a WorkType.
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
        /// Report-only ids plus 40 and 57. All are fixed by Id, so changing an Id changes system
        /// status.
        /// </summary>
        public override Boolean IsSystemCategory
        {
            get
            {
                return IsForReportsOnly || Id == "40" || Id == "57";
            }
        }
	}
}
