/*
 * Splits a delimited string into entries and turns each non-empty one into a DEMAspectInfo, which
 * splits it again on spaces and commas.
 */
namespace VELVIVEX.CLI.Caste.Graphics.Runtime
{
    using System;
    using System.Collections.Generic;

    internal static class DEMAspectInfoLoader
    {
        /// <summary>
        /// Static scratch array holding the latest split; every Parse call overwrites it, so all
        /// calls share this state.
        /// </summary>
        private static string[] MultiAspects;
        internal static readonly string SpaceSemiColon = " ;";

        internal static List<DEMAspectInfo> Parse(string aspectLongName, string delimeter)
        {
            List<DEMAspectInfo> list = new List<DEMAspectInfo>();
            UpdateMultiAspect(aspectLongName, delimeter);
            for (int i = 0; i < MultiAspects.Length; i++)
            {
                string inName = MultiAspects[i];
                // Adjacent delimiters leave empty entries: "A; B" split on " ;" gives "A", "" and
                // "B", and the empty one is skipped.
                if (!inName.Equals(string.Empty))
                {
                    DEMAspectInfo item = new DEMAspectInfo(inName);
                    list.Add(item);
                }
            }
            return list;
        }

        private static void UpdateMultiAspect(string aspectLongName, string delimeter)
        {
            char[] separator = delimeter.ToCharArray();
            int num = 0;
            while (true)
            {
                // Same growing-count loop as in DEMAspectInfo, ending with the full split.
                MultiAspects = aspectLongName.Split(separator, num);
                if (num > MultiAspects.Length)
                {
                    return;
                }
                num++;
            }
        }
    }
}
