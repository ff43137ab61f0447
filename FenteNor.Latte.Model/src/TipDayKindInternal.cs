namespace FenteNor.Latte.Model
{
    /// <summary>
    /// Describes the kind of day, that is determined by the persistency layer.
    /// </summary>
    public enum TipDayKindInternal : int
    {
        /// <summary>No value.</summary>
        Unspecified = 0,

        /// <summary>Holiday.</summary>
        Holiday = 1,

        /// <summary>Workingday.</summary>
        WorkingDay = 2

    }
}
