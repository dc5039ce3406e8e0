using System;
using System.Drawing;



namespace VELVIVEX.CLI.AIB.VividVideoPlayback.Dashboard
{
    public class YUV
    {
        public byte Y;
        public byte U;
        public byte V;

        public YUV(byte Y, byte U, byte V)
        {

            this.Y = Y;
            this.U = U;
            this.V = V;
        }

        /// <summary>
        /// Get the YUV value for a given RGB value.
        /// The alpha channel is discarded, if it exists.
        /// </summary>
        /// <param name="c">The source color object.</param>
        /// <returns>The color in YUV color space.</returns>
        public static YUV FromRGB(Color c)
        {
            // Fixed-point BT.601 studio-range coefficients scaled by 256; +128 rounds before the
            // shift. Y lands in 16..235, so white (255,255,255) gives 235.
            byte Y = (byte)(((66 * c.R + 129 * c.G + 25 * c.B + 128) >> 8) + 16);
            // U and V are centred on 128 and stay within 16..240 for any byte input, so the byte
            // casts never wrap.
            byte U = (byte)(((-38 * c.R - 74 * c.G + 112 * c.B + 128) >> 8) + 128);
            byte V = (byte)(((112 * c.R - 94 * c.G - 18 * c.B + 128) >> 8) + 128);

            return new YUV(Y, U, V);
        }


        public Color RGB
        {
            get
            {
                // Removes the studio-range offsets before applying the inverse matrix.
                int C = Y - 16;
                int D = U - 128;
                int E = V - 128;

                // Out-of-gamut YUV triples can produce results below 0 or above 255, so each
                // channel is clamped before the byte cast.
                byte R = (byte)Math.Max(Math.Min((298 * C + 409 * E + 128) >> 8, 255), 0);

                byte G = (byte)Math.Max(Math.Min((298 * C - 100 * D - 208 * E + 128) >> 8, 255), 0);

                byte B = (byte)Math.Max(Math.Min((298 * C + 516 * D + 128) >> 8, 255), 0);


                return Color.FromArgb(R, G, B);
            }
        }
    }
}
