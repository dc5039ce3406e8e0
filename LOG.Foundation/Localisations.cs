/*
 * Makes localisation keys from a list of names by joining them with backslashes into one path.
 * That path alone decides each key's equality, hash code and text.
 */
namespace VELVIVEX.LOG.Foundation.Private
{
    #region Using Directives
    using System;
    #endregion

    public static class Localisations
    {
        /// <summary>
        /// The key of the names given, usually caste, aspect and item: ("Graphics", "PowerPlay3", "Enable PowerPlay").
        /// </summary>
        public static ILocalisationKey NewILocalisationKey(params string[] names)
        {
            return new LocalisationKey(names);
        }

        [Serializable]
        private sealed class LocalisationKey : ILocalisationKey
        {
            private readonly string path;

            internal LocalisationKey(string[] names)
            {
                // Example: ("A", "B", "C") gives A\B\C. Because a name may itself contain a
                // backslash, ("A\B", "C") gives the same path and so an equal key. Null elements
                // join as empty, while a null array throws ArgumentNullException.
                path = string.Join(@"\", names);
            }

            public override bool Equals(object obj)
            {
                LocalisationKey other = obj as LocalisationKey;
                // Paths are compared ordinally, and only another LocalisationKey can ever be
                // equal.
                return other != null && other.path == path;
            }

            public override int GetHashCode()
            {
                return path.GetHashCode();
            }

            public override string ToString()
            {
                return path;
            }
        }
    }
}
