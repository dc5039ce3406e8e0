using System;

namespace VELVIVEX.CLI.Aspect.MMVideo.Graphics.Wizard
{
    /// <summary>
    /// Marks an aspect's Check as the initializer of that order (WZ_MMVideo.Check is 1099).
    /// </summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = false)]
    internal sealed class InitializerAttribute : Attribute
    {
        internal InitializerAttribute(int order)
        {
            Order = order;
        }

        internal int Order { get; }
    }
}
