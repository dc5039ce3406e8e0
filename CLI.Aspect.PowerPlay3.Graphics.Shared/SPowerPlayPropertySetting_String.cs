/*
 * Provides a sealed, serializable string property setting that adds nothing and passes its
 * arguments to the base constructor.
 */
using System;

using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.PowerPlay3.Graphics.Shared
{
    /// <summary>
    /// The Serializable attribute is not inherited, so this subclass needs its own to be
    /// serializable.
    /// </summary>
    [Serializable]
    public sealed class SPowerPlayPropertySetting_String : SPropertySetting_String
    {
        public SPowerPlayPropertySetting_String(SProperty_String R, string name)
            : base(R, name)
        {
        }
    }
}
