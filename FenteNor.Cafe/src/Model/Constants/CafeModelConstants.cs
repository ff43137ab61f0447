using System.Linq;

namespace FenteNor.Cafe.Model.Constants
{
    /// <summary>
    /// Fixed ids of the built-in property types, each paired with a readable name below. The ids
    /// identify the property types, so they must never change; the names are what appear as
    /// property names.
    /// </summary>
    public static class CafeModelConstants
    {
        /// <summary>
        /// PropertyType that stores the ID of a NamedModelObject.
        /// </summary>
        public const string IdId = "C9E7033A-C611-4213-B6E0-3E1B7329C92B";

        /// <summary>
        /// PropertyType that expands an ItemType to a list map, i.e. one that inherits from ListMapModelItem.
        /// </summary>
        public const string IdItemListMap = "7F28E8C6-611B-4626-A524-D9A091AE348E";

        /// <summary>
        /// PropertyType that stores whether a ListModelItem is selected.
        /// </summary>
        public const string IdIsSelected = "F79B47DD-9264-4FA8-A2FB-49D66A78477F";

        /// <summary>
        /// PropertyType that indicates whether a ListModelItem is the last one within a ListMapModelItem.
        /// </summary>
        public const string IdIsLastItem = "76F1AC12-E7C7-407E-9AA0-497FA42C45ED";

        /// <summary>
        /// PropertyType that stores the ID of a NamedModelObject.
        /// </summary>
        public const string NameId = "Id";

        /// <summary>
        /// PropertyType that expands an ItemType to a list map, i.e. one that inherits from ListMapModelItem.
        /// </summary>
        public const string NameItemListMap = "ItemListMap";

        /// <summary>
        /// PropertyType that stores whether a ListModelItem is selected.
        /// </summary>
        public const string NameIsSelected = "IsSelected";

        /// <summary>
        /// PropertyType that indicates whether an ListModelItem is the last one within an ListMapModelItem.
        /// </summary>
        public const string NameIsLastItem = "IsLastItem";
    }
}
