using System;

using FenteNor.Cafe.DataTypes;
using FenteNor.Cafe.Model;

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

			AddPropertyType("8E28E77D-5794-4661-876B-F19F1F9E3F4F", "IsSoloEffort", DataType.Boolean, true, null, null, Accessibility.AllowFullAccess, false, true, null);
			AddPropertyType("D1C4DA4C-4730-4796-BDE7-5E60BA445802", "IsInterrupting", DataType.Boolean, true, null, null, Accessibility.AllowFullAccess, false, true, null);

			// =============================
			// Removed properties
			RemovePropertyType("727DAE72-7376-4F28-B248-58B88AA76F4B");
			RemovePropertyType("7F68BB57-C0EC-4F5B-B5E3-F7D37E165295");
			RemovePropertyType("F1ACC43E-121D-4C19-8880-78738ACD4667");
		}
	}
}
