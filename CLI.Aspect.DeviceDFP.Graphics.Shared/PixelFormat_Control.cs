/*
 * PixelFormat_Control is a writable PixelFormat setting whose Validate accepts only values in its
 * own supported list. The fresh constructor creates that list empty and returns the same instance
 * through an out parameter, so the caller fills it. The cousin and copy constructors reuse the
 * source control's list instance instead of copying it.
 */
using System;
using System.Collections.Generic;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.DeviceDFP.Graphics.Shared
{
    [Serializable]
    public sealed class PixelFormat_Control : Writeable<PixelFormat, Value_PixelFormat>
    {
        #region membership

        private List<PixelFormat> SupportedPixelFormats_;
        /// <summary>
        /// Each read returns a new array copy, or null when there is no list, so editing the array
        /// doesn't change what is accepted.
        /// </summary>
        public PixelFormat[] SupportedPixelFormats
        {
            get
            {
                var returnValue = (PixelFormat[]) null;

                if (SupportedPixelFormats_ != null)
                {
                    returnValue = SupportedPixelFormats_.ToArray();
                }

                return returnValue;
            }
        }

        #endregion

        #region Construction

        internal PixelFormat_Control(
            string                          name,
            Tracking                        hasChanges,
            Tracking                        hasUpdated,
            out Secured<PixelFormat, Value_PixelFormat> currentValue,
            out Secured<PixelFormat, Value_PixelFormat> defaultValue,
            out List<PixelFormat>                       supportedPixelFormats)
            : base(name, hasChanges, hasUpdated, out currentValue, out defaultValue)
        {
            // Until the caller adds formats to this list, Validate rejects every value.
            SupportedPixelFormats_ = supportedPixelFormats = new List<PixelFormat>();
        }

        internal PixelFormat_Control(
            PixelFormat_Control                         cousin,
            out Secured<PixelFormat, Value_PixelFormat> currentValue,
            out Secured<PixelFormat, Value_PixelFormat> defaultValue,
            out List<PixelFormat>                       supportedPixelFormats)
            : base(cousin, out currentValue, out defaultValue)
        {
            // Shared with the cousin, so additions through either control show in both.
            SupportedPixelFormats_ = supportedPixelFormats = cousin.SupportedPixelFormats_;
        }

        internal PixelFormat_Control(
            PixelFormat_Control old)
           : base(old)
        {
            // Reuses old's list instance rather than copying it.
            SupportedPixelFormats_ = old.SupportedPixelFormats_;
        }

        #endregion

        #region operations

        /// <summary>
        /// Membership in the list is the only check.
        /// </summary>
        protected override bool Validate(PixelFormat value)
        {
            return (SupportedPixelFormats_.Contains(value));
        }

        #endregion
    }

}
