/*
 * Declares the item type for LeaveType items: it adds a stored Boolean IsPaid and removes
 * inherited category properties.
 */
using System;
using System.Linq;

using FenteNor.Cafe;
using FenteNor.Cafe.DataTypes;
using FenteNor.Cafe.Model;
using FenteNor.Cafe.Model.Validation;

using FenteNor.Latte.Model.Validation;
using FenteNor.Latte.Model.Constants;

namespace FenteNor.Latte.Model
{
  #region LeaveTypeType class
  //-------------------------------------------------------------------------
  // LeaveTypeType class
  //-------------------------------------------------------------------------

  public class LeaveTypeType : CategoryType
  {
    #region Constructor
    public LeaveTypeType()
      : base(typeof(LeaveType), typeof(ILeaveType))
    {
      // IsPaid is registered with the same arguments as the other plain stored properties in these
      // types.
      AddPropertyType(LeaveTypeConstants.IdIsPaid, "IsPaid", DataType.Boolean, true, null, null, Accessibility.AllowFullAccess, false, true, null);

      // Remove inherited properties that we don't want
      RemovePropertyType(CategoryConstants.IdParentCategoryId);
      // Removing UseCount and CreationDate matches LeaveType's throwing accessors and its empty
      // UpdateCreationDate; IsVisible stays declared.
      RemovePropertyType(CategoryConstants.IdUseCount);
      RemovePropertyType(CategoryConstants.IdCreationDate);
    }
    #endregion
  }
  #endregion
}
