/*
 * Holds a colour as hue in degrees [0,360) and saturation and luminance in [0,1], with the
 * property setters enforcing those ranges. FromRGB fills it from System.Drawing's GetHue,
 * GetSaturation and GetBrightness. RGB converts back with the usual HSL-to-RGB formula. ColorSpace
 * uses it once per pixel: FromRGB, scale one property, then read RGB.
 */
using System;
using System.Drawing;


namespace VELVIVEX.CLI.AIB.VividVideoPlayback.Dashboard
{
    public class HSL
    {
        private float h;

        private float s;

        private float l;

        public float Hue
        {
            get { return h; }
            // The absolute value is taken before wrapping, so -30 becomes 30, not 330, and 400
            // becomes 40.
            set { this.h = (float)(Math.Abs(value) % 360); }
        }


        public float Saturation
        {
            get { return s; }
            set { this.s = (float)Math.Max(Math.Min(1, value), 0); }
        }


        public float Luminance
        {
            get { return l; }
            set { this.l = (float)Math.Max(Math.Min(1, value), 0); }
        }

        private HSL() { }

        public HSL(float hue, float saturation, float luminance)
        {
            this.Hue = hue;
            this.Saturation = saturation;
            this.Luminance = luminance;
        }

        /// <summary>
        /// Get the RGB value for a given HSL color.
        /// </summary>
        /// <returns>The color in RGB form.</returns>
        public Color RGB
        {
            get
            {
                double R = 0.0;
                double G = 0.0;
                double B = 0.0;

                double temp1;
                double temp2;

                double tempr = h / 360.0;
                double tempg = h / 360.0;
                double tempb = h / 360.0;

                // Zero lightness is black whatever the hue or saturation.
                if (l == 0)
                {
                    R = G = B = 0;
                }
                else
                {
                    // Without saturation the colour is a gray at the lightness level.
                    if (s == 0)
                    {
                        B = G = R = l;
                    }
                    else
                    {
                        // For l=0.5 and s=1, temp2 is 1.0 and temp1 is 0.0. With h=0 the three hue
                        // fractions are 1/3, 0 and -1/3, which is wrapped to 2/3. Through the
                        // branches below they give 1, 0 and 0, which is pure red.
                        temp2 = ((l <= 0.5) ? l * (1.0 + s) : l + s - l * s);
                        temp1 = 2.0 * l - temp2;

                        tempr = (h / 360.0) + (1.0 / 3.0);
                        tempg = (h / 360.0);
                        tempb = (h / 360.0) - (1.0 / 3.0);

                        double[] temp3 = new double[3] { tempr, tempg, tempb };
                        double[] color = new double[3];

                        for (int i = 0; i < 3; i++)
                        {
                            if (temp3[i] < 0)
                                temp3[i]++;

                            if (temp3[i] > 1)
                                temp3[i]--;

                            if (6.0 * temp3[i] < 1)
                                color[i] = temp1 + (temp2 - temp1) * temp3[i] * 6.0;
                            else
                                if (2.0 * temp3[i] < 1)
                                    color[i] = temp2;
                                else
                                    if (3.0 * temp3[i] < 2)
                                        color[i] = (temp1 + (temp2 - temp1) * ((2.0 / 3.0) - temp3[i]) * 6.0);
                                    else
                                        color[i] = temp1;

                        }

                        // color[0], from hue plus 1/3, is the red channel. It is passed first to
                        // Color.FromArgb below even though it is stored in B.
                        B = color[0];
                        G = color[1];
                        R = color[2];
                    }
                }

                // The cast truncates, so 1.0 gives 255 and 0.5 gives 127.
                return Color.FromArgb((int)(255 * B), (int)(255 * G), (int)(255 * R));
            }
        }

        private static byte toRGB(float rm1, float rm2, float rh)
        {
            if (rh > 360.0f)
            {
                rh -= 360.0f;
            }
            else if (rh < 0.0f)
            {
                rh += 360.0f;
            }

            if (rh < 60.0f)
            {
                rm1 = rm1 + (rm2 - rm1) * rh / 60.0f;
            }
            else if (rh < 180.0f)
            {
                rm1 = rm2;
            }
            else if (rh < 240.0f)
            {
                rm1 = rm1 + (rm2 - rm1) * (240.0f - rh) / 60.0f;
            }

            return (byte)(rm1 * 255);
        }

        public static HSL FromRGB(byte red, byte green, byte blue)
        {
            return FromRGB(Color.FromArgb(red, green, blue));
        }

        public static HSL FromRGB(Color c)
        {
            // GetBrightness returns the HSL lightness (max+min)/2, and GetHue returns 0 for grays.
            return new HSL(c.GetHue(), c.GetSaturation(), c.GetBrightness());
        }
    }
}
