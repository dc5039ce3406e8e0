/*
 * Adjusts the brightness, contrast, saturation, hue and gamma of a bitmap one pixel at a time.
 * UpdateBitmap converts each pixel to YUV in the y, u and v fields and reshapes chroma and luma
 * with terms precomputed by BCSHSet. It then converts back to RGB through YUVtoRGB and, once
 * SetOverlayGamma has run, maps each channel through the 256-entry table. The y, u and v fields
 * are working state rewritten for every pixel, so one instance handles one bitmap at a time.
 * BCSHSet and SetOverlayGamma affect a bitmap only if called before UpdateBitmap.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;

namespace VELVIVEX.CLI.Aspect.MMVideo.Graphics.Dashboard
{
    internal class ProcAmpControl
    {
        float bcshContrast = 1;
        float bcshFixedTermY;
        float bcshFixedTermSin;
        float bcshFixedTermCos = 1;
        float bcshFixedTerm3;
        float bcshFixedTerm4;
        /// <summary>
        /// Converts the hue angle from degrees to radians.
        /// </summary>
        double radCoeff = (Math.PI / 180.0);
        byte y;
        byte u;
        byte v;
        rgbTriple[] overlayRGB;
        bool overlayGammaApplied;

        internal ProcAmpControl()
        {
            // Only this constructor allocates the gamma table, so SetOverlayGamma needs an
            // instance built this way.
            this.overlayRGB = new rgbTriple[256];
        }

        internal ProcAmpControl(byte y, byte u, byte v)
        {
            this.y = y;
            this.u = u;
            this.v = v;
        }

        internal Color YUVtoRGB
        {
            get
            {
                // Studio-range conversion: Y at 16 with U and V at 128 maps to black, and Y at 235
                // gives 1.1643835 × 219 = 255 for white. Each result is clamped to 0–255 before
                // the byte cast.
                float fY = y - 16;
                float fU = u - 128;
                float fV = v - 128;

                byte R = (byte)Math.Max(Math.Min((1.1643835f * fY + fV * 1.5960271f), 255f), 0f);
                byte G = (byte)Math.Max(Math.Min((1.1643835f * fY - fU * 0.3917616f - fV * 0.8129681f + 0.5f), 255f), 0f);
                byte B = (byte)Math.Max(Math.Min((1.1643835f * fY + fU * 2.017231f + 0.5f), 255f), 0f);

                // The lookup is per channel, but SetOverlayGamma fills every channel with the same
                // curve.
                if (overlayGammaApplied)
                {
                    R = overlayRGB[R].rgbtRed;
                    G = overlayRGB[G].rgbtGreen;
                    B = overlayRGB[B].rgbtBlue;
                }

                return Color.FromArgb(R, G, B);
            }
        }

        internal void RGBtoYUV(byte R, byte G, byte B)
        {
            // Inverse mapping into studio range: white (255, 255, 255) gives Y = 0.85941 × 255 +
            // 16.5 ≈ 235.6, which the cast truncates to 235.
            y = (byte)(0.25781 * R + 0.50390 * G + 0.09770 * B + 0.5 + 16);
            u = (byte)(-0.14840 * R - 0.28900 * G + 0.43750 * B + 0.5 + 128);
            v = (byte)(0.43752 * R - 0.36720 * G - 0.07000 * B + 0.5 + 128);
        }

        internal static ProcAmpControl RGBToYUV(Color c)
        {
            byte y = (byte)(0.25781 * c.R + 0.50390 * c.G + 0.09770 * c.B + 0.5 + 16);
            byte u = (byte)(-0.14840 * c.R - 0.28900 * c.G + 0.43750 * c.B + 0.5 + 128);
            byte v = (byte)(0.43752 * c.R - 0.36720 * c.G - 0.07000 * c.B + 0.5 + 128);

            // The returned instance has no gamma table.
            return new ProcAmpControl(y, u, v);
        }

        internal void BCSHSet(float fBrightness, float fContrast, float fSaturation, float fHue)
        {
            bcshContrast = fContrast;
            // Expanding Y' = c(y − 16) + 16 + brightness gives c·y plus this term, so each pixel
            // needs only one multiply-add.
            bcshFixedTermY = 16.0f + fBrightness - 16 * fContrast;
            bcshFixedTermSin = (float)Math.Sin(fHue * radCoeff) * fContrast * fSaturation;
            bcshFixedTermCos = (float)Math.Cos(fHue * radCoeff) * fContrast * fSaturation;
            // These offsets centre the chroma rotation on 128: U' = cos·(u − 128) + sin·(v − 128)
            // + 128, with both factors scaled by contrast × saturation. With hue 90 and both gains
            // 1, U' = v and V' = 256 − u.
            bcshFixedTerm3 = 128.0f - 128 * bcshFixedTermSin - 128 * bcshFixedTermCos;
            bcshFixedTerm4 = 128.0f + 128 * bcshFixedTermSin - 128 * bcshFixedTermCos;
        }

        internal void BCSHApplyY()
        {
            // Uses the bcshContrast and fixed terms from BCSHSet; without that call they leave Y
            // and the chroma unchanged.
            float Y = (float)bcshContrast * y + bcshFixedTermY;

            if (Y > 255)
            {
                Y = 255;
            }
            else if (Y < 0)
            {
                Y = 0;
            }

            y = (byte)Math.Floor(Y);
        }

        internal void BCSHApplyUV()
        {
            // U and V are both computed from the old u and v before either is written back;
            // writing u first would change the V result.
            float U = bcshFixedTermCos * u + bcshFixedTermSin * v + bcshFixedTerm3;
            float V = bcshFixedTermCos * v - bcshFixedTermSin * u + bcshFixedTerm4;

            if (U > 255)
            {
                U = 255;
            }
            else if (U < 0)
            {
                U = 0;
            }

            if (V > 255)
            {
                V = 255;
            }
            else if (V < 0)
            {
                V = 0;
            }

            u = (byte)Math.Floor(U);
            v = (byte)Math.Floor(V);
        }

        internal void SetOverlayGamma(float fGamma)
        {
            for (int index = 0; index < 256; ++index)
            {
                // Each entry is 255·(i/255)^(1/gamma), rounded down after adding 0.5. For gamma
                // 2.2 and i = 128 this gives about 186.9, stored as 186.
                overlayRGB[index].rgbtRed = (byte)Math.Min(255, (int)(255.0 * Math.Pow(index / 255.0, 1.0 / fGamma) + 0.5));
                overlayRGB[index].rgbtGreen = (byte)Math.Min(255, (int)(255.0 * Math.Pow(index / 255.0, 1.0 / fGamma) + 0.5));
                overlayRGB[index].rgbtBlue = (byte)Math.Min(255, (int)(255.0 * Math.Pow(index / 255.0, 1.0 / fGamma) + 0.5));
            }

            overlayGammaApplied = true;
        }

        internal unsafe Bitmap UpdateBitmap(Bitmap originalBitmap)
        {
            int width = originalBitmap.Width;
            int height = originalBitmap.Height;
            Rectangle originalBitmapRect = new Rectangle(0, 0, width, height);
            Bitmap otherBitmap = new Bitmap(width, height, originalBitmap.PixelFormat);
            // Both buffers are locked as 24 bpp, so the source is read in a three-byte-per-pixel
            // layout whatever its stored format.
            BitmapData originalBitmapData = originalBitmap.LockBits(originalBitmapRect, ImageLockMode.ReadOnly, PixelFormat.Format24bppRgb);
            BitmapData otherBitmapData = otherBitmap.LockBits(originalBitmapRect, ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);

            // Rows are padded out to the stride: width 5 uses 15 bytes in a 16-byte stride,
            // leaving an offset of 1. Both buffers share the same width and format, so one padding
            // value serves both.
            int offset = originalBitmapData.Stride - width * 3;

            byte* originalPixel = (byte*)(void*)originalBitmapData.Scan0;
            byte* overlayPixel = (byte*)(void*)otherBitmapData.Scan0;

            for (int yIndex = 0; yIndex < height; ++yIndex)
            {
                for (int xIndex = 0; xIndex < width; ++xIndex)
                {
                    // In 24 bpp RGB memory blue comes first, so R is read at +2 and B at +0.
                    RGBtoYUV(*(originalPixel + 2), *(originalPixel + 1), *(originalPixel));
                    BCSHApplyUV();
                    BCSHApplyY();
                    Color YUVColor = YUVtoRGB;

                    *overlayPixel = YUVColor.B;
                    *(overlayPixel + 1) = YUVColor.G;
                    *(overlayPixel + 2) = YUVColor.R;

                    originalPixel += 3;
                    overlayPixel += 3;
                }

                overlayPixel += offset;
                originalPixel += offset;
            }

            // Unlocking writes the new pixels back into otherBitmap, which is returned to the
            // caller.
            originalBitmap.UnlockBits(originalBitmapData);
            otherBitmap.UnlockBits(otherBitmapData);
            return otherBitmap;
        }
    }
}
