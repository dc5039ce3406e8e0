/*
 * Defines a read-only string control for the last update check, built the same way as the web link
 * control: no validation override, no default value, and every constructor forwarding to the
 * Immutable base.
 */
namespace VELVIVEX.CLI.Aspect.UpdateNotification.Graphics.Shared
{
    using VELVIVEX.CLI.Foundation;
    using System;

    /// <summary>
    /// The ReadOnly - Control class for the LastUpdateCheckDate.
    /// </summary>
    [Serializable()]
    public sealed class LastUpdateCheckDate_Control : Immutable<string, Value_string>
    {
        public static readonly string MyName;

        /// <summary>
        /// Receives only hasUpdated and no hasChanges; the base assigns currentValue.
        /// </summary>
        public LastUpdateCheckDate_Control(Tracking hasUpdated, out Secured<string, Value_string> currentValue)
            : base(MyName, hasUpdated, out currentValue)
        { }

        public LastUpdateCheckDate_Control(LastUpdateCheckDate_Control cousin, out Secured<string, Value_string> currentValue)
            : base(cousin, out currentValue)
        { }

        public LastUpdateCheckDate_Control(LastUpdateCheckDate_Control old)
            : base(old)
        { }

        static LastUpdateCheckDate_Control()
        {
            MyName = "LastUpdateCheckDate_Control";
        }
    }
}
