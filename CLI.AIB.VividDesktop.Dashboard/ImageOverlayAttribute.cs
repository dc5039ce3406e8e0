/*
 * Holds five picture adjustments. Brightness is kept as given, while the other four setters
 * rescale their input, so reading a property back returns the rescaled value rather than the value
 * that was set.
 */
namespace VELVIVEX.CLI.AIB.VividVideoPlayback.Dashboard
{
    public class ImageOverlayAttribute
    {
        private float fBrightness;
        private float fContrast;
        private float fGamma;
        private float fHue;
        private float fSaturation;

        public ImageOverlayAttribute()
        {
        }

        ~ImageOverlayAttribute()
        {
        }

        public float Brightness
        {
            get { return fBrightness; }
            set { fBrightness = value; }
        }

        public float Contrast
        {
            get { return fContrast; }
            // Example: 1.5 stores 50 and 1 stores 0, while negative input is scaled further by
            // 0.7, so -1 stores -140.
            set { fContrast = value >= 0 ? (float)value * 100 - 100 : (((float)value * 100 - 100) * 0.7f); }
        }

        public float Gamma
        {
            get { return fGamma; }
            // Example: 0 stores 1.2 and -2 stores 0.
            set { fGamma = ((float)value + 2) * 4.8f / 8; }
        }

        public float Hue
        {
            get { return fHue; }
            set { fHue = ((float)value + 30) * 0.1001f; }
        }

        public float Saturation
        {
            get { return fSaturation; }
            set { fSaturation = (float)value * 4f; }
        }
    }
}
