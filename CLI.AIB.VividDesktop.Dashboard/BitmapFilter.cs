using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace VELVIVEX.CLI.AIB.VividDesktop.Dashboard
{
    /// <summary>
    /// The preview's filters: they change a bitmap in place, pixel by pixel, as the card's colour ramp would.
    /// </summary>
    internal static class BitmapFilter
    {
        /// <summary>
        /// Adds brightness (-255 to 255) to every channel, clamped to 0..255.
        /// </summary>
        public static bool Brightness(Bitmap b, int nBrightness)
        {
            if (nBrightness < -255 || nBrightness > 255)
            {
                return false;
            }
            byte[] ramp = new byte[256];
            for (int i = 0; i < 256; i++)
            {
                ramp[i] = (byte)Math.Max(0, Math.Min(255, i + nBrightness));
            }
            Map(b, ramp, ramp, ramp);
            return true;
        }

        /// <summary>
        /// Applies a gamma per channel (0.2 to 5.0; above 1 brightens): out = 255 * (in / 255) ^ (1 / gamma).
        /// </summary>
        public static bool Gamma(Bitmap b, double red, double green, double blue)
        {
            if (red < .2 || red > 5 || green < .2 || green > 5 || blue < .2 || blue > 5)
            {
                return false;
            }
            Map(b, Ramp(red), Ramp(green), Ramp(blue));
            return true;
        }

        private static byte[] Ramp(double gamma)
        {
            byte[] ramp = new byte[256];
            for (int i = 0; i < 256; i++)
            {
                ramp[i] = (byte)Math.Min(255, (int)(255.0 * Math.Pow(i / 255.0, 1.0 / gamma) + 0.5));
            }
            return ramp;
        }

        /// <summary>
        /// Passes each pixel's channels through the three ramps (24-bit data runs blue, green, red).
        /// </summary>
        private static void Map(Bitmap b, byte[] red, byte[] green, byte[] blue)
        {
            Rectangle rect = new Rectangle(0, 0, b.Width, b.Height);
            BitmapData data = b.LockBits(rect, ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);
            try
            {
                byte[] pixels = new byte[data.Stride * b.Height];
                Marshal.Copy(data.Scan0, pixels, 0, pixels.Length);
                for (int y = 0; y < b.Height; y++)
                {
                    for (int x = 0, p = y * data.Stride; x < b.Width; x++, p += 3)
                    {
                        pixels[p] = blue[pixels[p]];
                        pixels[p + 1] = green[pixels[p + 1]];
                        pixels[p + 2] = red[pixels[p + 2]];
                    }
                }
                Marshal.Copy(pixels, 0, data.Scan0, pixels.Length);
            }
            finally
            {
                b.UnlockBits(data);
            }
        }
    }
}
