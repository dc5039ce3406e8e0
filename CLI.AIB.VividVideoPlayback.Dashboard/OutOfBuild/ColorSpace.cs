/*
 * Scales one HSL channel of every pixel and returns a new 24-bit RGB bitmap, leaving the input
 * bitmap's pixels untouched. Luminance, Hue and Saturation share one pipeline: make a 24bpp copy
 * of the source if its format differs, lock source and output, walk both buffers row by row with
 * pointers, convert each pixel through HSL.FromRGB, scale the channel, and write HSL.RGB back.
 * Afterwards both bitmaps are unlocked and any temporary copy is disposed. The caller owns the
 * returned bitmap, and the unsafe blocks require a project that allows unsafe code.
 */
using System.Drawing;
using System.Drawing.Imaging;


namespace VELVIVEX.CLI.AIB.VividVideoPlayback.Dashboard
{
    public class ColorSpace
    {
        /// <summary>
        /// Every member is static, so an instance carries no state.
        /// </summary>
        public ColorSpace() { }

        /// <summary>
        /// HSL's Luminance setter clamps the product to [0,1], so for example factor 1.5 turns
        /// lightness 0.4 into 0.6 but turns 0.8 into 1.0 (white); factor 0 gives black.
        /// </summary>
        public static Bitmap Luminance(Bitmap source, float factor)
        {
            int src_width = source.Width;
            int src_height = source.Height;

            Rectangle region = new Rectangle(0, 0, src_width, src_height);
            Bitmap original = source;
            // Conversion lets the loop assume exactly three bytes per pixel, whatever the caller's
            // format.
            if (source.PixelFormat != PixelFormat.Format24bppRgb)
            {
                source = source.Clone(region, PixelFormat.Format24bppRgb);
            }
                        
            // Source is 24bpp here either way, so the output is always Format24bppRgb with the
            // same size and row layout.
            Bitmap output = new Bitmap(src_width, src_height, source.PixelFormat);

            BitmapData src_Data = source.LockBits(region, ImageLockMode.ReadOnly, PixelFormat.Format24bppRgb);
            BitmapData out_Data = output.LockBits(region, ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);
           
            // Bytes of row padding after the last pixel, because Stride is rounded up to a
            // multiple of 4; for width 5 the pixels use 15 bytes, Stride is 16 and offset is 1.
            // Output has the same width and format, so the same offset is applied to both
            // pointers.
            int offset = src_Data.Stride - src_width * 3;
            unsafe
            {
                byte* src_ptr = (byte*)src_Data.Scan0;
                byte* out_ptr = (byte*)out_Data.Scan0;

                for (int j = 0; j < src_height; ++j)
                {
                    for (int i = 0; i < src_width; ++i)
                    {
                        // In 24bpp memory each pixel is stored as B, G, R, so +2 is red and +0 is
                        // blue.
                        HSL hsl = HSL.FromRGB(*(src_ptr + 2), *(src_ptr + 1), *(src_ptr));

                        hsl.Luminance *= factor;

                        Color rgb = hsl.RGB;
                        *(out_ptr) = rgb.B;
                        *(out_ptr + 1) = rgb.G;
                        *(out_ptr + 2) = rgb.R;
                        // Three bytes per pixel; the padding is skipped separately after each row.
                        src_ptr += 3;
                        out_ptr += 3;
                    }
                    out_ptr += offset;
                    src_ptr += offset;
                }

                source.UnlockBits(src_Data);
                // Only a copy made above is disposed; the caller's bitmap stays alive.
                if (!ReferenceEquals(source, original)) source.Dispose();
                output.UnlockBits(out_Data);

                return output;
            }

        }
        /// <summary>
        /// The factor is first multiplied by 0.2, so factor 5 leaves hue unchanged and factor 10
        /// doubles it; hue 200 becomes 400, which the Hue setter wraps to 40. Pixels with hue 0,
        /// such as grays, keep hue 0 for any factor.
        /// </summary>
        public static Bitmap Hue(Bitmap source, float factor)
        {
            Bitmap original = source;
            int src_width = source.Width;
            int src_height = source.Height;

            Rectangle region = new Rectangle(0, 0, src_width, src_height);
            if (source.PixelFormat != PixelFormat.Format24bppRgb)
            {
                source = source.Clone(region, PixelFormat.Format24bppRgb);
            }

            Bitmap output = new Bitmap(src_width, src_height, source.PixelFormat);

            BitmapData src_Data = source.LockBits(region, ImageLockMode.ReadOnly, PixelFormat.Format24bppRgb);
            BitmapData out_Data = output.LockBits(region, ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);

            int offset = src_Data.Stride - src_width * 3;
            unsafe
            {
                byte* src_ptr = (byte*)src_Data.Scan0;
                byte* out_ptr = (byte*)out_Data.Scan0;

                for (int j = 0; j < src_height; ++j)
                {
                    for (int i = 0; i < src_width; ++i)
                    {
                        HSL hsl = HSL.FromRGB(*(src_ptr + 2), *(src_ptr + 1), *(src_ptr));

                        hsl.Hue *= factor * 0.2f;

                        Color rgb = hsl.RGB;
                        *(out_ptr) = rgb.B;
                        *(out_ptr + 1) = rgb.G;
                        *(out_ptr + 2) = rgb.R;
                        src_ptr += 3;
                        out_ptr += 3;
                    }
                    out_ptr += offset;
                    src_ptr += offset;
                }

                source.UnlockBits(src_Data);
                if (!ReferenceEquals(source, original)) source.Dispose();
                output.UnlockBits(out_Data);

                return output;
            }

        }


        /// <summary>
        /// The Saturation setter clamps to [0,1], so factor 0 turns every pixel gray, and large
        /// factors push colours to full saturation.
        /// </summary>
        public static Bitmap Saturation(Bitmap source, float factor)
        {
            Bitmap original = source;
            int src_width = source.Width;
            int src_height = source.Height;

            Rectangle region = new Rectangle(0, 0, src_width, src_height);
            if (source.PixelFormat != PixelFormat.Format24bppRgb)
            {
                source = source.Clone(region, PixelFormat.Format24bppRgb);
            }

            Bitmap output = new Bitmap(src_width, src_height, source.PixelFormat);

            BitmapData src_Data = source.LockBits(region, ImageLockMode.ReadOnly, PixelFormat.Format24bppRgb);
            BitmapData out_Data = output.LockBits(region, ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);

            int offset = src_Data.Stride - src_width * 3;
            unsafe
            {
                byte* src_ptr = (byte*)src_Data.Scan0;
                byte* out_ptr = (byte*)out_Data.Scan0;

                for (int j = 0; j < src_height; ++j)
                {
                    for (int i = 0; i < src_width; ++i)
                    {
                        HSL hsl = HSL.FromRGB(*(src_ptr + 2), *(src_ptr + 1), *(src_ptr));

                        hsl.Saturation *= factor;

                        Color rgb = hsl.RGB;
                        *(out_ptr) = rgb.B;
                        *(out_ptr + 1) = rgb.G;
                        *(out_ptr + 2) = rgb.R;
                        src_ptr += 3;
                        out_ptr += 3;
                    }
                    out_ptr += offset;
                    src_ptr += offset;
                }

                source.UnlockBits(src_Data);
                if (!ReferenceEquals(source, original)) source.Dispose();
                output.UnlockBits(out_Data);

                return output;
            }
        }
    }
}
