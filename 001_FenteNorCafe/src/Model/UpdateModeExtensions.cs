namespace FenteNor.Cafe.Model
{
  public static class UpdateModeExtensions
  {
    /// <summary>
    /// Any mode not listed maps to CopyMode.None.
    /// </summary>
    public static CopyMode ToCopyMode(this UpdateMode updateMode)
    {
      CopyMode result = CopyMode.None;
      switch (updateMode)
      {
        case UpdateMode.Complete:
          result = CopyMode.Complete;
          break;
        case UpdateMode.ReliableComplete:
          result = CopyMode.ReliableComplete;
          break;
        case UpdateMode.Merge:
          result = CopyMode.Merge;
          break;
      }
      return result;
    }

    /// <summary>
    /// ReliableComplete keeps the Complete flag too, so checks for Complete also match it; modes
    /// not listed give CompareMode.None.
    /// </summary>
    public static CompareMode ToCompareMode(this UpdateMode updateMode)
    {
      CompareMode result = CompareMode.None;
      switch (updateMode)
      {
        case UpdateMode.Complete:
          result = CompareMode.Complete;
          break;
        case UpdateMode.ReliableComplete:
          result = CompareMode.Complete | CompareMode.ReliableComplete;
          break;
        case UpdateMode.Merge:
          result = CompareMode.Merge;
          break;
      }
      return result;
    }
  }
}
