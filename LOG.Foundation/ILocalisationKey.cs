namespace VELVIVEX.LOG.Foundation
{
    /// <summary>
    /// The key of a localised text, made of names such as caste, aspect and item
    /// (Localisations.NewILocalisationKey); keys of the same names are equal.
    /// </summary>
    public interface ILocalisationKey
    {
    }
}
