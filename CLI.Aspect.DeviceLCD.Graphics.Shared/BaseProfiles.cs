/*
 * Defines two LCD profile features, image scale and FreeSync, and the boolean writeable control
 * behind FreeSync. Each feature builds exactly one control and lists it as its only writeable.
 * Each type has three constructors. The first shares the caller's Tracking objects and returns
 * Secured handles through out parameters. The second is built from a cousin and also returns
 * handles. The third copies an existing instance.
 */
using System;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared;

namespace VELVIVEX.CLI.Aspect.DeviceLCD.Graphics.Shared
{
    /// <summary>
    /// Wraps one LCDImageScale_Control whose current and default values reach the creator only as
    /// the Secured handles from the constructor.
    /// </summary>
    [Serializable]
    sealed public class LCDImageScale_Feature : Feature
    {
        public static readonly string MyName = "LCDImage Scale";

        public readonly LCDImageScale_Control Control;

        /// <summary>
        /// The same hasChanges and hasUpdated objects go to both the base feature and the control,
        /// so both report into shared Tracking instances.
        /// </summary>
        public LCDImageScale_Feature(Tracking hasChanges, Tracking hasUpdated, out Secured<Usability, Value_Usability> usability, out Secured<LCDImageScale, Value_LCDImageScale> currentValue, out Secured<LCDImageScale, Value_LCDImageScale> defaultValue)
            : base(MyName, hasChanges, hasUpdated, out usability)
        {
            Control = new LCDImageScale_Control(MyName, hasChanges, hasUpdated, out currentValue, out defaultValue);

            // Writeables holds exactly this one control, so anything enumerating the feature's
            // writeables sees only it.
            Writeables = new IWriteable[] { Control };

            // A fresh feature starts as aspect-controlled, while the cousin and copy constructors
            // carry over the source's setting instead.
            ProfileControlling_ = ProfileControllingOptions.AspectControlled;
        }
        public LCDImageScale_Feature(LCDImageScale_Feature cousin, out Secured<Usability, Value_Usability> usability, out Secured<LCDImageScale, Value_LCDImageScale> currentValue, out Secured<LCDImageScale, Value_LCDImageScale> defaultValue)
            : base(cousin, out usability)
        {
            // The cousin's control is the source here, and its value handles come back to the
            // caller through the out parameters.
            Control = new LCDImageScale_Control(cousin.Control, out currentValue, out defaultValue);

            Writeables = new IWriteable[] { Control };

            ProfileControlling_ = cousin.ProfileControlling_;
        }
        public LCDImageScale_Feature(LCDImageScale_Feature old)
            : base(old)
        {
            Control = new LCDImageScale_Control(old.Control);

            Writeables = new IWriteable[] { Control };

            ProfileControlling_ = old.ProfileControlling_;
        }
    }
    [Serializable]
    sealed public class FreeSync_Control : Writeable<bool, Value_bool>
    {
        public static readonly string MyName = "FreeSync";

        internal FreeSync_Control(Tracking hasChanges, Tracking hasUpdated, out Secured<bool, Value_bool> currentValue, out Secured<bool, Value_bool> defaultValue)
            : base(MyName, hasChanges, hasUpdated, out currentValue, out  defaultValue)
        {
        }
        internal FreeSync_Control(FreeSync_Control cousin, out Secured<bool, Value_bool> currentValue, out Secured<bool, Value_bool> defaultValue)
            : base(cousin, out currentValue, out defaultValue)
        {
        }
        internal FreeSync_Control(FreeSync_Control old)
            : base(old)
        {
        }

        /// <summary>
        /// A value is accepted only when Value_bool.TryValidate accepts it, and that result is
        /// returned unchanged.
        /// </summary>
        protected override bool Validate(bool value)
        {
            return Value_bool.TryValidate(value);
        }
    }
    [Serializable]
    sealed public class FreeSync_Feature : Feature
    {
        public static readonly string MyName = "FreeSync";

        public FreeSync_Control Control;

        public FreeSync_Feature(Tracking hasChanges, Tracking hasUpdated, out Secured<Usability, Value_Usability> usability, out Secured<bool, Value_bool> currentValue, out Secured<bool, Value_bool> defaultValue)
            : base(MyName, hasChanges, hasUpdated, out usability)
        {
            Control = new FreeSync_Control(hasChanges, hasUpdated, out currentValue, out defaultValue);

            Writeables = new IWriteable[] { Control };

            // Unlike the image-scale feature, FreeSync is set to hard-asset-controlled in all
            // three constructors, so a source's ProfileControlling_ is never copied.
            ProfileControlling_ = ProfileControllingOptions.HardAssetControlled;
        }
        public FreeSync_Feature(FreeSync_Feature cousin, out Secured<Usability, Value_Usability> usability, out Secured<bool, Value_bool> currentValue, out Secured<bool, Value_bool> defaultValue)
            : base(cousin, out usability)
        {
            Control = new FreeSync_Control(cousin.Control, out currentValue, out defaultValue);

            Writeables = new IWriteable[] { Control };

            ProfileControlling_ = ProfileControllingOptions.HardAssetControlled;
        }
        public FreeSync_Feature(FreeSync_Feature old)
            : base(old)
        {
            Control = new FreeSync_Control(old.Control);

            Writeables = new IWriteable[] { Control };

            ProfileControlling_ = ProfileControllingOptions.HardAssetControlled;
        }
    }
}
