/*
 * Declares a serializable, sealed writeable property that holds a GenericAction through its
 * Value_GenericAction wrapper. The constructors only forward to the Writeable base. The Validate
 * override reuses Value_GenericAction.TryValidate, so the property and the wrapper accept the same
 * actions.
 */
using System;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.WirelessDisplay.Graphics.Shared
{
    [Serializable]
    public sealed class GenericActionProperty : Writeable<GenericAction, Value_GenericAction>
    {
        public static readonly String MyName = "WDGenericActionProperty";

        /// <summary>
        /// The name comes from the caller and goes to the base unchanged; MyName is not used by any
        /// constructor here, unlike WDUserActionProperty. The base constructor must assign both out
        /// parameters, and they hand its objects to the caller.
        /// </summary>
        public GenericActionProperty
            (
            String name,
            Tracking hasChanges,
            Tracking hasUpdated,
            out Secured<GenericAction, Value_GenericAction> currentValue,
            out Secured<GenericAction, Value_GenericAction> defaultValue)
            : base(name, hasChanges, hasUpdated, out currentValue, out defaultValue) { }


        public GenericActionProperty
            (
                GenericActionProperty cousin,
                out Secured<GenericAction, Value_GenericAction> currentValue,
                out Secured<GenericAction, Value_GenericAction> defaultValue)
            : base(cousin, out currentValue, out defaultValue) { }


        public GenericActionProperty(GenericActionProperty old)
            : base(old) { }
        protected override bool Validate(GenericAction value)
        { return (Value_GenericAction.TryValidate(value));}
    }
}
