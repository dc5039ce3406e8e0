using System;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.CLI.Foundation;

namespace  VELVIVEX.CLI.Aspect.MultiVPU2.Graphics.Shared
{
    /// <summary> Definition of the MultiVPU Logo Display related properties: reused for both feature and part. </summary>
    [Serializable]
    public sealed class MultiVPULogo_Feature : Feature
    {
        /// <summary> MultiVPU Logo feature/part public readable name in the SDK</summary>
        public static readonly string MyName = "DisplayCrossfireLogo";

        /// <summary> Constructor for driver. </summary>
        internal MultiVPULogo_Feature(Tracking hasChanges, Tracking hasUpdated,
                out Secured<Usability, Value_Usability> usability, out Secured<bool, Value_bool> currentValue, out Secured<bool, Value_bool> defaultValue)
            : base(MyName, hasChanges, hasUpdated, out usability)
        {
            // The out parameters hand the driver the secured current and default value slots, so
            // it can fill in state that this property exposes only through Control.
            Control = new BooleanWriteableProperty(hasChanges, hasUpdated, out currentValue, out defaultValue);

            // Assemble the writeables
            Writeables = new IWriteable[1]{ Control };
        }

        #region Action Interfaces implementation internal usage

        /// <summary> Constructor of a property specific for use with cloned feature properties (for example the ones from the input settings). </summary>
        internal MultiVPULogo_Feature(MultiVPULogo_Feature cousin,
                out VELVIVEX.CLI.Foundation.Secured<VELVIVEX.CLI.Foundation.Usability, VELVIVEX.CLI.Foundation.Value_Usability> usability,
                out VELVIVEX.CLI.Foundation.Secured<bool, VELVIVEX.CLI.Foundation.Value_bool> currentValue,
                out VELVIVEX.CLI.Foundation.Secured<bool, VELVIVEX.CLI.Foundation.Value_bool> defaultValue)
            : base(cousin, out usability)
        {
            // Built from the cousin's Control with fresh out slots, so the clone keeps its own
            // current and default values while staying tied to the cousin it came from.
            Control = new BooleanWriteableProperty(cousin.Control, out currentValue, out defaultValue);

            // Assemble the writeables
            Writeables = new IWriteable[1] { Control };
        }
        /// <summary> Constructor of a property specific for use with cloned feature properties (for example the ones from the input settings). </summary>
        internal MultiVPULogo_Feature(MultiVPULogo_Feature old)
            : base(old)
        {
            // Copies from the old Control without handing out any value slots, so this copy stands
            // on its own and nothing outside can write into it.
            Control = new BooleanWriteableProperty(old.Control);

            // Assemble the writeables
            Writeables = new IWriteable[1] { Control };
        }

        #endregion

        /// <summary> MultiVPU Logo feature actions </summary>
        public readonly BooleanWriteableProperty Control;
    }
}
