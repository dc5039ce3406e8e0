/*
 * Defines a read-only string control with no validation override and no default value; each
 * constructor forwards its arguments to the Immutable base.
 */
namespace VELVIVEX.CLI.Aspect.UpdateNotification.Graphics.Shared
{
    using VELVIVEX.CLI.Foundation;
    using System;

    /// <summary>
    /// The ReadOnly - Control class for the CatalystWebLink.
    /// </summary>
    [Serializable()]
    public sealed class CatalystWebLink_Control : Immutable<string, Value_string>
    {
        public static readonly string MyName;

        /// <summary>
        /// Only hasUpdated is taken, unlike the writable controls, which also take hasChanges; the
        /// base assigns currentValue.
        /// </summary>
        public CatalystWebLink_Control(Tracking hasUpdated, out Secured<string, Value_string> currentValue)
            : base(MyName, hasUpdated, out currentValue)
        { }

        public CatalystWebLink_Control(CatalystWebLink_Control cousin, out Secured<string, Value_string> currentValue)
            : base(cousin, out currentValue)
        { }

        /// <summary>
        /// No value handle is returned from this form.
        /// </summary>
        public CatalystWebLink_Control(CatalystWebLink_Control old)
            : base(old)
        { }

        static CatalystWebLink_Control()
        {
            MyName = "CatalystWebLink_Control";
        }
    }
}
