/*
 * Holds one preset as two 18-element float arrays at matching indices. builtIn is fixed at
 * construction in parameter order. current starts at zero and changes only through the Set…Current
 * methods. Each of the 18 values has three accessors: a plain getter for the built-in value, plus
 * a getter and setter for the current value. NotDefault compares the two arrays, and the
 * selected-item index is a plain int beside them.
 */
using System;

namespace VELVIVEX.CLI.AIB.VividDesktop.Dashboard
{
    /// <summary>
    /// One Vivid Desktop preset: its name, its built-in desktop and full-screen 3D brightness, contrast and gamma per
    /// channel, and the current values the page edits and sends to the driver. The Default preset (element 0 of the
    /// page's list) also keeps the index of the preset chosen.
    /// </summary>
    internal sealed class rgb
    {
        private readonly string name;
        /// <summary>
        /// Layout: 0–2 brightness R,G,B; 3–5 contrast; 6–8 gamma; 9–11 full-screen 3D brightness;
        /// 12–14 its contrast; 15–17 its gamma.
        /// </summary>
        private readonly float[] builtIn;
        /// <summary>
        /// Holds the same number of slots as builtIn, all 0.0f until a setter runs. A preset with
        /// any nonzero built-in value therefore reports NotDefault right after construction.
        /// </summary>
        private readonly float[] current;
        /// <summary>
        /// Starts at 0 and is stored without any range check.
        /// </summary>
        private int nSelectedItem;

        internal rgb(string name,
                   float brightnessRed,
                   float brightnessGreen,
                   float brightnessBlue,
                   float contrastRed,
                   float contrastGreen,
                   float contrastBlue,
                   float gammaRed,
                   float gammaGreen,
                   float gammaBlue,
                   float fullScreen3DBrightnessRed,
                   float fullScreen3DBrightnessGreen,
                   float fullScreen3DBrightnessBlue,
                   float fullScreen3DContrastRed,
                   float fullScreen3DContrastGreen,
                   float fullScreen3DContrastBlue,
                   float fullScreen3DGammaRed,
                   float fullScreen3DGammaGreen,
                   float fullScreen3DGammaBlue)
        {
            this.name = name;
            this.builtIn = new float[] { brightnessRed, brightnessGreen, brightnessBlue, contrastRed, contrastGreen, contrastBlue, gammaRed, gammaGreen, gammaBlue, fullScreen3DBrightnessRed, fullScreen3DBrightnessGreen, fullScreen3DBrightnessBlue, fullScreen3DContrastRed, fullScreen3DContrastGreen, fullScreen3DContrastBlue, fullScreen3DGammaRed, fullScreen3DGammaGreen, fullScreen3DGammaBlue };
            // Sized from builtIn so that every built-in index has a current slot.
            this.current = new float[this.builtIn.Length];
        }

        public string GetName() { return name; }

        public int GetNSelectedItem() { return nSelectedItem; }

        public void SetNSelectedItem(int value) { nSelectedItem = value; }

        /// <summary>
        /// Whether a current value differs from the preset's built-in one (the page then keeps the current values).
        /// </summary>
        public bool NotDefault
        {
            get
            {
                // The comparison is exact, so 1.0f against 0.99999994f counts as a difference.
                for (int i = 0; i < builtIn.Length; i++)
                {
                    // Returns at the first mismatching slot. A NaN current value never equals
                    // anything, so it always makes NotDefault true.
                    if (current[i] != builtIn[i])
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Plain getters read builtIn, which never changes after construction; only the …Current
        /// members touch current.
        /// </summary>
        public float GetBrightnessRed() { return builtIn[0]; }
        public float GetBrightnessRedCurrent() { return current[0]; }
        /// <summary>
        /// Setters accept any float, with no range or validation.
        /// </summary>
        public void SetBrightnessRedCurrent(float value) { current[0] = value; }
        public float GetBrightnessGreen() { return builtIn[1]; }
        public float GetBrightnessGreenCurrent() { return current[1]; }
        public void SetBrightnessGreenCurrent(float value) { current[1] = value; }
        public float GetBrightnessBlue() { return builtIn[2]; }
        public float GetBrightnessBlueCurrent() { return current[2]; }
        public void SetBrightnessBlueCurrent(float value) { current[2] = value; }
        public float GetContrastRed() { return builtIn[3]; }
        public float GetContrastRedCurrent() { return current[3]; }
        public void SetContrastRedCurrent(float value) { current[3] = value; }
        public float GetContrastGreen() { return builtIn[4]; }
        public float GetContrastGreenCurrent() { return current[4]; }
        public void SetContrastGreenCurrent(float value) { current[4] = value; }
        public float GetContrastBlue() { return builtIn[5]; }
        public float GetContrastBlueCurrent() { return current[5]; }
        public void SetContrastBlueCurrent(float value) { current[5] = value; }
        public float GetGammaRed() { return builtIn[6]; }
        public float GetGammaRedCurrent() { return current[6]; }
        public void SetGammaRedCurrent(float value) { current[6] = value; }
        public float GetGammaGreen() { return builtIn[7]; }
        public float GetGammaGreenCurrent() { return current[7]; }
        public void SetGammaGreenCurrent(float value) { current[7] = value; }
        public float GetGammaBlue() { return builtIn[8]; }
        public float GetGammaBlueCurrent() { return current[8]; }
        public void SetGammaBlueCurrent(float value) { current[8] = value; }
        /// <summary>
        /// The full-screen 3D block starts at index 9 and follows the same brightness, contrast,
        /// gamma and R,G,B order.
        /// </summary>
        public float Get3DFullScreenBrightnessRed() { return builtIn[9]; }
        public float Get3DFullScreenBrightnessRedCurrent() { return current[9]; }
        public void Set3DFullScreenBrightnessRedCurrent(float value) { current[9] = value; }
        public float Get3DFullScreenBrightnessGreen() { return builtIn[10]; }
        public float Get3DFullScreenBrightnessGreenCurrent() { return current[10]; }
        public void Set3DFullScreenBrightnessGreenCurrent(float value) { current[10] = value; }
        public float Get3DFullScreenBrightnessBlue() { return builtIn[11]; }
        public float Get3DFullScreenBrightnessBlueCurrent() { return current[11]; }
        public void Set3DFullScreenBrightnessBlueCurrent(float value) { current[11] = value; }
        public float Get3DFullScreenContrastRed() { return builtIn[12]; }
        public float Get3DFullScreenContrastRedCurrent() { return current[12]; }
        public void Set3DFullScreenContrastRedCurrent(float value) { current[12] = value; }
        public float Get3DFullScreenContrastGreen() { return builtIn[13]; }
        public float Get3DFullScreenContrastGreenCurrent() { return current[13]; }
        public void Set3DFullScreenContrastGreenCurrent(float value) { current[13] = value; }
        public float Get3DFullScreenContrastBlue() { return builtIn[14]; }
        public float Get3DFullScreenContrastBlueCurrent() { return current[14]; }
        public void Set3DFullScreenContrastBlueCurrent(float value) { current[14] = value; }
        public float Get3DFullScreenGammaRed() { return builtIn[15]; }
        public float Get3DFullScreenGammaRedCurrent() { return current[15]; }
        public void Set3DFullScreenGammaRedCurrent(float value) { current[15] = value; }
        public float Get3DFullScreenGammaGreen() { return builtIn[16]; }
        public float Get3DFullScreenGammaGreenCurrent() { return current[16]; }
        public void Set3DFullScreenGammaGreenCurrent(float value) { current[16] = value; }
        public float Get3DFullScreenGammaBlue() { return builtIn[17]; }
        public float Get3DFullScreenGammaBlueCurrent() { return current[17]; }
        /// <summary>
        /// Index 17 is the last slot, builtIn.Length - 1.
        /// </summary>
        public void Set3DFullScreenGammaBlueCurrent(float value) { current[17] = value; }
    }
}
