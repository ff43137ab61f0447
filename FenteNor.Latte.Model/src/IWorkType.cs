using System;

namespace FenteNor.Latte.Model
{
    /// <summary> Defines a standard set of members for work type model objects. </summary>
    public interface IWorkType : ICategory
    {
        /// <summary> Gets or sets a value indicating whether the work type is chargeable. </summary>
        /// <value> A value indicating whether the work type is chargeable. The default value is <c>
        ///   true</c>. </value>
        bool IsChargeable { get; set; }

        /// <summary> Icon name</summary>
        string IconName { get; set; }

        /// <summary> The full path to the icon file</summary>
        string IconFileFullName { get; set; }

        /// <summary> The source type of the icon</summary>
        IconSourceType IconSourceType { get; set; }

        /// <summary> A normal stage image id.</summary>
        [Obsolete("Deprecated as of version 5.0. Use IconName or IconFileFullName instead.")]
        string NormalImageId { get; set; }

        /// <summary> A real/use stage image id.</summary>
        [Obsolete("Deprecated as of version 5.0. Use IconName or IconFileFullName instead.")]
        string FocusImageId { get; set; }

        /// <summary> The image source type.</summary>
        [Obsolete("Deprecated as of version 5.0. Use IconSourceType instead.")]
        WorkTypeImageSourceType ImageSourceType { get; set; }

        /// <summary> A value indicating whether the work type is a solo effort hint.</summary>
        /// <value> A value indicating whether the work type is a solo effort hint.</value>
        bool IsSoloEffortHint { get; set; }

        /// <summary> A value indicating whether the work type is supposed to be used for reports only.</summary>
        bool IsForReportsOnly { get; }
    }
}
