namespace VELVIVEX.LOCALIZATION.Foundation.Private
{
    /// <summary>
    /// The texts of one window type in the user's language.
    /// </summary>
    public interface ILocalizedStrings
    {
        /// <summary>
        /// The text of a resource key ("lblstrTTASDXTTexFormat.Text"), or null when there is none.
        /// </summary>
        string GetLocalizedString(string key);
    }
}
