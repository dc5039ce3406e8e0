/*
 * Groups five screen settings into one feature named by FeatureName: TV info, screen position,
 * screen size, an enable/disable video mode and overscan. Each constructor builds the five
 * controls, then lists them in _SProperties in the same fixed order. The first creates fresh
 * controls and returns each one's current and default objects through out parameters. The second
 * builds each control from the matching control of a cousin feature, and the third copies an
 * existing feature control by control.
 */
using System;

using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.DeviceTV2.Graphics.Shared
{
    [Serializable]
    public sealed class SScreenAdjustment : SFeature
    {
        #region Local variables

        /// <summary>
        /// Serves both as the feature name passed to the base and as the prefix of every control
        /// name.
        /// </summary>
        public static readonly string FeatureName = "Screen Adjustment";

        public readonly STVInfo_Control        TVInfoCtrl;
        public readonly SScreenPosition_Control ScreenPositionCtrl;
        public readonly SScreenSize_Control     ScreenSizeCtrl;
        public readonly STVEnableDisable_Control VideoMode;
        public readonly SScreenOverscan_Control Overscan;
        #endregion Local variables

        #region Constructor/destructor

        /// <summary>
        /// The same hasChanges_ and hasUpdated_ arguments go to the base and to all five controls,
        /// and usability_ is filled by the base constructor.
        /// </summary>
        public SScreenAdjustment(out _TVInfo_  tvInfo_Current_, out _TVInfo_  tvInfo_Default_,
                                 out _ScreenPosition_ screenPosition_Current_, out _ScreenPosition_ screenPosition_Default_,
                                 out _ScreenSize_  screenSize_Current_,     out _ScreenSize_  screenSize_Default_,
                                 out _bool_ videoMode_Current_, out _bool_ videoMode_Default_,
                                 out _ScreenOverscan_ screenOverscan_Current_, out _ScreenOverscan_ screenOverscan_Default_,
                                 out _Usability_ usability_,
                                 _boolean_ hasChanges_, _boolean_ hasUpdated_) :
            base(FeatureName, out usability_, hasChanges_, hasUpdated_)
        {
            // Names join FeatureName to a suffix with no separator, so FeatureName + "Overscan"
            // gives "Screen AdjustmentOverscan".
            TVInfoCtrl   = new STVInfo_Control(out tvInfo_Current_, out tvInfo_Default_,  hasChanges_, hasUpdated_, FeatureName + "TVInfo");
            ScreenPositionCtrl  = new SScreenPosition_Control(out screenPosition_Current_, out screenPosition_Default_, hasChanges_, hasUpdated_, FeatureName + "ScreenPosition");
            ScreenSizeCtrl      = new SScreenSize_Control(out screenSize_Current_, out screenSize_Default_, hasChanges_, hasUpdated_, FeatureName + "ScreenSize");
            VideoMode           = new STVEnableDisable_Control(out videoMode_Current_, out videoMode_Default_,  hasChanges_, hasUpdated_,FeatureName + "VideoMode");
            Overscan            = new SScreenOverscan_Control(out screenOverscan_Current_, out screenOverscan_Default_, hasChanges_, hasUpdated_, FeatureName + "Overscan");

            // _SProperties must list the same controls as the fields. Each constructor rebuilds it
            // so this feature's array holds its own control objects.
            _SProperties = new SProperty[]
			{
				TVInfoCtrl,
                ScreenPositionCtrl,
                ScreenSizeCtrl,
                VideoMode,
                Overscan,
            };
        }

        public SScreenAdjustment(out _TVInfo_ tvInfo_Current_, out _TVInfo_ tvInfo_Default_,
                                 out _ScreenPosition_ screenPosition_Current_, out _ScreenPosition_ screenPosition_Default_,
                                 out _ScreenSize_  screenSize_Current_,     out _ScreenSize_  screenSize_Default_,
                                 out _bool_ videoMode_Current_, out _bool_ videoMode_Default_,
                                 out _ScreenOverscan_ screenOverscan_Current_, out _ScreenOverscan_ screenOverscan_Default_,
                                 out _Usability_ usability_,
                                 SScreenAdjustment cousin_) :
            base(out usability_, cousin_)
        {
            // Each control is a new object built from the cousin's control. For Overscan the base
            // shares the cousin's current, default and requested wrappers, and the out parameters
            // receive those shared objects.
            TVInfoCtrl   = new STVInfo_Control(out tvInfo_Current_, out tvInfo_Default_, cousin_.TVInfoCtrl);
            ScreenPositionCtrl  = new SScreenPosition_Control(out screenPosition_Current_, out screenPosition_Default_, cousin_.ScreenPositionCtrl);
            ScreenSizeCtrl      = new SScreenSize_Control(out screenSize_Current_, out screenSize_Default_, cousin_.ScreenSizeCtrl);
            VideoMode           = new STVEnableDisable_Control(out videoMode_Current_, out videoMode_Default_, cousin_.VideoMode);
            Overscan            = new SScreenOverscan_Control(out screenOverscan_Current_, out screenOverscan_Default_, cousin_.Overscan);

            _SProperties = new SProperty[]
			{
				TVInfoCtrl, 
                ScreenPositionCtrl,
                ScreenSizeCtrl,
                VideoMode,
                Overscan,
            };
        }

        public SScreenAdjustment(SScreenAdjustment old_) :
            base(old_)
        {
            // Each control is rebuilt through its copy constructor, so no out parameters are
            // needed. For Overscan this yields new wrappers rather than shared ones.
            TVInfoCtrl   = new STVInfo_Control(old_.TVInfoCtrl);
            ScreenPositionCtrl  = new SScreenPosition_Control(old_.ScreenPositionCtrl);
            ScreenSizeCtrl      = new SScreenSize_Control(old_.ScreenSizeCtrl);
            VideoMode           = new STVEnableDisable_Control(old_.VideoMode);
            Overscan            = new SScreenOverscan_Control(old_.Overscan);

            _SProperties = new SProperty[]
            {
                TVInfoCtrl,
                ScreenPositionCtrl,
                ScreenSizeCtrl,
                VideoMode,
                Overscan,
            };
        }
        #endregion Constructor/destructor
    }
}
