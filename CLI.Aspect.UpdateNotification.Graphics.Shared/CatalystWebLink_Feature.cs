/*
 * Wraps the read-only web link control in a Feature, listing it under Immutables instead of
 * Writeables. The three constructors mirror the control's three forms: fresh trackers, a cousin
 * feature whose own control becomes the control's cousin, or an existing feature.
 */
namespace VELVIVEX.CLI.Aspect.UpdateNotification.Graphics.Shared
{
    using VELVIVEX.CLI.Foundation;
    using System;

    /// <summary>
    /// The ReadOnly - Feature class for the CatalystWebLink.
    /// </summary>
    [Serializable()]
    public sealed partial class CatalystWebLink_Feature : Feature
    {
        public static readonly string MyName;
        public readonly CatalystWebLink_Control Control;

        internal CatalystWebLink_Feature(Tracking hasUpdated, out Secured<Usability, Value_Usability> usability, out Secured<string, Value_string> currentValue)
            : base(MyName, hasUpdated, out usability)
        {
            // currentValue is forwarded unchanged, so the caller receives the handle that the
            // control's base creates.
            this.Control = new CatalystWebLink_Control(hasUpdated, out currentValue);
            this.Immutables = new IImmutable[] { this.Control };
        }

        internal CatalystWebLink_Feature(CatalystWebLink_Feature cousin, out Secured<Usability, Value_Usability> usability, out Secured<string, Value_string> currentValue)
            : base(cousin, out usability)
        {
            this.Control = new CatalystWebLink_Control(cousin.Control, out currentValue);
            this.Immutables = new IImmutable[] { this.Control };
        }

        internal CatalystWebLink_Feature(CatalystWebLink_Feature old)
            : base(old)
        {
            // Each form rebuilds the one-element Immutables array around the newly built control.
            this.Control = new CatalystWebLink_Control(old.Control);
            this.Immutables = new IImmutable[] { this.Control };
        }

        static CatalystWebLink_Feature()
        {
            MyName = "CatalystWebLink";
        }
    }
} 
