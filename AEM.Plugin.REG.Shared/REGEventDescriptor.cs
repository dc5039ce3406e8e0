using System;
using VELVIVEX.NEWAEM.Foundation;

namespace VELVIVEX.AEM.Plugin.REG.Shared
{
    /// <summary>
    /// A change under a registry key, e.g. ("HKCU", @"Software\PRIRETIA\ACE\...").
    /// </summary>
    [Serializable]
    public class REGEventDescriptor : EventDescriptor
    {
        public const string REGSourceName = "REG Source";

        public REGEventDescriptor(string hive, string key) : base(REGSourceName, hive + "\\" + key)
        {
        }
    }
}
