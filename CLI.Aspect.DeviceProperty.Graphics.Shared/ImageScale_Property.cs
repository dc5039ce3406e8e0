/*
 * Supplies the writeable that stores an ImageScale through Value_ImageScale; the constructors just
 * forward to the Writeable base, and the only added behavior is the validation override.
 */
using System;
using System.Windows;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Shared
{
    [Serializable]
    public sealed class ImageScale_Property : Writeable<ImageScale, Value_ImageScale>
    {
        #region Constructors

        internal ImageScale_Property(String name,
            Tracking hasChanges, Tracking hasUpdated,
            out Secured<ImageScale, Value_ImageScale> currentValue,
            out Secured<ImageScale, Value_ImageScale> defaultValue)
            : base(name, hasChanges, hasUpdated,
            out currentValue, out defaultValue)
        {
            // do nothing, use base construction
        }

        internal ImageScale_Property(ImageScale_Property cousin,
            out Secured<ImageScale, Value_ImageScale> currentValue,
            out Secured<ImageScale, Value_ImageScale> defaultValue)
            : base(cousin, out currentValue, out defaultValue)
        {
            // do nothing, use base construction
        }

        internal ImageScale_Property(ImageScale_Property old)
            : base(old)
        {
            // do nothing, use base construction
        }

        #endregion

        #region Protected Behavior

        /// <summary>
        /// Defers to Value_ImageScale.TryValidate, which returns true for every value, so this
        /// override accepts any ImageScale it is given.
        /// </summary>
        protected override Boolean Validate(ImageScale value)
        {
            return (Value_ImageScale.TryValidate(value));
        }

        #endregion
    }
}
