/*
 * Holds one colour as 8-bit Y, U and V values and adjusts it with brightness, contrast, saturation
 * and hue settings and an overlay gamma table. Colours come in through the byte constructor,
 * RGBtoYUV or the static RGBToYUV. They go out through YUVtoRGB, which converts back to RGB and,
 * while overlayGammaApplied is true, maps each channel through the table. BCSHSet must run before
 * BCSHApplyY or BCSHApplyUV, since those read only its precomputed terms. SetOverlayGamma fills
 * the table that YUVtoRGB reads.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using VELVIVEX.CLI.Aspect.MMVideo.Graphics.Dashboard;

namespace VELVIVEX.CLI.AIB.VividDesktop.Dashboard
{
	public class ProcAmpControl
	{
		/// <summary>
		/// Converts degrees to radians; for example, a hue of 90 gives 90*2π/360 = π/2.
		/// </summary>
		double radCoeff = (2*Math.PI/360);
		bool overlayGammaApplied = true ;

		/// <summary>
		/// Computed by BCSHSet so that each apply call needs only a multiply-add per channel.
		/// </summary>
		float bcshContrast;
		float bcshFixedTermY;
		float bcshFixedTermSin;
		float bcshFixedTermCos;
		float bcshFixedTerm3;
		float bcshFixedTerm4;

		// YUV format
		byte   y;
		byte u;
		byte v;

		// overlay gamma
		rgbTriple[] overlayRGB;

		public ProcAmpControl()
		{
			overlayRGB = new rgbTriple[256];
		}

		public ProcAmpControl(byte y, byte u, byte v) : this()
		{
			this.y = y;
			this.u = u;
			this.v = v;
		}

		public Color YUVtoRGB
		{
			get
			{
				// Removes the luma offset of 16 and the chroma offset of 128. For y=16 and u=v=128
				// every term is zero, so the result is black before gamma.
				float Y = y - 16;
				float U = u - 128;
				float V = v - 128;

				byte r,g,b;

				// Each channel is clamped to 0..255 before the byte cast, so out-of-range YUV
				// input saturates instead of wrapping.
				r = (byte)Math.Max(Math.Min(1.1643835f*Y + 1.5960271f *V        	 , 255) , 0);
				g = (byte)Math.Max(Math.Min(1.1643835f*Y -  0.3917616f*U - 0.8129681f*V+0.5f,255),0);
				b = (byte)Math.Max(Math.Min(1.1643835f*Y + 2.017231f*U + 0.5f , 255) , 0);

				if (overlayGammaApplied)
				{
					r = overlayRGB[r].rgbtRed;
					g = overlayRGB[g].rgbtGreen;
					b = overlayRGB[b].rgbtBlue;
				}

				return Color.FromArgb(r, g, b);
			}
		}

		public void RGBtoYUV(byte R, byte G, byte B)
		{
			y =  (byte) (+0.25781*R + 0.5039*G + 0.0977*B + 0.5 + 16.0);
			u =  (byte) (-0.1484*R - 0.289*G + 0.4375*B + 0.5 +128.0);
			v =  (byte) (+0.43752*R - 0.3672*G - 0.07*B + 0.5 +128.0);
			
		}

		static public ProcAmpControl RGBToYUV(Color c)
		{
			byte y =  (byte) (+0.25781*c.R + 0.5039*c.G + 0.0977*c.B + 0.5 + 16.0);
			byte u =  (byte) (-0.1484*c.R - 0.289*c.G + 0.4375*c.B + 0.5 +128.0);
			byte v =  (byte) (+0.43752*c.R - 0.3672*c.G - 0.07*c.B + 0.5 +128.0);
			return new ProcAmpControl(y,u,v);
		}
		
		/// <summary>
		/// Set the BCSH values
		/// </summary>
		/// <param name="fBrightness">brightness</param>
		/// <param name="fContrast">contrast</param>
		/// <param name="fSaturation">saturation</param>
		/// <param name="fHue">hue in degrees</param>
		public void BCSHSet(float fBrightness,float fContrast,float fSaturation,float fHue)
		{
			bcshContrast = fContrast;
			// Folds in the offset so that BCSHApplyY computes contrast*(y-16)+16+brightness. With
			// contrast 1 and brightness 0, y is unchanged.
			bcshFixedTermY = 16 + fBrightness - 16*fContrast;
			bcshFixedTermSin = (float)Math.Sin(fHue*radCoeff)*fContrast*fSaturation;
			bcshFixedTermCos = (float) Math.Cos(fHue*radCoeff)*fContrast*fSaturation;
			// With hue 0, saturation 1 and contrast 1, sin is 0 and cos is 1, so both terms are 0
			// and BCSHApplyUV leaves u and v unchanged.
			bcshFixedTerm3 = 128 - 128*bcshFixedTermSin - 128*bcshFixedTermCos;
			bcshFixedTerm4 = 128 + 128*bcshFixedTermSin - 128*bcshFixedTermCos;
		}

		public void BCSHApplyY()
		{
			float f = bcshContrast * y + bcshFixedTermY;

			if (f > 255) 
				f = 255;
			else if (f < 0) 
				f =0;
			y = (byte)Math.Floor(f);
		}

		public void BCSHApplyUV()
		{
			// Rotates the chroma pair about 128 by the hue angle and scales it by contrast times
			// saturation.
			float u1 = bcshFixedTermCos * u + bcshFixedTermSin * v + bcshFixedTerm3;
			float v1 = bcshFixedTermCos * v - bcshFixedTermSin * u + bcshFixedTerm4;

			if (u1 > 255) 
				u1 = 255;
			else if (u1 < 0) 
				u1 = 0;

			if (v1 > 255) 
				v1 = 255;
			else if (v1 < 0) 
				v1 = 0;
	
			u = (byte)Math.Floor(u1);
			v = (byte)Math.Floor(v1);
		}

		public void SetOverlayGamma(float fGamma)
		{
		 for (int i = 0; i < 256; i++)
			{
            // Each entry is 255*(i/255)^(1/gamma), rounded. Gamma 2 maps 64 to 128, and gamma 1
            // leaves i unchanged. All three channels get the same curve.
            overlayRGB[i].rgbtRed   = (byte)Math.Min((int)(255 * Math.Pow(i/255.0, 1.0/fGamma) + 0.5), 255);
            overlayRGB[i].rgbtGreen = (byte)Math.Min((int)(255 * Math.Pow(i/255.0, 1.0/fGamma) + 0.5), 255);
            overlayRGB[i].rgbtBlue  = (byte)Math.Min((int)(255 * Math.Pow(i/255.0, 1.0/fGamma) + 0.5), 255);
			}
		}
	}
}
