/*
 * Adds two boolean flags, IsSoloEffort and IsInterrupting, to a category and reports its kind as
 * CollaborationType. Comment, ParentCategoryId and UseCount throw NotSupportedException, and
 * CollaborationTypeType removes those three property types from the schema.
 */
using System;

using FenteNor.Cafe.Model;
using FenteNor.Latte.Model;
using FenteNor.Latte.Model.Constants;

namespace FenteNor.Latte.Model
{
	/// <summary>
	/// This implements the ICategory methods on the CollaborationType class, for backwards compatibility.
	/// </summary>
	public class CollaborationType : Category, ICollaborationType
	{
		public CollaborationType(IModelProperty parentProperty, IModelItemType itemType) : base(parentProperty, itemType) {}

		public bool IsSoloEffort
		{
			get { return (bool) GetPropertyValue(CollaborationTypeConstants.IdIsSoloEffort); }
			set { SetPropertyValue(CollaborationTypeConstants.IdIsSoloEffort, value, false); }
		}

		public bool IsInterrupting
		{
			get { return (bool)GetPropertyValue(CollaborationTypeConstants.IdIsInterrupting); }
			set { SetPropertyValue(CollaborationTypeConstants.IdIsInterrupting, value, false); }
		}

		#region Overridden Category properties

		public override string Comment
		{
			get { throw new NotSupportedException("Property ICollaborationType.Comment not supported for backwards compatibility, reserved for future use"); }
			set { throw new NotSupportedException("Property ICollaborationType.Comment not supported for backwards compatibility, reserved for future use"); }
		}

		/// <summary>
		/// Category's setter for the derived ParentCategory assigns ParentCategoryId, so through
		/// this override setting a parent on a collaboration type also throws.
		/// </summary>
		public override string ParentCategoryId
		{
			get { throw new NotSupportedException("Property ICollaborationType.ParentCategoryId not supported for backwards compatibility, reserved for future use"); }
			set { throw new NotSupportedException("Property ICollaborationType.ParentCategoryId not supported for backwards compatibility, reserved for future use"); }
		}

		public override int UseCount
		{
			get { throw new NotSupportedException("Property ICollaborationType.UseCount not supported for backwards compatibility, reserved for future use"); }
			set { throw new NotSupportedException("Property ICollaborationType.UseCount not supported for backwards compatibility, reserved for future use"); }
		}

		#endregion

		#region Extended Category methods

		public override LatteItemKind ItemKind
		{
			get { return LatteItemKind.CollaborationType; }
		}

		#endregion
	}
}
