/*
 * Defines a boolean setting and the feature that owns it. Each has three ways to be built: from a
 * change tracker, from a cousin instance while handing back new secured value handles, or from an
 * old instance with no handles. The feature builds its control first, registers it as its only
 * immutable, and then locks profile control so the value comes from the default.
 */
namespace VELVIVEX.CLI.Caste.Graphics.Shared
{
    using Foundation;

    [System.Serializable]
    public sealed class WMISupport_Control
        : Immutable<bool, Value_bool>
    {
        public static readonly string MyName = "WMISupport_Control";

        /// <summary>
        /// The out parameter gives the caller the secured handle for the value, while MyName and
        /// the tracker go to the base.
        /// </summary>
        internal WMISupport_Control(Tracking hasUpdated, out Secured<bool, Value_bool> currentValue)
            : base(MyName, hasUpdated, out currentValue)
        { }

        internal WMISupport_Control(WMISupport_Control cousin, out Secured<bool, Value_bool> currentValue)
            : base(cousin, out currentValue)
        { }

        internal WMISupport_Control(WMISupport_Control old)
            : base(old)
        { }
    }

    [System.Serializable]
    public sealed class WMISupport_Feature : Feature
    {
        public static readonly string MyName = "WMISupport";
        public readonly WMISupport_Control Control;

        internal WMISupport_Feature(Tracking hasUpdated,
                                    out Secured<Usability, Value_Usability> usability,
                                    out Secured<bool, Value_bool> currentValue)
            : base(MyName, hasUpdated, out usability)
        {
            // The control shares the feature's hasUpdated tracker, and the base has already filled
            // usability before currentValue is assigned here.
            Control = new WMISupport_Control(hasUpdated, out currentValue);
            // The array holds only Control, so anything walking the feature's immutables sees
            // exactly this one setting.
            Immutables = new IImmutable[] { Control };

            // Override the default from the Foundation
            ProfileControlling_ = ProfileControllingOptions.Locked_ValueComesFromDefault;
        }

        internal WMISupport_Feature(WMISupport_Feature cousin,
                                    out Secured<Usability, Value_Usability> usability,
                                    out Secured<bool, Value_bool> currentValue)
            : base(cousin, out usability)
        {
            Control = new WMISupport_Control(cousin.Control, out currentValue);
            Immutables = new IImmutable[] { Control };

            // Override the default from the Foundation
            ProfileControlling_ = ProfileControllingOptions.Locked_ValueComesFromDefault;
        }

        /// <summary>
        /// This path returns no secured handles to the caller.
        /// </summary>
        internal WMISupport_Feature(WMISupport_Feature old)
            : base(old)
        {
            Control = new WMISupport_Control(old.Control);
            Immutables = new IImmutable[] { Control };

            // Override the default from the Foundation
            ProfileControlling_ = ProfileControllingOptions.Locked_ValueComesFromDefault;
        }
    }
}
