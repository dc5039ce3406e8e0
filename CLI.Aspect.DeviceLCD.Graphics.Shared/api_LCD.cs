/*
 * Defines the control and the feature that expose LCDInfo to the settings framework.
 * LCDInfo_Control is a Writeable over LCDInfo whose validation rejects null or empty strings.
 * LCDInfo_Feature, named "LCD Info", creates one such control with the same name and tracking
 * objects and publishes it as its only writeable. Both classes offer matching constructors: build
 * fresh, build from a cousin with out Secured holders, or copy an old instance.
 */
using System;
using VELVIVEX.CLI.Foundation;


namespace VELVIVEX.CLI.Aspect.DeviceLCD.Graphics.Shared
{
    #region Control
    [Serializable]
    public sealed class LCDInfo_Control : Writeable<LCDInfo, Value_LCDInfo>
    {
        /// <summary>
        /// The out parameters return the current and default Secured holders, which the base
        /// constructor assigns.
        /// </summary>
        internal LCDInfo_Control(
                                    String name,
                                    Tracking hasChanges, Tracking hasUpdated,
                                    out Secured<LCDInfo, Value_LCDInfo> currentValue,
                                    out Secured<LCDInfo, Value_LCDInfo> defaultValue) :
            base(
                    name,
                    hasChanges, hasUpdated,
                    out currentValue, out defaultValue) { }

        internal LCDInfo_Control(LCDInfo_Control cousin, out Secured<LCDInfo, Value_LCDInfo> currentValue, out Secured<LCDInfo, Value_LCDInfo> defaultValue) :
            base(cousin, out currentValue, out defaultValue) { }

        internal LCDInfo_Control(LCDInfo_Control old) :
            base(old) { }

        /// <summary>
        /// Post Validation.
        /// </summary>
        protected override bool Validate(LCDInfo value)
        {
            // Rejects a value whose resolution or refresh-rate string is null or empty.
            return Value_LCDInfo.TryValidate(value);
        }
    }
    #endregion

    #region Feature
    [Serializable]
    public sealed class LCDInfo_Feature : Feature
    {
        public static readonly string MyName = "LCD Info";
        public readonly LCDInfo_Control Control;

        /* Constructor */
        public LCDInfo_Feature(
                                Tracking hasChanges, Tracking hasUpdated,
                                out Secured<Usability, Value_Usability> usability,
                                out Secured<LCDInfo, Value_LCDInfo> currentValue,
                                out Secured<LCDInfo, Value_LCDInfo> defaultValue) :
            base(MyName, hasChanges, hasUpdated, out usability)
        {
            // Passes MyName to the control as well, so the feature and its control share one name.
            Control = new LCDInfo_Control(MyName, hasChanges, hasUpdated, out currentValue, out defaultValue);
            // Writeables is rebuilt in each constructor so that it refers to this instance's own
            // Control.
            Writeables = new IWriteable[] { Control };
            // A fresh feature starts with ProfileControlling_ at 0; the other constructors copy it
            // from their source.
            ProfileControlling_ = 0;
        }

        public LCDInfo_Feature(
            LCDInfo_Feature cousin, 
            out Secured<Usability, Value_Usability> usability,
            out Secured<LCDInfo, Value_LCDInfo> currentValue,
            out Secured<LCDInfo, Value_LCDInfo> defaultValue) :
            base(cousin, out usability)
        {
            // The control is built from the cousin's control, and the caller's out parameters are
            // passed through so they receive its Secured holders.
            Control = new LCDInfo_Control(cousin.Control, out currentValue, out defaultValue);
            Writeables = new IWriteable[] { Control };
            ProfileControlling_ = cousin.ProfileControlling_;
        }

        public LCDInfo_Feature(LCDInfo_Feature old) :
            base(old)
        {
            Control = new LCDInfo_Control(old.Control);
            Writeables = new IWriteable[] { Control };
            ProfileControlling_ = old.ProfileControlling_;
        }
    }
    #endregion
}
