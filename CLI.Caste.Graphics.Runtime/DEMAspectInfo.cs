/*
 * Splits one entry string on spaces and commas into alternative names and matches names against
 * them. The constructor fills the alternatives once. Both lookups then scan them in order and stop
 * at the first hit: one compares a single name ignoring case, the other compares each alternative,
 * optionally cut at its first dot, with the InstanceName of every HAspect in a list.
 */
namespace VELVIVEX.CLI.Caste.Graphics.Runtime
{
    using VELVIVEX.CLI.Foundation;
    using System;
    using System.Collections.Generic;

    internal sealed class DEMAspectInfo
    {
        private string DemInName;
        private string[] MultiVersion;

        internal DEMAspectInfo(string inName)
        {
            this.DemInName = inName;
            this.MultiVersion = null;
            this.UpdateMultiVersion();
        }

        internal bool IsAspectInDEMList(string inName)
        {
            bool flag = false;
            int index = 0;
            while (true)
            {
                if (index < this.MultiVersion.Length)
                {
                    if (!this.MultiVersion[index].Equals(inName, StringComparison.InvariantCultureIgnoreCase))
                    {
                        index++;
                        continue;
                    }
                    flag = true;
                }
                return flag;
            }
        }

        internal bool IsAspectInACEApectList(List<HAspect> aspectList, bool CheckForDot, out string FullName)
        {
            int index = 0;
            // FullName stays null when no alternative matches.
            FullName = null;
            bool flag = false;
            while (true)
            {
                if (index < this.MultiVersion.Length)
                {
                    string str = this.MultiVersion[index];
                    string str2 = str;
                    if (CheckForDot)
                    {
                        // With CheckForDot, "X.2" is compared as "X", but FullName still receives
                        // "X.2".
                        int num2 = str.IndexOf(".");
                        if (num2 >= 0)
                        {
                            str2 = str.Substring(0, num2);
                        }
                    }
                    for (int i = 0; i < aspectList.Count; i++)
                    {
                        string instanceName = aspectList[i].InstanceName;
                        // Ordinal, case-sensitive comparison, unlike the one in IsAspectInDEMList.
                        if (str2.Equals(instanceName))
                        {
                            FullName = str;
                            flag = true;
                            break;
                        }
                    }
                    if (!flag)
                    {
                        index++;
                        continue;
                    }
                }
                return flag;
            }
        }

        /// <summary>
        /// Retries Split with a growing count until the count exceeds the number of pieces, so the
        /// last result is the full split. For "a,b", counts 0, 1, 2 and 3 give [], ["a,b"],
        /// ["a","b"] and ["a","b"], and the loop stops at 3. Empty pieces are kept, so "a, b"
        /// yields "a", "" and "b".
        /// </summary>
        private void UpdateMultiVersion()
        {
            char[] separator = SpaceComma.ToCharArray();
            int num = 0;
            while (true)
            {
                this.MultiVersion = this.DemInName.Split(separator, num);
                if (num > this.MultiVersion.Length)
                {
                    return;
                }
                num++;
            }
        }

        private static readonly string SpaceComma = " ,";
    }
}
