/*
 * Defines a sealed, serializable feature that wraps one property, Control, whose current value is
 * handed back as a Secured<bool, Value_bool>. Each of the three constructors passes its source to
 * the base class: a name with a Tracking object, a cousin feature, or an old feature. It then
 * builds Control from the matching source, makes Control the only entry in Immutables, and sets
 * ProfileControlling_ to Minimal. The first two constructors also return Secured handles for
 * usability and for the current value through out parameters.
 */
using System;

namespace VELVIVEX.CLI.Caste.Graphics.Shared
{
    using VELVIVEX.CLI.Foundation;
    [Serializable]
    public sealed class AdapterSupprotOnly1SLS_Feature : Feature
    {
        public static readonly string MyName = "AdapterSupportOnly1SLS";

        public readonly AdapterSupprotOnly1SLS_Property Control;


        internal AdapterSupprotOnly1SLS_Feature(Tracking hasUpdated, out Secured<Usability, Value_Usability> usability, out Secured<bool, Value_bool> currentValue) : base(MyName, hasUpdated, out usability)
        {
            Control = new AdapterSupprotOnly1SLS_Property(hasUpdated, out currentValue);

            Immutables = new IImmutable[] { Control };
            ProfileControlling_ = ProfileControllingOptions.Minimal;
        }
        internal AdapterSupprotOnly1SLS_Feature(AdapterSupprotOnly1SLS_Feature cousin, out Secured<Usability, Value_Usability> usability, out Secured<bool, Value_bool> currentValue) : base(cousin, out usability)
        {
            Control = new AdapterSupprotOnly1SLS_Property(cousin.Control, out currentValue);

            Immutables = new IImmutable[] { Control };
            ProfileControlling_ = ProfileControllingOptions.Minimal;
        }
        internal AdapterSupprotOnly1SLS_Feature(AdapterSupprotOnly1SLS_Feature old) : base(old)
        {
            Control = new AdapterSupprotOnly1SLS_Property(old.Control);

            Immutables = new IImmutable[] { Control };
            ProfileControlling_ = ProfileControllingOptions.Minimal;
        }
    }
}
