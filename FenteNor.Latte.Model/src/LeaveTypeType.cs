using System;
using System.Linq;

using FenteNor.Cafe;
using FenteNor.Cafe.DataTypes;
using FenteNor.Cafe.Model;
using FenteNor.Cafe.Model.Validation;

using FenteNor.Latte.Model.Validation;

namespace FenteNor.Latte.Model
{
  #region LeaveTypeType class
  //-------------------------------------------------------------------------
  // LeaveTypeType class
  //-------------------------------------------------------------------------

  public class LeaveTypeType : CategoryType
  {
    #region Constructor
    /// <summary>
    /// Adds IsPaid and removes inherited properties that leave types do not support.
    /// </summary>
    public LeaveTypeType()
      : base(typeof(LeaveType), typeof(ILeaveType))
    {
      AddPropertyType("FB8D4E02-5A86-47C8-9CBA-7AF0A2A4FD53", "IsPaid", DataType.Boolean, true, null, null, Accessibility.AllowFullAccess, false, true, null);

      // Remove inherited properties that we don't want
      RemovePropertyType("7F68BB57-C0EC-4F5B-B5E3-F7D37E165295");
      RemovePropertyType("F1ACC43E-121D-4C19-8880-78738ACD4667");
      RemovePropertyType("9557F463-DA4E-4F0D-A500-B2C8BAE7F198");
    }
    #endregion
  }
  #endregion
}
