/*
 * Wraps one PixelFormat_Control as a Feature named "PixelFormat". Each constructor builds the base
 * feature and a control from the matching source (fresh, cousin or old), then sets Writeables to a
 * one-element array that holds that control.
 */
using System;
using System.Collections.Generic;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.DeviceDFP.Graphics.Shared
{
    [Serializable]
    public sealed class PixelFormat_Feature : Feature
    {
        #region Construction

        public PixelFormat_Feature(
            Tracking hasChanges,
            Tracking hasUpdated,
            out Secured<Usability, Value_Usability> usability,
            out Secured<PixelFormat, Value_PixelFormat> currentValue,
            out Secured<PixelFormat, Value_PixelFormat> defaultValue,
            out List<PixelFormat>                     supportedPixelFormats)
            : base(MyName, hasChanges, hasUpdated, out usability)
        {
            // The control takes the same MyName as the feature, and supportedPixelFormats is the
            // control's new empty list for the caller to fill.
            Control = new PixelFormat_Control(MyName, hasChanges, hasUpdated, out currentValue, out defaultValue, out supportedPixelFormats);

            Writeables = new IWriteable[] { Control };

            // Fresh features start at None.
            ProfileControlling_ = ProfileControllingOptions.None;
        }

        public PixelFormat_Feature(
            PixelFormat_Feature                  cousin,
            out Secured<Usability, Value_Usability>  usability,
            out Secured<PixelFormat, Value_PixelFormat> currentValue,
            out Secured<PixelFormat, Value_PixelFormat> defaultValue,
            out List<PixelFormat> supportedPixelFormats)
            : base(cousin, out usability)
        {
            // The cousin's control is the source, so supportedPixelFormats is the cousin's list
            // instance.
            Control = new PixelFormat_Control(cousin.Control, out currentValue, out defaultValue, out supportedPixelFormats);

            Writeables = new IWriteable[] { Control };

            // Carried over from the cousin, unlike in the fresh constructor.
            ProfileControlling_ = cousin.ProfileControlling_;
        }

        public PixelFormat_Feature(
            PixelFormat_Feature      old)
           : base(old)
        {
            Control = new PixelFormat_Control(old.Control);

            Writeables = new IWriteable[] { Control };

            // The copy also keeps old's setting.
            ProfileControlling_ = old.ProfileControlling_;
        }

        public static readonly string MyName = "PixelFormat";

        #endregion

        public PixelFormat_Control Control;
    }
}
