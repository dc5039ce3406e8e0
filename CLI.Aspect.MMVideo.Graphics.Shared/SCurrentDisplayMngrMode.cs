using System;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.MMVideo.Graphics.Shared
{
    /// <summary>
    /// SCurrentDisplayMngrMode contains a single enum(immutable) property which holds the Current value, 
    /// You can read, but cannot write to this value through the software interface
    /// </summary>
    [Serializable]
    public sealed class SCurrentDisplayMngrMode : Immutable<OverlayDisplay, Value_OverlayDisplay>
    {
        /// <summary>
        /// The base constructor hands back currentValue, so the owner sets the mode while users
        /// only read it.
        /// </summary>
        public SCurrentDisplayMngrMode(out Secured<OverlayDisplay, Value_OverlayDisplay> currentValue, Tracking hasUpdated, String name)
            : base(name, hasUpdated, out currentValue)
        { }

        /// <summary>
        /// Takes its settings from cousin and returns a new backing store for the caller to fill.
        /// </summary>
        public SCurrentDisplayMngrMode(out Secured<OverlayDisplay, Value_OverlayDisplay> currentValue, SCurrentDisplayMngrMode cousin_)
            : base(cousin_, out currentValue)
        { }

        //Clone constructor          
        //value constructor: constructor for when around the updateAll operation. 
        public SCurrentDisplayMngrMode(SCurrentDisplayMngrMode old)
            : base(old)
        { }
    }
}
