/*
 * Models a leave type as a category with one extra stored value, IsPaid, read and written by id
 * through the model property store. Inherited members whose property types LeaveTypeType drops
 * throw NotSupportedException, and creation-date updates are suppressed.
 */
using System;

using FenteNor.Cafe.Model;
using FenteNor.Latte.Model.Constants;

namespace FenteNor.Latte.Model
{
  #region LeaveType class
  //-------------------------------------------------------------------------
  // LeaveType class
  //-------------------------------------------------------------------------

  public class LeaveType : Category, ILeaveType
  {
    #region Constructor
    public LeaveType(IModelProperty parentProperty, IModelItemType itemType)
      : base(parentProperty, itemType)
    {
    }
    #endregion

    #region Public properties
    public bool IsPaid
    {
      get
      {
        return (bool)GetPropertyValue(LeaveTypeConstants.IdIsPaid);
      }
      set
      {
        SetPropertyValue(LeaveTypeConstants.IdIsPaid, value, false);
      }
    }
    #endregion

    #region Public properties - for back-compatibility, not supported
    /// <summary>
    /// Only the setter is overridden, so reading IsVisible still uses Category's getter, and
    /// LeaveTypeType keeps the IsVisible property type.
    /// </summary>
    public override bool IsVisible
    {
      set { throw new NotSupportedException("Property ILeaveType.IsVisible not supported for backwards compatibility, reserved for future use"); }
    }

    /// <summary>
    /// ParentCategoryId, UseCount and CreationDate throw on both get and set; LeaveTypeType removes
    /// exactly these three property types.
    /// </summary>
    public override string ParentCategoryId
    {
      get { throw new NotSupportedException("Property ILeaveType.ParentCategoryId not supported for backwards compatibility, reserved for future use"); }
      set { throw new NotSupportedException("Property ILeaveType.ParentCategoryId not supported for backwards compatibility, reserved for future use"); }
    }

    public override int UseCount
    {
      get { throw new NotSupportedException("Property ILeaveType.UseCount not supported for backwards compatibility, reserved for future use"); }
      set { throw new NotSupportedException("Property ILeaveType.UseCount not supported for backwards compatibility, reserved for future use"); }
    }

    public override DateTime CreationDate
    {
      get { throw new NotSupportedException("Property ILeaveType.CreationDate not supported for backwards compatibility, reserved for future use"); }
      set { throw new NotSupportedException("Property ILeaveType.CreationDate not supported for backwards compatibility, reserved for future use"); }
    }
    #endregion

    public override LatteItemKind ItemKind { get { return LatteItemKind.LeaveType; } }

    /// <summary>
    /// The empty override keeps the base update from running for either value of onlyIfUnmodified,
    /// consistent with the removal of the CreationDate property type.
    /// </summary>
    protected override void UpdateCreationDate(bool onlyIfUnmodified)
    {
      // Never update the creation date
    }
  }
  #endregion
}
