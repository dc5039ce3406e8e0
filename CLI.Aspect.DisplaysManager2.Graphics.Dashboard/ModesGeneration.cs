/*
 * Builds the padded, localized text shown in display-mode lists and parses that text back into
 * resolution, colour depth, refresh rate, scan flag and orientation values. The instance keeps the
 * localized labels it was built with, and the formatting and parsing methods both use them, so
 * text made by one side can be read by the other. FetchCurrentModeList ties it together: it works
 * out column widths once, keeps only modes that differ from the current mode in one setting, then
 * builds deduplicated string lists for each setting. Every method catches and logs exceptions and
 * falls back to a default or partial result. cbItem is a list entry that pairs display text with a
 * mode number and orders itself by text.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using LogMessages=VELVIVEX.LOG.Foundation.LogMessages;

namespace VELVIVEX.CLI.Aspect.DisplaysManager2.Graphics
{
	/// <summary>
	/// Builds and parses the display mode strings shown in the mode lists.
	/// </summary>
	internal class ModesGeneration
	{
		#region Constructors

		/// <summary>
		/// The labels given here are used both when building list text and when matching it back,
		/// so the same instance must do both for a round trip to work.
		/// </summary>
		internal ModesGeneration(string Bpp8, string Bpp16, string Bpp32, string Hz
			, string Angle0, string Angle90, string Angle180, string Angle270)
		{
			this.Bpp8 = Bpp8;
			this.Bpp16 = Bpp16;
			this.Bpp32 = Bpp32;
			this.Hz = Hz;
			this.Angle0 = Angle0;
			this.Angle90 = Angle90;
			this.Angle180 = Angle180;
			this.Angle270 = Angle270;
		}

		#endregion Constructors

		#region Get Methods

		/// <summary>
		/// Gets the maximum lengths of the X/Y resolution and refresh rate values
		/// so that the padded mode strings line up in the lists.
		/// </summary>
		internal static void GetMinMaxResXYRefreshWidths(int currentWidth, int currentHeight, int currentRefresh, ReadOnlyCollection<ModeInfo> modeList
			, ref int resXMaxLength, ref int resYMaxLength, ref int refreshMaxLength)
		{
			int length = 0;
				
			// Starts from the current mode's digit counts, so the widths are never narrower than
			// the current values, even when modeList is empty.
			resXMaxLength = currentWidth.ToString().Length;
			resYMaxLength = currentHeight.ToString().Length;
			refreshMaxLength = currentRefresh.ToString().Length;

			for(int i = 0; i < modeList.Count; i++)
			{
				ModeInfo mi = modeList[i];
				length = mi.XRes.ToString().Length;

				if(length > resXMaxLength)
				{
					resXMaxLength = length;
				}

				length = mi.YRes.ToString().Length;

				if(length > resYMaxLength)
				{
					resYMaxLength = length;
				}

				length = mi.RefreshRate.ToString().Length;

				if(length > refreshMaxLength)
				{
					refreshMaxLength = length;
				}
			}
			
		}

		/// <summary>
		/// Right-aligns each number to its maximum width, e.g. 800 by 600 with widths 4 and 4 gives
		/// " 800 x  600". In portrait the height comes first and is padded with the Y width.
		/// Returns null if an exception is logged.
		/// </summary>
		internal static string BuildResolutionStrings(int XRes, int YRes, int XResMaxLength, int YResMaxLength, bool isCurrModePortrait)
		{
			string str = "";

			try
			{
				int i = 0;
				if (!isCurrModePortrait)
				{
					for(i = 0; i < XResMaxLength - XRes.ToString().Length; i++)
					{
						str += " ";
					}
					str += XRes.ToString();
					str += " x ";
					for(i = 0; i < YResMaxLength - YRes.ToString().Length; i++)
					{
						str += " ";
					}
					str += YRes.ToString();
				}
				else
				{
					for(i = 0; i < YResMaxLength - YRes.ToString().Length; i++)
					{
						str += " ";
					}
					str += YRes.ToString();
					str += " x ";
					for(i = 0; i < XResMaxLength - XRes.ToString().Length; i++)
					{
						str += " ";
					}
					str += XRes.ToString();
				}
			}
			catch(Exception e)
			{
				LogMessages.Exception(e);
				return null;
			}

			return str;
		}

		internal static void ResolutionFromString(string input, ref int XRes, ref int YRes, bool isCurrModePortrait)
		{
			try
			{
				// The separator is three characters, hence the +3 offsets below. int.Parse accepts
				// the leading spaces left by the padding. If there is no separator, XRes and YRes
				// are left unchanged.
				int index = input.IndexOf(" x ");
				if(-1 < index)
				{
					// Mirrors BuildResolutionStrings: in portrait the first number is read as the
					// height.
					if (!isCurrModePortrait)
					{
						XRes = int.Parse(input.Substring(0, index));
						YRes = int.Parse(input.Substring(index + 3, input.Length - (index + 3)));
					}
					else
					{
						YRes = int.Parse(input.Substring(0, index));
						XRes = int.Parse(input.Substring(index + 3, input.Length - (index + 3)));
					}
				}
			}
			catch(Exception e)
			{
				LogMessages.Exception(e);
			}
		}

		internal static void CustomResolutionFromString(string input, ref int XRes, ref int YRes, ref int ModeFlag, bool isCurrModePortrait)
		{
			
			try
			{
				// "(p)" sets flag 0 and "(i)" sets flag 2. Any other suffix leaves ModeFlag
				// unchanged, but the last three characters are still stripped before parsing.
				// Input shorter than three characters makes Remove throw, and the exception is
				// logged.
				if(input.EndsWith("(p)"))
				{
					ModeFlag = 0;
				}
				else if(input.EndsWith("(i)"))
				{
					ModeFlag = 2;
				}
				
				// remove ending information("(p)" or "(i)" - 3 chars)
				ResolutionFromString(input.Remove(input.Length - 3), ref XRes, ref YRes, isCurrModePortrait);
			}
			catch(Exception e)
			{
				LogMessages.Exception(e);
			}
		}

		internal static void HDTVResolutionFromString(string input, ref int YRes, ref int ModeFlag, bool isCurrModePortrait)
		{
			
			try
			{
				// Here an interlaced suffix maps to flag 8, not 2 as in
				// CustomResolutionFromString. For example, "1080i" gives YRes 1080 and ModeFlag 8.
				if(input.EndsWith("p"))
				{
					ModeFlag = 0;
				}
				else if(input.EndsWith("i"))
				{
					ModeFlag = 8;
				}
				
				// remove ending information("p" or "i" - 1 chars)
				YRes = int.Parse(input.Remove(input.Length - 1));
			}
			catch(Exception e)
			{
				LogMessages.Exception(e);
			}
		}

		internal static string GetCurrentScreenName(SGraphicsAdapter sga, string localizedDefaultCRT, string localizedDefaultTV, string localizedDefaultLCD,
			string localizedDefaultCV, string localizedDefaultDFP)
		{
			string str = string.Empty;

			try
			{
                // Names without both brackets return an empty string.
                if ((sga.FriendlyName.Contains("[")) && (sga.FriendlyName.Contains("]")))
				{
					str = GetCurrentFriendlyName(sga.FriendlyName, localizedDefaultCRT, localizedDefaultTV, localizedDefaultLCD, localizedDefaultCV, localizedDefaultDFP);

					// Keeps only the text between the first "[" and the first "]". For "AB [xy]",
					// "[" is at 3 and "]" at 6, so the start is 4, the end is 5 and the length is
					// 2, giving "xy".
					int indexOfOpenBracket =  str.IndexOf("[") + 1;
					int indexOfCloseBracket =  str.IndexOf("]") - 1;
					str = str.Substring(indexOfOpenBracket, indexOfCloseBracket - indexOfOpenBracket + 1);
				}
			}
			catch(Exception e)
			{
				LogMessages.Exception(e);
			}

			return str;
		}

		/// <summary>
		/// Replace the default device names in the friendly name with the localized names
		/// </summary>
		internal static string GetCurrentFriendlyName(string friendlyName, string localizedDefaultCRT, string localizedDefaultTV, string localizedDefaultLCD,
			string localizedDefaultCV, string localizedDefaultDFP)
		{
			string displayName = friendlyName;
		
			try
			{
				// Each Replace is case-sensitive and swaps every occurrence of the lowercase
				// placeholder name for the caller's localized label.
				displayName = displayName.Replace( DEFAULT_CRT_NAME, localizedDefaultCRT );
				displayName = displayName.Replace( DEFAULT_TV_NAME, localizedDefaultTV );
				displayName = displayName.Replace( DEFAULT_LCD_NAME, localizedDefaultLCD );
				displayName = displayName.Replace( DEFAULT_CV_NAME, localizedDefaultCV );
				displayName = displayName.Replace( DEFAULT_DFP_NAME, localizedDefaultDFP );
			}
			catch(Exception e)
			{
				LogMessages.Exception(e);
			}

			return displayName;
		}


		/// <summary>
		/// What devices are mapped on this adapter?
		/// </summary>
		internal static uint GetCurrentDeviceMapped(int adapterIndex, SGraphicsAdapter sga)
		{
			// Builds a bit mask from the *_MAPPED constants. For example, an active CRT and an
			// active LCD on this adapter give 1 | 4 = 5. It stays 0 when the adapter has no
			// DisplaysManagerInfo. If an exception is logged, the bits set before it are still
			// returned.
			uint deviceTypes = 0;
			try
			{
				DisplaysManagerInfo dmi = sga.DisplaysManagerInfo;
				if( dmi != null )
				{
					ReadOnlyCollection<DisplayInfo> displays = dmi.GetAvailableDisplays();
					for( int i = 0; i < displays.Count; i++ )
					{
						DisplayInfo di = displays[i];
						// Only displays whose status is set and that sit on the requested adapter
						// add a bit.
						if( di.DisplayStatus  )
						{
							if ( adapterIndex == di.AdapterIndex)
							{
								if( DisplayType.CRT == di.DisplayShowType )
								{
									deviceTypes |= CRT_MAPPED;
								}
								else if( DisplayType.TV == di.DisplayShowType )
								{
									deviceTypes |= TV_MAPPED;
								}
								else if( DisplayType.LCD == di.DisplayShowType )
								{
									deviceTypes |= LCD_MAPPED;
								}
								else if( DisplayType.CV == di.DisplayShowType )
								{
									deviceTypes |= CV_MAPPED;
								}
								else if( DisplayType.DFP == di.DisplayShowType )
								{
									deviceTypes |= DFP_MAPPED;
								}
								else if( DisplayType.WD == di.DisplayShowType )
								{
									deviceTypes |= DFP_MAPPED;
								}
							}
						}
					}
				}
			}
			catch( Exception e )
			{
				LogMessages.Exception( e );
			}
			return deviceTypes;
		}
		

		/// <summary>
		/// Maps a depth to its localized label. A value not in the switch gives "", and a logged
		/// exception gives null.
		/// </summary>
		internal string BuildBppStrings(Bpp bpp)
		{
			string str = "";

			try
			{
				Bpp bppTemp = bpp;

				switch(bppTemp)
				{
					case Bpp.BppType8:
						str = Bpp8;
						break;
					case Bpp.BppType16:
						str = Bpp16;
						break;
					case Bpp.BppType32:
						str = Bpp32;
						break;
				}
			}
			catch(Exception e)
			{
				LogMessages.Exception(e);
				return null;
			}

			return str;
		}

		internal Bpp BppfromString(string input)
		{
			// Text that matches none of the labels is read as 32 bpp.
			Bpp bpp = Bpp.BppType32;

			try
			{
				if (Bpp8 == input)
				{
					bpp = Bpp.BppType8;
				}
				else if(Bpp16 == input)
				{
					bpp = Bpp.BppType16;
				}	
				else if (Bpp32 == input)
				{
					bpp = Bpp.BppType32;
				}			

			}
			catch(Exception e)
			{
				LogMessages.Exception(e);
			}

			return bpp;
		}


		internal string BuildRefreshRateStrings(int RefreshRate, int modeFlag, int refreshMaxLength)
		{
			string str = "";

			try
			{
				int i;

				// Pads to the widest rate, then adds "p" for flag 0 or "i" for any other flag,
				// then the Hz label. For example, 60 with flag 0 and width 3 gives " 60p Hz" when
				// the label is "Hz".
				for(i = 0; i < refreshMaxLength - RefreshRate.ToString().Length; i++)
				{
					str += " ";
				}
				str += RefreshRate 
					+ ((0 == modeFlag)? "p":"i") 
					+ " " + Hz;

			}
			catch(Exception e)
			{
				LogMessages.Exception(e);
			}

			return str;
		}

		internal int RefreshRatefromString(string input)
		{
			int refreshRate = 60;

			try
			{
				// Cuts the text just before " " + Hz and then drops one more character, the p/i
				// letter. With " 60p Hz", the index is 4, so " 60" is parsed and gives 60. If
				// parsing fails, 60 is returned.
				refreshRate = int.Parse(input.Substring(0, input.IndexOf(" " + Hz) - 1)); 
			}
			catch(Exception e)
			{
				LogMessages.Exception(e);
			}

			return refreshRate;
		}

		internal int RefreshRateModeFlagfromString(string input)
		{
			int refreshRateModeFlag = 60;

			try
			{
				// Returns 2 when an "i" appears after the first character and 0 otherwise. The
				// initial 60 is returned only when an exception is logged.
				if(0 < input.IndexOf("i"))
				{
					refreshRateModeFlag = 2;
				}
				else
				{
					refreshRateModeFlag = 0;
				}
			}
			catch(Exception e)
			{
				LogMessages.Exception(e);
			}

			return refreshRateModeFlag;
		}

		/// <summary>
		/// An angle not in the switch gives an empty string.
		/// </summary>
		internal string BuildOrientationStrings(Angle orientation)
		{
			string str = "";

			try
			{
				Angle orientationTemp = orientation;

				switch(orientationTemp)
				{
					case Angle.Angle0:
						str = Angle0;
						break;
					case Angle.Angle90:
						str = Angle90;
						break;
					case Angle.Angle180:
						str = Angle180;
						break;
					case Angle.Angle270:
						str = Angle270;
						break;
				}

			}
			catch(Exception e)
			{
				LogMessages.Exception(e);
			}

			return str;
		}

		internal Angle OrientationfromString(string input)
		{
			// Text that matches none of the labels is read as Angle0.
			Angle orientation = Angle.Angle0;

			try
			{
				if(Angle0 == input)
				{
					orientation = Angle.Angle0;
				}
				else if(Angle90 == input)
				{
					orientation = Angle.Angle90;
				}	
				else if(Angle180 == input)
				{
					orientation = Angle.Angle180;
				}
				else if(Angle270 == input)
				{
					orientation = Angle.Angle270;
				}

			}
			catch(Exception e)
			{
				LogMessages.Exception(e);
			}

			return orientation;
		}
		#endregion Get Methods
		
		#region Set Methods
		internal void FetchCurrentModeList(ModeInfo currentMode, ReadOnlyCollection<ModeInfo> modeList, bool isCurrModePortrait, bool rotationSupport,
			ref int resXMaxLength, ref int resYMaxLength, ref int refreshMaxLength, 
			out List<string> allowableRes, out List<string> allowableBpp, out List<string> allowableRefreshRate, out List<string> allowableOrientation)
		{
			// The output lists are created before the try, so callers always get non-null lists,
			// possibly partly filled if an exception is logged.
			allowableRes = new List<string>();
			allowableBpp = new List<string>();
			allowableRefreshRate = new List<string>();
			allowableOrientation = new List<string>();

			try
			{
				int result = 0;
				
				
				#region Find Max lengths for res values to help line up ListBoxes

				// Widths are computed only when the caller passes -1 for all three. They are
				// written back through ref, so a caller that keeps them reuses the same widths on
				// later calls.
				if(-1 == resXMaxLength && -1 == resYMaxLength && -1 == refreshMaxLength)
				{
					GetMinMaxResXYRefreshWidths(currentMode.XRes, currentMode.YRes, currentMode.RefreshRate, 
						modeList, 
						ref resXMaxLength, ref resYMaxLength, ref refreshMaxLength);
				}
				#endregion
				List<ModeInfo> modes = new List<ModeInfo>();
				for (int i = 0; i < modeList.Count; i++)
				{
					ModeInfo mi = modeList[i];
					/*
					These if statements only add to the result var if a 
					mode in modeList is different from currentMode.
					*/
					if(currentMode.XRes != mi.XRes
						|| currentMode.YRes != mi.YRes)
					{
						result++;
					}
					if(currentMode.ColourDepth != mi.ColourDepth)
					{
						result++;
					}
					if(currentMode.RefreshRate != mi.RefreshRate
						|| currentMode.ModeFlag != mi.ModeFlag)
					{
						result++;
					}
					if(rotationSupport
						&& currentMode.Orientation != mi.Orientation)
					{
						result++;
					}
					
					// a mode that differs from the current mode in exactly one setting is offered in the lists
					if(1 == result)
					{
						modes.Add(mi);
					}
					// The counter is reset here because it is declared outside the loop.
					result = 0;
				}
				int i_1 = 0;
				string res = "";

				for (i_1 = 0; i_1 < modes.Count; i_1++)
				{
					res = BuildResolutionStrings(modes[i_1].XRes, modes[i_1].YRes,
						resXMaxLength, resYMaxLength, isCurrModePortrait);
					// Contains checks keep each list free of duplicate text when several modes
					// share a value.
					if(!allowableRes.Contains(res))
					{
						allowableRes.Add(res);
					}

					res = BuildBppStrings(modes[i_1].ColourDepth);
					if(!allowableBpp.Contains(res))
					{
						allowableBpp.Add(res);
					}

					res = BuildRefreshRateStrings(modes[i_1].RefreshRate, modes[i_1].ModeFlag, 
						refreshMaxLength);
					if(!allowableRefreshRate.Contains(res))
					{
						allowableRefreshRate.Add(res);
					}

					if(rotationSupport)
					{
						res = BuildOrientationStrings(modes[i_1].Orientation);
						if(!allowableOrientation.Contains(res))
						{
							allowableOrientation.Add(res);
						}
					}
				}
				// seed the lists with the current mode so that they are never empty
				res = BuildResolutionStrings(currentMode.XRes, currentMode.YRes, 
					resXMaxLength, resYMaxLength, isCurrModePortrait);
				if(!allowableRes.Contains(res))
				{
					allowableRes.Add(res);
				}
				
				res = BuildBppStrings(currentMode.ColourDepth);
				if(!allowableBpp.Contains(res))
				{
					allowableBpp.Add(res);
				}
				
				res = BuildRefreshRateStrings(currentMode.RefreshRate, currentMode.ModeFlag, 
					refreshMaxLength);
				if(!allowableRefreshRate.Contains(res))
				{
					allowableRefreshRate.Add(res);
				}
				
				// The orientation list gets the current orientation even when rotationSupport is
				// false, so it is never empty.
				res = BuildOrientationStrings(currentMode.Orientation);
				if(!allowableOrientation.Contains(res))
				{
					allowableOrientation.Add(res);
				}
				// only the resolution and refresh rate lists are sorted
				allowableRes.Sort();
				allowableRefreshRate.Sort();
			}
			catch(Exception e)
			{
				LogMessages.Exception(e);
			}
		}

		#endregion Set Methods

		#region member variables

		readonly private string Bpp8;
		readonly private string Bpp16;
		readonly private string Bpp32;
		readonly private string Hz;
		readonly private string Angle0;
		readonly private string Angle90;
		readonly private string Angle180;
		readonly private string Angle270;

		#endregion member variables

		#region public constants

		/// <summary>
		/// Single-bit flags, combined by GetCurrentDeviceMapped into one mask.
		/// </summary>
		public const uint CRT_MAPPED = 1;
		public const uint TV_MAPPED = (1 << 1);
		public const uint LCD_MAPPED = (1 << 2);
		public const uint CV_MAPPED = (1 << 3);
		public const uint DFP_MAPPED = (1 << 4);

		#endregion public constants

		#region private constants
		private const string DEFAULT_DEVICE_NAME = "DEFAULT";
		/// <summary>
		/// These lowercase placeholders are what GetCurrentFriendlyName swaps for localized labels.
		/// </summary>
		private const string DEFAULT_CRT_NAME = "defaultcrt";
		private const string DEFAULT_TV_NAME = "defaulttv";
		private const string DEFAULT_CV_NAME = "defaultcv";
		private const string DEFAULT_DFP_NAME = "defaultdfp";
		private const string DEFAULT_LCD_NAME = "defaultlcd";
		#endregion private constants
	}

	/// <summary>
	/// List item for combo/list boxes holding a text along with a mode number.
	/// Since cbItem implements IComparable this class can use the .Net Framework List&lt;T&gt; sorting.
	/// </summary>
	internal class cbItem : IComparable<cbItem>
	{
		private string text_;
		private int mode_;

		public int mode
		{
			get
			{
				return this.mode_;
			}
		}

		public cbItem(string text, int mode)
		{
			this.text_ = text;
			this.mode_ = mode;
		}
		public override int GetHashCode()
		{
			// Returns the mode number, while Equals below compares only the text.
			return this.mode_;
		}
		public override string ToString()
		{
			return this.text_;
		}
        public override bool Equals(object obj)
        {
            bool match = false;

            // Only objects of exactly the same runtime type can be equal, and equality depends on
            // the display text alone.
            if ((null != obj) && (obj.GetType() == this.GetType()))
            {
                cbItem candidate = (cbItem)obj;
                match = (this.text_ == candidate.text_);
            }

            return match;
        }

        /// <summary>
        /// IComparable implementation
        /// </summary>
        public int CompareTo(cbItem other)
        {
            // Orders items by their display text, which is what List<cbItem>.Sort uses.
            return this.text_.CompareTo(other.text_);
        }
	}
}
