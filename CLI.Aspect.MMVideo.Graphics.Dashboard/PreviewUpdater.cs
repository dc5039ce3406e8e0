/*
 * Builds a colour-adjusted preview of a bitmap from the overlay and gamma settings held in a
 * shared SMMVideo aspect. GetUpdatedBitmap stores that aspect in a static field and makes a new
 * ProcAmpControl. Then, for each flag, it picks either the Requested* or the Default* values,
 * passes them to BCSHSet and SetOverlayGamma, and runs UpdateBitmap. The value properties all read
 * the static field, so they work only after GetUpdatedBitmap has stored a non-null aspect. The
 * field and the control are shared by every caller.
 */
using System;
using System.Drawing;
using System.Globalization;
using VELVIVEX.CLI.Aspect.MMVideo.Graphics.Shared;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.MMVideo.Graphics.Dashboard
{
    internal static class PreviewUpdater
    {
        private static SMMVideo sMMVideo;

        private static ProcAmpControl procAmpControl;

        internal static Bitmap GetUpdatedBitmap(SMMVideo sharedAspect, Bitmap originalBitmap, bool isUpdateOverlay, bool isUpdateGamma, bool isDefaultOverlay, bool isDefaultGamma)
        {
            // Stays null when originalBitmap is null, so the caller then gets null, unlike the
            // null-aspect path, which hands back the original bitmap itself.
            Bitmap updatedBitmap = null;

            if (sharedAspect == null)
            {
                LogMessages.LogError(string.Format("{0} should not be null", "sharedAspect"));
                return originalBitmap;
            }

            // A new control on each call means a gamma table from an earlier call never carries
            // over. When isUpdateGamma is false, the new control's gamma flag stays off, and when
            // isUpdateOverlay is false, its BCSH terms keep their initial values.
            procAmpControl = new ProcAmpControl();
            sMMVideo = sharedAspect;

            if (isUpdateOverlay)
            {
                if (!isDefaultOverlay)
                {
                    // The brightness properties divide by 100, so multiplying by 100 here passes
                    // the stored value through unchanged: a Requested value of 20 becomes 0.2 and
                    // then 20 again.
                    procAmpControl.BCSHSet(100.0f * RequestedBrightness, RequestedContrast, RequestedSaturation, RequestedHue);
                }
                else
                {
                    procAmpControl.BCSHSet(100.0f * DefaultBrightness, DefaultContrast, DefaultSaturation, DefaultHue);
                }
            }

            if (isUpdateGamma)
            {
                if (!isDefaultGamma)
                {
                    procAmpControl.SetOverlayGamma(RequestedGamma);
                }
                else
                {
                    procAmpControl.SetOverlayGamma(DefaultGamma);
                }
            }

            if (originalBitmap != null)
            {
                // The result is a clone of the new bitmap that UpdateBitmap builds from the
                // original.
                updatedBitmap = (Bitmap)(procAmpControl.UpdateBitmap(originalBitmap)).Clone();
            }

            return updatedBitmap;
        }

        internal static float DefaultContrast
        {
            get
            {
                return sMMVideo.overlayFeature.contrast.Default;
            }
        }

        internal static float DefaultBrightness
        {
            get
            {
                return sMMVideo.overlayFeature.brightness.Default / 100.0f;
            }
        }

        internal static float DefaultHue
        {
            get
            {
                return sMMVideo.overlayFeature.hue.Default;
            }
        }

        internal static float DefaultSaturation
        {
            get
            {
                return sMMVideo.overlayFeature.saturation.Default;
            }
        }

        internal static float DefaultGamma
        {
            get
            {
                // Two encodings are handled. With the static-value flag set, the control holds
                // gamma times 100, so 220 gives 2.2. Otherwise the control is an index into
                // gammaText shifted by one, so 0 reads gammaText[1]. An index past the end, or
                // text that fails to parse, leaves 0.
                float gammaValue = 0.0f;

                if (sMMVideo.staticGammaFeature.isStaticGammaValue.Current)
                {
                    gammaValue = (float)sMMVideo.staticGammaFeature.staticGammaCtrl.Default / 100;
                }
                else if ((int)sMMVideo.staticGammaFeature.staticGammaCtrl.Default + 1 < SMMStaticGammaFeature.gammaText.Length)
                {
                    // The en-US number format makes the parse expect '.' as the decimal separator,
                    // whatever the machine culture is.
                    IFormatProvider format = new CultureInfo("en-US").NumberFormat;
                    float.TryParse(SMMStaticGammaFeature.gammaText[(int)sMMVideo.staticGammaFeature.staticGammaCtrl.Default + 1], NumberStyles.Float, format, out gammaValue);
                }

                return gammaValue;
            }
        }

        internal static float RequestedContrast
        {
            get
            {
                return sMMVideo.overlayFeature.contrast.Requested;
            }
        }

        internal static float RequestedBrightness
        {
            get
            {
                return sMMVideo.overlayFeature.brightness.Requested / 100.0f;
            }
        }

        internal static float RequestedGamma
        {
            get
            {
                // Same decoding as DefaultGamma, applied to the requested control value instead of
                // its default.
                float gammaValue = 0.0f;

                if (sMMVideo.staticGammaFeature.isStaticGammaValue.Current)
                {
                    gammaValue = (float)sMMVideo.staticGammaFeature.staticGammaCtrl.Requested / 100;
                }
                else if ((int)sMMVideo.staticGammaFeature.staticGammaCtrl.Requested + 1 < SMMStaticGammaFeature.gammaText.Length)
                {
                    IFormatProvider format = new CultureInfo("en-US").NumberFormat;
                    float.TryParse(SMMStaticGammaFeature.gammaText[(int)sMMVideo.staticGammaFeature.staticGammaCtrl.Requested + 1], NumberStyles.Float, format, out gammaValue);
                }

                return gammaValue;
            }
        }

        internal static float RequestedHue
        {
            get
            {
                return sMMVideo.overlayFeature.hue.Requested;
            }
        }

        internal static float RequestedSaturation
        {
            get
            {
                return sMMVideo.overlayFeature.saturation.Requested;
            }
        }
    }
}
