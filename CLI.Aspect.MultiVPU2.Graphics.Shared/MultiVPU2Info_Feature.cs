/*
 * Feature wrapping a single MultiVPU2Info_Control and listing it as the only entry in
 * base.Writeables. Each constructor first lets the base set up usability, then builds the control
 * in the matching mode: fresh, from the cousin's control, or copied from the old one. Only then
 * does it fill the Writeables array, so the array points at this feature's own control. The
 * control creates the current and default value handles, and the caller receives them through the
 * out parameters.
 */
using System;

using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.MultiVPU2.Graphics.Shared
{
	[Serializable]
	public sealed class MultiVPU2Info_Feature : Feature
    {
        public readonly MultiVPU2Info_Control Control;

        internal MultiVPU2Info_Feature(Tracking hasChanges, Tracking hasUpdated,
                                        out Secured<Usability, Value_Usability> usability,

                                        out Secured<MultiVPU2Info, Value_MultiVPU2Info> currentValue,
                                        out Secured<MultiVPU2Info, Value_MultiVPU2Info> defaultValue)
            : base(MyName, hasChanges, hasUpdated, out usability)
        {
            this.Control = new MultiVPU2Info_Control(hasChanges, hasUpdated, out currentValue,
                                out defaultValue);
            base.Writeables = new IWriteable[] { Control };
        }

        internal MultiVPU2Info_Feature(MultiVPU2Info_Feature cousin,
                             out Secured<Usability, Value_Usability> usability,
                             out Secured<MultiVPU2Info, Value_MultiVPU2Info> currentValue,
                             out Secured<MultiVPU2Info, Value_MultiVPU2Info> defaultValue)
            : base(cousin, out usability)
        {
            this.Control = new MultiVPU2Info_Control(cousin.Control, out currentValue, out defaultValue);
            base.Writeables = new IWriteable[] { Control };
        }

        internal MultiVPU2Info_Feature(MultiVPU2Info_Feature old)
            : base(old)
        {
            this.Control = new MultiVPU2Info_Control(old.Control);
            base.Writeables = new IWriteable[] { Control };
        }

        public static readonly string MyName = "MultiVPU2Info";
    }
}
