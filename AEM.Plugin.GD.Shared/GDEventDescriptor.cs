using System;
using VELVIVEX.NEWAEM.Foundation;

namespace VELVIVEX.AEM.Plugin.GD.Shared
{
    /// <summary>
    /// A graphics driver event by name ("HotPlug", "Powerplay", "MVPU"...).
    /// </summary>
    [Serializable]
    public class GDEventDescriptor : EventDescriptor
    {
        public const string GDSourceName = "GD Source";

        public GDEventDescriptor(string eventName) : base(GDSourceName, eventName)
        {
        }
    }
}
