namespace VELVIVEX
{
    /// <summary>
    /// The Copy the PowerPlay features call on their Writeables and Immutables lists: a shallow copy
    /// of the array, its elements shared.
    /// </summary>
    internal static class ArrayExtensions
    {
        internal static T[] Copy<T>(this T[] array)
        {
            return (T[])array.Clone();
        }
    }
}
