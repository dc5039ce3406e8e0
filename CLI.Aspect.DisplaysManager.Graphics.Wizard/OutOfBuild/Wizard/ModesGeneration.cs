using System;
using System.Collections;
using System.Drawing;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.SYBEFEN.Graphics.DisplaysManager.Shared;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.DisplaysManager.Graphics.Wizard
{
    /// <summary>
    /// Turns mode values into the padded text shown in the wizard lists and parses that text back.
    /// The colour-depth, refresh-rate and angle labels are supplied at construction, so parsing
    /// only works for text built by the same instance.
    /// </summary>
    internal class ModesGeneration
    {
		#region " Constants "
		public const uint CRT_MAPPED = 0x00000001;
		public const uint TV_MAPPED = 0x00000002;
		public const uint LCD_MAPPED = 0x00000004;
		public const uint CV_MAPPED = 0x00000008;
		public const uint DFP_MAPPED = 0x00000010;

		private const string DEFAULT_DEVICE_NAME = "DEFAULT";

		private const string DEFAULT_CRT_NAME = "defaultcrt";
		private const string DEFAULT_TV_NAME = "defaulttv";
		private const string DEFAULT_CV_NAME = "defaultcv";
		private const string DEFAULT_DFP_NAME = "defaultdfp";
		private const string DEFAULT_LCD_NAME = "defaultlcd";
		#endregion


		#region " Data "
		private readonly string Bpp8;
		private readonly string Bpp16;
		private readonly string Bpp32;
		private readonly string Hz;
		private readonly string Angle0;		// degree
		private readonly string Angle90;	// degree
		private readonly string Angle180;	// degree
		private readonly string Angle270;	// degree
		#endregion


		#region " Construction "
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="Bpp8">Use Bpp8 to initialise ModesGeneration.</param>
		/// <param name="Bpp16">Use Bpp16 to initialise ModesGeneration.</param>
		/// <param name="Bpp32">Use Bpp32 to initialise ModesGeneration.</param>
		/// <param name="Hz">Use Hz to initialise ModesGeneration.</param>
		/// <param name="Angle0">Use Angle0 to initialise ModesGeneration.</param>
		/// <param name="Angle90">Use Angle90 to initialise ModesGeneration.</param>
		/// <param name="Angle180">Use Angle180 to initialise ModesGeneration.</param>
		/// <param name="Angle270">Use Angle270 to initialise ModesGeneration.</param>
		internal ModesGeneration(string Bpp8, string Bpp16, string Bpp32, string Hz, string Angle0,
			string Angle90, string Angle180, string Angle270)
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
		#endregion


		#region " Build Mode Strings "
		/// <summary>
		/// Get the maximum length of containers.  Used for sorting and displaying.
		/// </summary>
		/// <param name="currentWidth">Use currentWidth to calcualte xRes max length.</param>
		/// <param name="currentHeight">Use currentHeight to calcualte yRes max length.</param>
		/// <param name="currentRefresh">Use currentRefresh to calcualte refreshRate max length.</param>
		/// <param name="modeList">Use modeList to calcualte xRes and yRes max length.</param>
		/// <param name="resXMaxLength">Receives resXMaxLength.</param>
		/// <param name="resYMaxLength">Receives resYMaxLength.</param>
		/// <param name="refreshMaxLength">Receives refreshMaxLength.</param>
		internal static void GetMinMaxResXYRefreshWidths(int currentWidth, int currentHeight, int currentRefresh,
			MODEINFO[] modeList, ref int resXMaxLength, ref int resYMaxLength, ref int refreshMaxLength)
		{
			// Widths start from the current mode, so it is always covered even when modeList
			// leaves it out. An empty modeList leaves the widths of the current mode.
			int Nlen = 0;

			resXMaxLength = currentWidth.ToString().Length;
			resYMaxLength = currentHeight.ToString().Length;
			refreshMaxLength = currentRefresh.ToString().Length;

			for (int Nmode = 0; Nmode < modeList.Length; ++Nmode)
			{
				Nlen = modeList[Nmode].xRes.ToString().Length;
				if (Nlen > resXMaxLength) 
				{ 
					resXMaxLength = Nlen; 
				}
	
				Nlen = modeList[Nmode].yRes.ToString().Length;
				if (Nlen > resYMaxLength) 
				{ 
					resYMaxLength = Nlen; 
				}
	
				Nlen = modeList[Nmode].refreshRate.ToString().Length;
				if (Nlen > refreshMaxLength) 
				{ 
					refreshMaxLength = Nlen; 
				}
			}
		}

		/// <summary>
		/// Build resolution string format, e.g. 1024 x 768 (max screen length).
		/// </summary>
		/// <param name="xRes">Use xRes to build the string.</param>
		/// <param name="yRes">Use yRes to build the string.</param>
		/// <param name="xResMaxLength">Use xResMaxLength to build the string.</param>
		/// <param name="yResMaxLength">Use yResMaxLength to build the string.</param>
		/// <returns>Return resolution string e.g. 1024 x 768 (max screen length).</returns>
		internal static string BuildResolutionStrings(int xRes, int yRes, 
			int xResMaxLength, int yResMaxLength)
		{
			string ResX = "";

			try
			{
				// Left-pads with spaces up to xResMaxLength. With a max of 4, 800 becomes " 800".
				// If the value is wider than the max, no padding is added.
				for (int cnt = 0; cnt < xResMaxLength - xRes.ToString().Length; cnt++)
				{
					ResX += " ";
				}
				ResX += xRes.ToString();		
				ResX += " x ";

				for (int cnt = 0; cnt < yResMaxLength - yRes.ToString().Length; cnt++)
				{
					ResX += " ";
				}
				ResX += yRes.ToString();		
			}
			catch(Exception Ex)
			{
				Services.Exception(Ex);
				return null;
			}
			return ResX;
		}

		/// <summary>
		/// Resolve resolution string format, e.g. 1024 x 768 (max screen length).
		/// </summary>
		/// <param name="input">Use input to resolve the string.</param>
		/// <param name="xRes">Receives xRes.</param>
		/// <param name="yRes">Receives yRes.</param>
		internal static void ResolutionFromString(string input, ref int xRes, ref int yRes)
		{
			try
			{
				// The first " x " is taken as the separator, and int.Parse allows the leading
				// padding spaces. If the separator is missing, IndexOf returns -1, Substring
				// throws, and xRes and yRes keep the values they came in with.
				int iSpace = input.IndexOf(" x ");	
				xRes = int.Parse(input.Substring(0, iSpace));
				yRes = int.Parse(input.Substring(iSpace + 3, input.Length - (iSpace + 3)));
			}
			catch(Exception Ex)
			{
				Services.Exception(Ex);
			}
		}


		/// <summary>
		/// Overload for callers that do not need the mapped-device bits.
		/// </summary>
		internal static string GetCurrentScreenName(int adapterIndex, SGraphicsAdapter sga, MAPPINGINFO mappingInfo, 
			string localizedDefaultCRT, string localizedDefaultTV, string localizedDefaultLCD, string localizedDefaultCV, 
			string localizedDefaultDFP)
		{
			uint unusedVariable = 0;

			return GetCurrentScreenName(adapterIndex, sga, mappingInfo, localizedDefaultCRT, localizedDefaultTV, localizedDefaultLCD, localizedDefaultCV, localizedDefaultDFP, ref unusedVariable);
		}


		/// <summary>
		/// Joins the names of the enabled displays on adapterIndex with " + ", in the order of
		/// availableDisplays. deviceMapped is cleared first and then collects the *_MAPPED bits of
		/// those displays. If dmInfo is null or no display matches, the result is an empty string.
		/// </summary>
		internal static string GetCurrentScreenName(int adapterIndex, SGraphicsAdapter sga, MAPPINGINFO mappingInfo, 
			string localizedDefaultCRT, string localizedDefaultTV, string localizedDefaultLCD, string localizedDefaultCV, 
			string localizedDefaultDFP, ref uint deviceMapped)
		{
			string returnDeviceDisplayNameList = "";
			deviceMapped = 0;

			try
			{
				DisplaysManagerInfo dmInfo = sga.displaysManagerInfo;
				if (null != dmInfo)
				{
					string currentName;
					foreach (DISPLAYINFO display in dmInfo.availableDisplays)
					{
						if (display.displayStatus && adapterIndex == display.adapterIndex)
						{
							currentName = display.displayName;

							if (DISPLAYTYPE.CRT == display.displayShowType)
							{
								deviceMapped |= CRT_MAPPED;
								// A null, empty or "DEFAULT" name, compared without case, is
								// replaced by the localized default for its type.
								if (null == currentName || currentName.Equals("") || currentName.ToUpper().Equals(DEFAULT_DEVICE_NAME)) 
								{
									currentName = localizedDefaultCRT;
								}	
							}
							else if (DISPLAYTYPE.TV == display.displayShowType )
							{
								deviceMapped |= TV_MAPPED;
								if (null == currentName || currentName.Equals("") || currentName.ToUpper().Equals(DEFAULT_DEVICE_NAME))
								{
									currentName = localizedDefaultTV;
								}		
							}	
							else if (DISPLAYTYPE.LCD == display.displayShowType)
							{
								// An LCD sets both the TV and the LCD bits, so a caller testing
								// TV_MAPPED also matches an LCD.
								deviceMapped |= TV_MAPPED;
								deviceMapped |= LCD_MAPPED;
								if (null == currentName || currentName.Equals("") || currentName.ToUpper().Equals(DEFAULT_DEVICE_NAME))
								{
									currentName = localizedDefaultLCD;
								}	
							}	
							else if (DISPLAYTYPE.CV == display.displayShowType)
							{
								deviceMapped |= CV_MAPPED;
								if (null == currentName || currentName.Equals("") || currentName.ToUpper().Equals(DEFAULT_DEVICE_NAME))
								{
									currentName = localizedDefaultCV;
								}		
							}	
							else if (DISPLAYTYPE.DFP == display.displayShowType)
							{
								deviceMapped |= DFP_MAPPED;
								if (null == currentName || currentName.Equals("") || currentName.ToUpper().Equals(DEFAULT_DEVICE_NAME))
								{
									currentName = localizedDefaultDFP;
								}		
							}	
							else
							{
								// A display type without a localized default is shown by its enum
								// name and sets no mapped bit.
								currentName = display.displayShowType.ToString();
							}

							if (0 == returnDeviceDisplayNameList.Length) 
							{ 
								returnDeviceDisplayNameList = currentName; 
							}
							else 
							{ 
								returnDeviceDisplayNameList = returnDeviceDisplayNameList + " + " + currentName; 
							}
						}	
					}	
				}
			}
			catch (Exception Ex)
			{
				Services.Exception(Ex);
			}
						
			return returnDeviceDisplayNameList;
		}
		#endregion


		#region " Build Friendly Names "

		/// <summary>
		/// Replaces each default name token anywhere inside friendlyName. The match is
		/// case-sensitive. The replacements run one after another, so a localized string that
		/// contains a later token would be replaced again.
		/// </summary>
		internal static string GetCurrentFriendlyName(string friendlyName, string localizedDefaultCRT, string localizedDefaultTV, string localizedDefaultLCD, string localizedDefaultCV, string localizedDefaultDFP)
		{
			string returnDeviceDisplayNameList = friendlyName;

			try
			{
				// Replace the default CRT, TV, LCD, CV and DFP names with the corresponding localized friendly name strings.
				returnDeviceDisplayNameList = returnDeviceDisplayNameList.Replace(DEFAULT_CRT_NAME, localizedDefaultCRT);
				returnDeviceDisplayNameList = returnDeviceDisplayNameList.Replace(DEFAULT_TV_NAME, localizedDefaultTV);
				returnDeviceDisplayNameList = returnDeviceDisplayNameList.Replace(DEFAULT_LCD_NAME, localizedDefaultLCD);
				returnDeviceDisplayNameList = returnDeviceDisplayNameList.Replace(DEFAULT_CV_NAME, localizedDefaultCV);
				returnDeviceDisplayNameList = returnDeviceDisplayNameList.Replace(DEFAULT_DFP_NAME, localizedDefaultDFP);
			}
			catch (Exception Ex)
			{
				Services.Exception(Ex);
			}
						
			return returnDeviceDisplayNameList;
		}
		#endregion
 

		#region " Build green screen Strings "
		/// <summary>
		/// Build bpp string format, e.g. 32 - bit.
		/// </summary>
		/// <param name="bpp">Use bpp to build the string.</param>
		/// <returns>Return bpp string, e.g. 32 - bit.</returns>
		internal string BuildBppStrings(BPP bpp)
		{
			string bppString = "";

			try
			{				
				// A depth outside the three listed gives an empty string.
				switch(bpp)
				{
					case BPP.Colour8Bit:
						bppString = Bpp8;
						break;
					case BPP.Colour16Bit:
						bppString = Bpp16;
						break;
					case BPP.Colour32Bit:
						bppString = Bpp32;
						break;
				}
			}
			catch(Exception Ex)
			{
				Services.Exception(Ex);
				return null;
			}

			return bppString;
		}

		/// <summary>
		/// Resolve bpp string format, e.g. 32 - bit.
		/// </summary>
		/// <param name="input">Use input to resolve the string.</param>
		/// <returns>Return bpp, e.g. BPP.Colour32Bit.</returns>
		internal BPP BPPfromString(string input)
		{
			// Text that matches none of the labels falls back to 32-bit. The comparison is exact,
			// so case and spacing must match.
			BPP curBpp = BPP.Colour32Bit;

			try
			{
				if (Bpp8 == input) 
				{
					curBpp = BPP.Colour8Bit; 
				}
				else if (Bpp16 == input) 
				{ 
					curBpp = BPP.Colour16Bit; 
				}
				else if (Bpp32 == input) 
				{
					curBpp = BPP.Colour32Bit; 
				}
			}
			catch(Exception Ex)
			{
				Services.Exception(Ex);
			}

			return curBpp;
		}

		/// <summary>
		/// Build refreshRate string format, e.g. 60 Hz (max length + spaces).
		/// </summary>
		/// <param name="refreshRate">Use refreshRate to build the string.</param>
		/// <param name="refreshMaxLength">Use refreshMaxLength to build the string.</param>
		/// <returns>Return refreshRate string, e.g. 60 Hz (max length + spaces).</returns>
		internal string BuildRefreshRateStrings(int refreshRate, int refreshMaxLength)
		{
			string refreshStr = "";

			try
			{
				int nLen;
				// Pads the number to refreshMaxLength, then adds a space and the Hz label. For
				// example, 60 with a max of 3 gives " 60 Hz".
				for (nLen = 0; nLen < refreshMaxLength - refreshRate.ToString().Length; nLen++)
				{
					refreshStr += " ";
				}

				refreshStr += refreshRate + " " + Hz;
			}
			catch(Exception Ex)
			{
				Services.Exception(Ex);
			}

			return refreshStr;
		}

		/// <summary>
		/// Resolve refreshRate string format, e.g. 60 Hz (max length + spaces).
		/// </summary>
		/// <param name="input">Use input to resolve the string.</param>
		/// <returns>Return refreshRate, e.g. 60.</returns>
		internal int RefreshRatefromString(string input)
		{
			int refreshRate = 60;

			try
			{
				// Looks for the first " " + Hz, so the number must come before it. If that is
				// missing or not a number, the method returns 60.
				refreshRate = int.Parse(input.Substring(0, input.IndexOf(" " + Hz)));
			}
			catch(Exception Ex)
			{
				Services.Exception(Ex);
			}

			return refreshRate;
		}

		/// <summary>
		/// Build orientation string format, e.g. 0 Deg.
		/// </summary>
		/// <param name="orientation">Use orientation to build the string.</param>
		/// <returns>Return orientation string, e.g. 0 Deg.</returns>
		internal string BuildOrientationStrings(ANGLES orientation)
		{
			string orientaionString = "";

			try
			{
				// An angle outside the four listed gives an empty string.
				switch (orientation)
				{
					case ANGLES._0_Degree:
						orientaionString = Angle0;
						break;
					case ANGLES._90_Degree:
						orientaionString = Angle90;
						break;
					case ANGLES._180_Degree:
						orientaionString = Angle180;
						break;
					case ANGLES._270_Degree:
						orientaionString = Angle270;
						break;
				}
			}
			catch(Exception Ex)
			{
				Services.Exception(Ex);
			}

			return orientaionString;
		}

		/// <summary>
		/// Resolve orientation string format, e.g. 0 Deg.
		/// </summary>
		/// <param name="input">Use input to resolve the string.</param>
		/// <returns>Return orientation, e.g. 0 Deg.</returns>
		internal ANGLES OrientationfromString(string input)
		{
			// Text that matches no angle label falls back to 0 degrees.
			ANGLES curOrientation = ANGLES._0_Degree;

			try
			{
				if (Angle0 == input) 
				{
					curOrientation = ANGLES._0_Degree; 
				}
				else if (Angle90 == input) 
				{ 
					curOrientation = ANGLES._90_Degree; 
				}
				else if (Angle180 == input) 
				{
					curOrientation = ANGLES._180_Degree; 
				}
				else if (Angle270 == input) 
				{
					curOrientation = ANGLES._270_Degree; 
				}
			}
			catch(Exception Ex)
			{
				Services.Exception(Ex);
			}

			return curOrientation;
		}
		#endregion


		#region " Helper "
		/// <summary>
		/// Fetch the list of modes that match the properties of the current mode.  The properties searched are resolution, colour depth,
		/// refresh rate and orientation.
		/// </summary>
		internal void FetchCurrentModeList(MODEINFO currentMode, MODEINFO[] availableModes, 
			bool rotationSupport, ref int resXMaxLength, ref int resYMaxLength, ref int refreshMaxLength, 
			out ArrayList allowableRes, out ArrayList allowableBpp, out ArrayList allowableRefreshRate, 
			out ArrayList allowableOrientation)
		{
			allowableRes = new ArrayList();
			allowableBpp = new ArrayList();
			allowableRefreshRate = new ArrayList();
			allowableOrientation = new ArrayList();

			try
			{
				int propertiesLeftToMatch = 0;

				// Widths are measured only when the caller passes -1 for all three. Any other
				// combination is used as given, so a caller can share one set of widths across
				// several lists.
				if(-1 == resXMaxLength && -1 == resYMaxLength && -1 == refreshMaxLength)
					GetMinMaxResXYRefreshWidths(currentMode.xRes, currentMode.yRes, currentMode.refreshRate, availableModes, 
						ref resXMaxLength, ref resYMaxLength, ref refreshMaxLength);

				ArrayList finalModes = new ArrayList();

				foreach(MODEINFO Mode in availableModes)
				{
					if(currentMode.xRes != Mode.xRes || currentMode.yRes != Mode.yRes) 
					{ 
						++propertiesLeftToMatch; 
					}

					if(currentMode.colourDepth != Mode.colourDepth) 
					{ 
						++propertiesLeftToMatch; 
					}

					if(currentMode.refreshRate != Mode.refreshRate)
					{
						++propertiesLeftToMatch;
					}

					// Orientation differences count only when rotation is supported. Otherwise a
					// mode that differs only in orientation counts as a full match and is dropped.
					if (rotationSupport && currentMode.orientation != Mode.orientation) 
					{ 
						++propertiesLeftToMatch; 
					}

					// A mode is kept only when exactly one property differs from the current mode.
					// A mode with zero differences is the current mode itself and is skipped here.
					// Resolution counts as one property even when both width and height differ.
					if(1 == propertiesLeftToMatch) 
					{ 
						finalModes.Add(Mode); 
					}

					propertiesLeftToMatch = 0;
				}

				int  Nx = 0;
				string what = "";

				for (Nx = 0; Nx < finalModes.Count; ++Nx)
				{
					what = BuildResolutionStrings(((MODEINFO)(finalModes[Nx])).xRes, ((MODEINFO)(finalModes[Nx])).yRes, 
						resXMaxLength, resYMaxLength);
					// Modes that differ in another property can produce the same text, so each
					// list keeps only the first copy.
					if (!allowableRes.Contains(what)) 
					{
						allowableRes.Add(what); 
					}

					what = BuildBppStrings(((MODEINFO)(finalModes[Nx])).colourDepth);
					if (!allowableBpp.Contains(what)) 
					{
						allowableBpp.Add(what); 
					}

					what = BuildRefreshRateStrings(((MODEINFO)(finalModes[Nx])).refreshRate, refreshMaxLength);
					if (!allowableRefreshRate.Contains(what)) 
					{
						allowableRefreshRate.Add(what); 
					}

					if(rotationSupport)
					{
						what = BuildOrientationStrings(((MODEINFO)(finalModes[Nx])).orientation);
						if (!allowableOrientation.Contains(what)) 
						{
							allowableOrientation.Add(what); 
						}
					}
				}

				//add the current mode to the lists in case it doesn't exist in the theoretical modes list from the driver
				what = BuildResolutionStrings(currentMode.xRes, currentMode.yRes, resXMaxLength, resYMaxLength);
				if (!allowableRes.Contains(what)) 
				{ 
					allowableRes.Add(what); 
				}

				what = BuildBppStrings(currentMode.colourDepth);
				if (!allowableBpp.Contains(what)) 
				{ 
					allowableBpp.Add(what); 
				}

				what = BuildRefreshRateStrings(currentMode.refreshRate, refreshMaxLength);
				if (!allowableRefreshRate.Contains(what)) 
				{ 
					allowableRefreshRate.Add(what); 
				}

				// Unlike the loop above, the current orientation is added even when rotation is
				// not supported.
				what = BuildOrientationStrings(currentMode.orientation);
				if (!allowableOrientation.Contains(what)) 
				{ 
					allowableOrientation.Add(what); 
				}

				// Padding makes every resolution string the same width, so this ordinal string
				// sort also orders by width and then height. For example, " 800 x  600" sorts
				// before "1024 x  768" because the space sorts before '1'.
				allowableRes.Sort(0, allowableRes.Count, null);
				// Colour-depth and orientation lists are left in the order they were added.
				allowableRefreshRate.Sort(0, allowableRefreshRate.Count, null);
			}
			catch(Exception Ex)
			{
				Services.Exception(Ex);
			}
		}
		#endregion
	}
}
