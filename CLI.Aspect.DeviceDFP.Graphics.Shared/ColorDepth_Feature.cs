/*
 * Wraps one ColorDepth_Control as a Feature named "ColorDepth". Each of the three constructors
 * builds the base feature and a control from the matching source (fresh, cousin or old), then sets
 * Writeables to a one-element array that holds that control. The fresh constructor starts
 * ProfileControlling_ at None, while the cousin and copy constructors carry over the source's
 * setting.
 */
using System;
using System.Collections.Generic;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.DeviceDFP.Graphics.Shared
{
    [Serializable]
    public sealed class ColorDepth_Feature : Feature
    {
        #region Construction

        public ColorDepth_Feature(
            Tracking hasChanges,
            Tracking hasUpdated,
            out Secured<Usability, Value_Usability>             usability,
            out Secured<ColorDepth, Value_ColorDepth> currentValue,
            out Secured<ColorDepth, Value_ColorDepth> defaultValue,
            out List<ColorDepth>                      supportedColoDepths)
            : base(MyName, hasChanges, hasUpdated, out usability)
        {
            // The control is named with this class's MyName, the same name passed to the base
            // feature.
            Control = new ColorDepth_Control(MyName, hasChanges, hasUpdated, out currentValue, out defaultValue, out supportedColoDepths);

            // Writeables exposes the control through the IWriteable array and holds only this one
            // control.
            Writeables = new IWriteable[] { Control };

            ProfileControlling_ = ProfileControllingOptions.None;
        }

        public ColorDepth_Feature(
            ColorDepth_Feature                  cousin,
            out Secured<Usability, Value_Usability>                 usability,
            out Secured<ColorDepth, Value_ColorDepth> currentValue,
            out Secured<ColorDepth, Value_ColorDepth> defaultValue,
            out List<ColorDepth>                      supportedColoDepths)
            : base(cousin, out usability)
        {
            // Built from the cousin's control, so the supported-depth list returned through
            // supportedColoDepths is the cousin's own instance.
            Control = new ColorDepth_Control(cousin.Control, out currentValue, out defaultValue, out supportedColoDepths);

            Writeables = new IWriteable[] { Control };

            ProfileControlling_ = cousin.ProfileControlling_;
        }

        public ColorDepth_Feature(
            ColorDepth_Feature      old)
           : base(old)
        {
            Control = new ColorDepth_Control(old.Control);

            Writeables = new IWriteable[] { Control };

            ProfileControlling_ = old.ProfileControlling_;
        }

        /// <summary>
        /// Serves as the name of both the feature and its control.
        /// </summary>
        public static readonly string MyName = "ColorDepth";

        #endregion

        public ColorDepth_Control Control;
    }
}
