/*
 * Describes one named overlay as three sets of five picture values: defaults and step sizes, which
 * are fixed once constructed, and current values, which callers set freely. NotDefault compares
 * every current value with its default each time it is read. SelectedOverlayItem is an index
 * stored alongside them and does not affect the other values.
 */
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.AIB.VividVideoPlayback.Dashboard
{
    public class VideoOverlayAttribute
    {
        private string strName;
        private float fBrightnessCurrent;
        private float fContrastCurrent;
        private float fGammaCurrent;
        private float fHueCurrent;
        private float fSaturationCurrent;

        private float fBrightnessDefault;
        private float fContrastDefault;
        private float fGammaDefault;
        private float fHueDefault;
        private float fSaturationDefault;

        /// <summary>
        /// Step sizes have no setters, so they can be given only through the eleven-argument
        /// constructor and are zero otherwise.
        /// </summary>
        private float fBrightnessStep;
        private float fContrastStep;
        private float fGammaStep;
        private float fHueStep;
        private float fSaturationStep;

        /// <summary>
        /// Written only by the NotDefault getter, so it holds the result of the last read, not a
        /// flag kept up to date by the setters.
        /// </summary>
        private bool bNotDefault;

        /// <summary>
        /// Plain stored index; nothing in this class checks its range.
        /// </summary>
        private int iSelectedOverlayItem;

        /// <summary>
        /// Leaves every default, step and current value at zero, so NotDefault reads false until
        /// some current value is set to something other than zero.
        /// </summary>
        public VideoOverlayAttribute(string strName)
        {
            this.strName = strName;
        }

        /// <summary>
        /// Current values are not copied from the defaults here and start at zero, so NotDefault
        /// reads true right after construction whenever any default is nonzero.
        /// </summary>
        public VideoOverlayAttribute(string strName, float fBrightnessDefault, float fContrastDefault, float fGammaDefault, float fHueDefault, float fSaturationDefault,
            float fBrightnessStep, float fContrastStep, float fGammaStep, float fHueStep, float fSaturationStep)
        {
            this.strName = strName;
            this.fBrightnessDefault = fBrightnessDefault;
            this.fContrastDefault = fContrastDefault;
            this.fGammaDefault = fGammaDefault;
            this.fHueDefault = fHueDefault;
            this.fSaturationDefault = fSaturationDefault;

            this.fBrightnessStep = fBrightnessStep;
            this.fContrastStep = fContrastStep;
            this.fGammaStep = fGammaStep;
            this.fHueStep = fHueStep;
            this.fSaturationStep = fSaturationStep;
        }

        ~VideoOverlayAttribute()
        {
        }

        public string Name
        {
            get { return strName; }
            set { strName = value; }
        }

        public float BrightnessDefault
        {
            get { return fBrightnessDefault; }
        }

        public float ContrastDefault
        {
            get { return fContrastDefault; }
        }

        public float GammaDefault
        {
            get { return fGammaDefault; }
        }

        public float HueDefault
        {
            get { return fHueDefault; }
        }

        public float SaturationDefault
        {
            get { return fSaturationDefault; }
        }

        public float BrightnessCurrent
        {
            get { return fBrightnessCurrent; }
            set { fBrightnessCurrent = value; }
        }

        public float ContrastCurrent
        {
            get { return fContrastCurrent; }
            set { fContrastCurrent = value; }
        }

        public float GammaCurrent
        {
            get { return fGammaCurrent; }
            set { fGammaCurrent = value; }
        }

        public float HueCurrent
        {
            get { return fHueCurrent; }
            set { fHueCurrent = value; }
        }

        public float SaturationCurrent
        {
            get { return fSaturationCurrent; }
            set { fSaturationCurrent = value; }
        }

        public float BrightenssStep
        {
            get { return fBrightnessStep; }
        }

        public float ContrastStep
        {
            get { return fContrastStep; }
        }

        public float GammaStep
        {
            get { return fGammaStep; }
        }

        public float HueStep
        {
            get { return fHueStep; }
        }

        public float SaturationStep
        {
            get { return fSaturationStep; }
        }

        public bool NotDefault
        {
            get
            {
                // Uses exact float ==, so a current value that reaches its default by repeated
                // step additions counts as changed if rounding leaves it slightly off. Example:
                // all defaults 2 and all currents 2 give false, and one current of 2.1 gives true.
                bNotDefault = (fBrightnessCurrent == fBrightnessDefault &&
                                fContrastCurrent == fContrastDefault &&
                                fGammaCurrent == fGammaDefault &&
                                fHueCurrent == fHueDefault &&
                                fSaturationCurrent == fSaturationDefault) ? false : true;
                return bNotDefault;
            }
        }

        public int SelectedOverlayItem
        {
            get { return iSelectedOverlayItem; }
            set { iSelectedOverlayItem = value; }
        }
    }
}
