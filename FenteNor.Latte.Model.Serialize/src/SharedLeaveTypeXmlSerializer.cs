/*
 * Serializes shared leave types exactly as LeaveTypeXmlSerializer does; only the constructor is
 * declared, and it forwards the item type.
 */
using FenteNor.Cafe.DataTypes;
using FenteNor.Cafe.Model;
using FenteNor.Cafe.Model.Serialize;
using FenteNor.Cafe.Platform;

namespace FenteNor.Latte.Model.Serialize
{
    public class SharedLeaveTypeXmlSerializer : LeaveTypeXmlSerializer
    {
        #region .. Constructors ..
        public SharedLeaveTypeXmlSerializer(IModelItemType modelItemType)
            : base(modelItemType)
        { }
        #endregion
    }
}
