/*
 * Exposes the image scaling setting as a feature with one writeable property, Control, whose value
 * is an ImageScale struct. The first constructor wires it to shared trackers. The second derives
 * it from a cousin and returns new Secured handles through out parameters, and the third copies an
 * old instance.
 */
using System;
using System.Security.Permissions;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Shared
{
    [Serializable]
    public sealed class ImageScale_Feature : Feature
    {
        public static readonly String MyName = "ImageScale";
        public ImageScale_Property Control;

        public ImageScale_Feature(
            Tracking hasChanges, Tracking hasUpdated,
            out Secured<Usability, Value_Usability> usability,
            out Secured<ImageScale, Value_ImageScale> currentValue,
            out Secured<ImageScale, Value_ImageScale> defaultValue)
            : base(MyName, hasChanges, hasUpdated, out usability)
        {
            // The property takes the feature's name and the same trackers, so its changes are
            // recorded on the trackers the feature shares.
            Control = new ImageScale_Property(MyName,
                hasChanges, hasUpdated, out currentValue, out defaultValue);
            Writeables = new IWriteable[] { Control };
            // A new feature starts with no profile control; both copying constructors keep the
            // source's option.
            ProfileControlling_ = ProfileControllingOptions.None;
        }

        public ImageScale_Feature(ImageScale_Feature cousin,
            out Secured<Usability, Value_Usability> usability,
            out Secured<ImageScale, Value_ImageScale> currentValue,
            out Secured<ImageScale, Value_ImageScale> defaultValue)
            : base(cousin, out usability)
        {
            Control = new ImageScale_Property(cousin.Control,
                out currentValue, out defaultValue);
            Writeables = new IWriteable[] { Control };
            ProfileControlling_ = cousin.ProfileControlling_;
        }

        public ImageScale_Feature(ImageScale_Feature old)
            : base(old)
        {
            Control = new ImageScale_Property(old.Control);
            Writeables = new IWriteable[] { Control };
            ProfileControlling_ = old.ProfileControlling_;
        }
    }
}
