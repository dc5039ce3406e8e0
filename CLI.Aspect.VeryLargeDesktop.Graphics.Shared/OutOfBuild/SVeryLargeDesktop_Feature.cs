/*
 * Builds a feature named VeryLargeDesktop_Feature that wraps the given desktop-info property in a
 * control and lists that control as its only property.
 */
using System;

using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.VeryLargeDesktop.Graphics.Shared
{
    [Serializable]
    public sealed class SVeryLargeDesktop_Feature : SFeature
    {
        public SVeryLargeDesktopInfo_Control Control;

        public SVeryLargeDesktop_Feature(SProperty_VeryLargeDesktopInfo VeryLargeDesktopInfo_C) : base("VeryLargeDesktop_Feature")
        {
            Control = new SVeryLargeDesktopInfo_Control(VeryLargeDesktopInfo_C);
			// Control must be created first, or this array would hold null.
			this._SProperties = new SProperty[] { Control };
        }
    }
}
