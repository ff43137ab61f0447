using System;

using FenteNor.Cafe.DataTypes;
using FenteNor.Cafe.Model;
using FenteNor.Latte.Model.Constants;

namespace FenteNor.Latte.Model
{
	/// <summary>
	/// Specializes CategoryType subclass to override initial property specifix (valid for any category) which are not applicable
	/// to collaboration types, in order to preserve backwards compatibility where CollaborationType implemented ICategory.
	/// </summary>
	public class CollaborationTypeType : CategoryType
	{
		/// <summary>
		/// Builds on the full category property set, then adjusts it for collaboration types.
		/// </summary>
		public CollaborationTypeType() : base(typeof(CollaborationType), typeof(ICollaborationType))
		{
			// =============================
			// Added properties

			AddPropertyType(CollaborationTypeConstants.IdIsSoloEffort, "IsSoloEffort", DataType.Boolean, true, null, null, Accessibility.AllowFullAccess, false, true, null);
			AddPropertyType(CollaborationTypeConstants.IdIsInterrupting, "IsInterrupting", DataType.Boolean, true, null, null, Accessibility.AllowFullAccess, false, true, null);

			// =============================
			// Removed properties
			RemovePropertyType(CategoryConstants.IdComment);
			RemovePropertyType(CategoryConstants.IdParentCategoryId);
			RemovePropertyType(CategoryConstants.IdUseCount);
		}
	}
}
