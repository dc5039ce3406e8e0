namespace VELVIVEX.Localization.Tests
{
    /// <summary>
    /// A string class with a table of its own (TableStrings.resx), where the string classes of
    /// Localization.Foundation.Private have none.
    /// </summary>
    public static class TableStrings
    {
    }
}
