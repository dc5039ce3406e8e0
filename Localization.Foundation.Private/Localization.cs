using System;
using System.Collections.Generic;
using System.Resources;

namespace VELVIVEX.Localization.Foundation.Private
{
    /// <summary>
    /// Looks up the strings of the string classes of this namespace (Radeon3D, Navigation ...) by class and key.
    /// </summary>
    public static class Localization
    {
        /// <summary>
        /// The string table of each class asked for, or null where its assembly holds none.
        /// </summary>
        private static readonly Dictionary<Type, ResourceManager> Tables_ = new Dictionary<Type, ResourceManager>();

        /// <summary>
        /// The text of key in the string table of type: the resources named after the type in its assembly, read
        /// for the UI culture from their satellite assemblies. The program ships no such tables, so a key that no
        /// table holds is its own text.
        /// </summary>
        public static string GetLocalizedString(Type type, string key)
        {
            ResourceManager table;
            lock (Tables_)
            {
                if (!Tables_.TryGetValue(type, out table))
                {
                    table = type.Assembly.GetManifestResourceInfo(type.FullName + ".resources") == null ? null : new ResourceManager(type);
                    Tables_[type] = table;
                }
            }
            return (table == null ? null : table.GetString(key)) ?? key;
        }
    }
}
