namespace FenteNor.Cafe.Model
{
  public static class UpdateModeExtensions
  {
    /// <summary>
    /// Maps the flags that the update and copy modes share; ExcludeDefiningIds has no copy
    /// counterpart, since a copy keeps its ids unless PerformNewDefiningIds is asked for.
    /// </summary>
    public static CopyMode ToCopyMode(this UpdateMode updateMode)
    {
      CopyMode result = CopyMode.Unspecified;
      if (updateMode.HasFlag(UpdateMode.IncludeInternalAttributes))
        result |= CopyMode.IncludeInternalAttributes;
      if (updateMode.HasFlag(UpdateMode.ExcludeTechnicalProperties))
        result |= CopyMode.ExcludeTechnicalProperties;
      if (updateMode.HasFlag(UpdateMode.ExcludeNonSynchronizableProperties))
        result |= CopyMode.ExcludeNonSynchronizableProperties;
      if (updateMode.HasFlag(UpdateMode.ExcludeNonLoadedProperties))
        result |= CopyMode.ExcludeNonLoadedProperties;
      return result;
    }

    /// <summary>
    /// Maps the flags that the update and compare modes share.
    /// </summary>
    public static CompareMode ToCompareMode(this UpdateMode updateMode)
    {
      CompareMode result = CompareMode.Unspecified;
      if (updateMode.HasFlag(UpdateMode.IncludeInternalAttributes))
        result |= CompareMode.IncludeInternalAttributes;
      if (updateMode.HasFlag(UpdateMode.ExcludeTechnicalProperties))
        result |= CompareMode.ExcludeTechnicalProperties;
      if (updateMode.HasFlag(UpdateMode.ExcludeNonSynchronizableProperties))
        result |= CompareMode.ExcludeNonSynchronizableProperties;
      if (updateMode.HasFlag(UpdateMode.ExcludeNonLoadedProperties))
        result |= CompareMode.ExcludeNonLoadedProperties;
      if (updateMode.HasFlag(UpdateMode.ExcludeDefiningIds))
        result |= CompareMode.ExcludeDefiningIds;
      return result;
    }
  }
}
