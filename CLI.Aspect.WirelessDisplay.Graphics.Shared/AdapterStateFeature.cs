/*
 * Wraps one immutable integer, AdapterState, in a Feature and registers it as the feature's only
 * immutable; profile control is off in every constructor. The tracking constructor and the cousin
 * constructor return the base's usability handle and the property's current-value handle through
 * out parameters. The third constructor, built from an old instance, returns no handles.
 */
#region Using Directives

using System;
using VELVIVEX.LOG;
using VELVIVEX.CLI.Foundation;

#endregion

namespace VELVIVEX.CLI.Aspect.WirelessDisplay.Graphics.Shared
{
    [Serializable]
    public sealed class AdapterStateFeature : Feature
    {
        #region Property Name Strings

        /// <summary>
        /// Name string for the AdapterState property; its text matches the field name.
        /// </summary>
        public static readonly string PropertyName_AdapterState = "AdapterState";

        #endregion

        #region Public Properties

        public readonly IntegerImmutableProperty AdapterState;

        #endregion

        #region Constructors

        internal AdapterStateFeature(Tracking hasUpdated, 
            out Secured<Usability, Value_Usability> usability,
            out Secured<Int32, Value_int> currentAdapterState,
            String myName) : base(myName, hasUpdated, out usability)
        {
            // myName goes to both the base and the property.
            this.AdapterState = new IntegerImmutableProperty(hasUpdated, out currentAdapterState, myName);
            // This line must follow the property's creation, because the array captures the
            // field's value at this moment; if it came first, the array would hold null.
            Immutables = new IImmutable[] { this.AdapterState };
            ProfileControlling_ = ProfileControllingOptions.None;
        }

        internal AdapterStateFeature(AdapterStateFeature cousin,
             out Secured<Usability, Value_Usability> usability,
             out Secured<Int32, Value_int> currentAdapterState,
             String myName) : base(cousin, out usability)
        {
            // The property is derived from the cousin's property, and a new current-value handle
            // comes back through currentAdapterState.
            this.AdapterState = new IntegerImmutableProperty(cousin.AdapterState, out currentAdapterState);
            Immutables = new IImmutable[] { this.AdapterState };
            ProfileControlling_ = ProfileControllingOptions.None;
        }

        internal AdapterStateFeature(AdapterStateFeature old) : base(old)
        {
            this.AdapterState = new IntegerImmutableProperty(old.AdapterState);
            Immutables = new IImmutable[] { this.AdapterState };
            ProfileControlling_ = ProfileControllingOptions.None;
        }

        #endregion
    }

}
