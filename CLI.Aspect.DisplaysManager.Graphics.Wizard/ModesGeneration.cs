/*
 * Turns a mode list into the option strings shown for resolution, colour depth, refresh rate and
 * orientation, and parses chosen strings back into numbers and enum values. Each instance holds
 * the localized labels for depth, hertz and angles, so a string built by one instance parses back
 * correctly only where the labels match. FetchCurrentModeList drives the work: it gets padding
 * widths from GetMinMaxResXYRefreshWidths, keeps the modes that differ from the current one in
 * exactly one attribute, and formats them through the Build*Strings methods. GetAllowableRotations
 * reuses that path with fixed angle labels to return Angle values, while the screen-name and
 * device-mapped helpers read an SGraphicsAdapter directly. Every catch block logs the exception
 * and does not rethrow.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.DisplaysManager.Graphics
{
    /// <summary>
    /// This class is used to compute the modelists
    /// </summary>
    internal class ModesGeneration
    {
        private const string DEFAULT_DEVICE_NAME = "DEFAULT";

        // This will appear as friendly name when device is driven by default clone
        private const string DEFAULT_CRT_NAME = "defaultcrt";
        private const string DEFAULT_TV_NAME = "defaulttv";
        private const string DEFAULT_CV_NAME = "defaultcv";
        private const string DEFAULT_DFP_NAME = "defaultdfp";
        private const string DEFAULT_LCD_NAME = "defaultlcd";

        /// <summary>
        /// Each display type owns one bit, so GetCurrentDeviceMapped can OR several active displays
        /// into one value; for example an active CRT plus an active DFP gives 0x01 | 0x10 = 0x11.
        /// </summary>
        public const uint CRT_MAPPED = 0x00000001;
        public const uint TV_MAPPED = 0x00000002;
        public const uint LCD_MAPPED = 0x00000004;
        public const uint CV_MAPPED = 0x00000008;
        public const uint DFP_MAPPED = 0x00000010;
        /// <summary>
        /// Labels set once by the constructor. The Build*Strings methods emit them, and the
        /// *fromString methods compare input against them with exact string equality, so parsing
        /// only works on text built with the same labels.
        /// </summary>
        private readonly string Bpp8;
        private readonly string Bpp16;
        private readonly string Bpp32;
        private readonly string Hz;
        private readonly string Angle0;
        private readonly string Angle90;
        private readonly string Angle180;
        private readonly string Angle270;

        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="Bpp8">Localized text corresponding to bpp of 8</param>
        /// <param name="Bpp16">Localized text corresponding to bpp of 16</param>
        /// <param name="Bpp32">Localized text corresponding to bpp of 32</param>
        /// <param name="Hz">Localized text corresponding to frequency</param>
        /// <param name="Angle0">Localized text corresponding to 0 degree angle</param>
        /// <param name="Angle90">Localized text corresponding to 90 degree angle</param>
        /// <param name="Angle180">Localized text corresponding to 180 degree angle</param>
        /// <param name="Angle270">Localized text corresponding to 270 degree angle</param>
        internal ModesGeneration(string Bpp8, string Bpp16, string Bpp32, string Hz, string Angle0, string Angle90, string Angle180, string Angle270)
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

        #region Get Max and Min Width Height and Refreshrate
        /// <summary>
        /// Gets the max and min XRes YRes and refresh rate widths based on current mode and passed in mode list
        /// </summary>
        /// <param name="currentWidth">Current width</param>
        /// <param name="currentHeight">Current height</param>
        /// <param name="currentRefresh">Current refresh rate</param>
        /// <param name="modeList">Mode list to obtain different widths</param>
        /// <param name="resXMaxLength">Max Width for x resolution</param>
        /// <param name="resYMaxLength">Max Width for y resolution</param>
        /// <param name="refreshMaxLength">Max Width for refresh rate</param>
        internal static void GetMinMaxResXYRefreshWidths(int currentWidth, int currentHeight, int currentRefresh, ReadOnlyCollection<ModeInfo> modeList,
                                                          ref int resXMaxLength, ref int resYMaxLength, ref int refreshMaxLength)
        {
            int len = 0;
            // Seeding with the current mode's digit counts keeps every width at least as wide as
            // the current mode, even when modeList is empty; for example, a current width of 1920
            // starts resXMaxLength at 4.
            resXMaxLength = currentWidth.ToString().Length;
            resYMaxLength = currentHeight.ToString().Length;
            refreshMaxLength = currentRefresh.ToString().Length;
            // Widths are digit counts from ToString. The builders left-pad each number with spaces
            // to these widths so all entries in a list line up column by column.
            for (int i = 0; i < modeList.Count; i++)
            {
                ModeInfo tmpModeInfo = modeList[i];
                len = tmpModeInfo.XRes.ToString().Length;
                if (len > resXMaxLength)
                {
                    resXMaxLength = len;
                }

                len = tmpModeInfo.YRes.ToString().Length;
                if (len > resYMaxLength)
                {
                    resYMaxLength = len;
                }

                len = tmpModeInfo.RefreshRate.ToString().Length;
                if (len > refreshMaxLength)
                {
                    refreshMaxLength = len;
                }
            }
        }
        #endregion

        #region Resolution
        /// <summary>
        /// Build the resolution strings
        /// </summary>
        /// <param name="XRes">XRes value</param>
        /// <param name="YRes">YRes value</param>
        /// <param name="XResMaxLength">Max Width of passed YRes</param>
        /// <param name="YResMaxLength">Max Width of passed YRes</param>
        /// <param name="isCurrModePortrait">Indicates whether the campus mode is portrait mode</param>
        /// <returns>Resolution text string</returns>
        internal static string BuildResolutionStrings(int XRes, int YRes, int XResMaxLength, int YResMaxLength, bool isCurrModePortrait)
        {
            // The result is built by concatenation: padded first number, the separator " x ", then
            // the padded second number. If a number is already wider than its max length, its loop
            // runs zero times and no padding is added.
            string result = "";
            try
            {
                int i = 0;
                if (!isCurrModePortrait)
                {
                    // Landscape puts XRes first; for example, XRes 800 and YRes 600 with widths 4
                    // and 4 give " 800 x  600", one pad space before each three-digit number.
                    for (i = 0; i < (XResMaxLength - XRes.ToString().Length); i++)
                    {
                        result += " ";
                    }
                    result += XRes.ToString();

                    result += " x ";

                    for (i = 0; i < (YResMaxLength - YRes.ToString().Length); i++)
                    {
                        result += " ";
                    }
                    result += YRes.ToString();
                }
                else
                {
                    // Portrait puts YRes first, but each number is still padded to its own axis
                    // width; for example, 1024 by 768 with widths 4 and 4 gives " 768 x 1024".
                    for (i = 0; i < (YResMaxLength - YRes.ToString().Length); i++)
                    {
                        result += " ";
                    }
                    result += YRes.ToString();

                    result += " x ";

                    for (i = 0; i < (XResMaxLength - XRes.ToString().Length); i++)
                    {
                        result += " ";
                    }
                    result += XRes.ToString();
                }
            }
            catch (Exception ex)
            {
                // On failure the caller gets null rather than an empty string.
                LogMessages.Exception(ex);
                return null;
            }
            return result;
        }

        /// <summary>
        /// Parse the passed data
        /// </summary>
        /// <param name="input">Data string</param>
        /// <param name="XRes">XRes value</param>
        /// <param name="YRes">YRes value</param>
        /// <param name="isCurrModePortrait">Indicates whether the campus mode is portrait mode</param>
        internal static void ResolutionFromString(string input, ref int XRes, ref int YRes, bool isCurrModePortrait)
        {
            try
            {
                // Splits on the first " x " written by BuildResolutionStrings, and int.Parse
                // accepts the leading pad spaces. Portrait reads YRes from the left side,
                // mirroring the builder. With no separator, Index is -1, Substring throws before
                // any assignment, the exception is logged and both refs keep their incoming
                // values.
                int Index = input.IndexOf(" x ");
                if (!isCurrModePortrait)
                {
                    XRes = int.Parse(input.Substring(0, Index));
                    // Index + 3 skips the three-character separator, so the rest of the string to
                    // its end is the second number.
                    YRes = int.Parse(input.Substring(Index + 3, input.Length - (Index + 3)));
                }
                else
                {
                    YRes = int.Parse(input.Substring(0, Index));
                    XRes = int.Parse(input.Substring(Index + 3, input.Length - (Index + 3)));
                }
            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex);
            }
        }
        #endregion

        #region Screen Name
        /// <summary>
        /// Get the card name
        /// </summary>
        /// <param name="sga">Instance of the passed graphics adapter</param>
        /// <param name="localizedDefaultCRT">Localized text corresponding to Default CRT</param>
        /// <param name="localizedDefaultTV">Localized text corresponding to Default TV</param>
        /// <param name="localizedDefaultLCD">Localized text corresponding to Default LCD</param>
        /// <param name="localizedDefaultCV">Localized text corresponding to Default CV</param>
        /// <param name="localizedDefaultDFP">Localized text corresponding to Default DFP</param>
        /// <returns>Display name</returns>
        internal static string GetCurrentScreenName(SGraphicsAdapter sga, string localizedDefaultCRT, string localizedDefaultTV, 
                                                     string localizedDefaultLCD, string localizedDefaultCV, string localizedDefaultDFP)
        {
            // Stays empty when the raw friendly name lacks either bracket.
            string result = string.Empty;
            try
            {
                if (sga.FriendlyName.Contains("[") && sga.FriendlyName.Contains("]"))
                {
                    // Placeholder names are localized before extraction, so the bracketed text
                    // comes back localized; for example, "Card [defaultcrt]" with
                    // localizedDefaultCRT "Default CRT" yields "Default CRT".
                    result = GetCurrentFriendlyName(sga.FriendlyName, localizedDefaultCRT, localizedDefaultTV, localizedDefaultLCD, localizedDefaultCV, localizedDefaultDFP);

                    // Get the screen name
                    int iStartIndex = result.IndexOf("[") + 1;
                    // Both searches take the first occurrence, and end - start + 1 is the count of
                    // characters strictly between the brackets; for "[ab]", start is 1, end is 2
                    // and the length is 2, giving "ab", while "[]" gives an empty string.
                    int iEndIndex = result.IndexOf("]") - 1;
                    result = result.Substring(iStartIndex, iEndIndex - iStartIndex + 1);
                }
            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex);
            }
            return result;
        }

        /// <summary>
        /// Get the current friendly name
        /// </summary>
        /// <param name="friendlyName">Name of the display</param>
        /// <param name="localizedDefaultCRT">Localized text corresponding to Default CRT</param>
        /// <param name="localizedDefaultTV">Localized text corresponding to Default TV</param>
        /// <param name="localizedDefaultLCD">Localized text corresponding to Default LCD</param>
        /// <param name="localizedDefaultCV">Localized text corresponding to Default CV</param>
        /// <param name="localizedDefaultDFP">Localized text corresponding to Default DFP</param>
        /// <returns>Current Friendly Name</returns>
        internal static string GetCurrentFriendlyName(string friendlyName, string localizedDefaultCRT, string localizedDefaultTV, 
                                                       string localizedDefaultLCD, string localizedDefaultCV, string localizedDefaultDFP)
        {
            // Replacements are case-sensitive String.Replace calls applied one after another to
            // the same string. If a localized argument is null, Replace removes that placeholder
            // instead of substituting text.
            string ret = friendlyName;
            try
            {
                ret = ret.Replace(DEFAULT_CRT_NAME, localizedDefaultCRT);
                ret = ret.Replace(DEFAULT_TV_NAME, localizedDefaultTV);
                ret = ret.Replace(DEFAULT_LCD_NAME, localizedDefaultLCD);
                ret = ret.Replace(DEFAULT_CV_NAME, localizedDefaultCV);
                ret = ret.Replace(DEFAULT_DFP_NAME, localizedDefaultDFP);
            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex);
            }
            return ret;
        }

        /// <summary>
        /// Gets the current device being driven in the passed adapter
        /// </summary>
        /// <param name="adapterIndex">Adapter Index</param>
        /// <param name="sga">Instance of the passed graphics adapter</param>
        /// <returns>Current DeviceMapped</returns>
        internal static uint GetCurrentDeviceMapped(int adapterIndex, SGraphicsAdapter sga)
        {
            // Starts at 0, so a null DisplaysManagerInfo, an adapter with no active displays, or
            // an exception before any match returns 0.
            uint currentDeviceMapped = 0;
            try
            {
                DisplaysManagerInfo displayInfosObj = sga.DisplaysManagerInfo;
                if (null != displayInfosObj)
                {
                    ReadOnlyCollection<DisplayInfo> availableDisplaysObj = displayInfosObj.GetAvailableDisplays();
                    for (int i = 0; i < availableDisplaysObj.Count; i++)
                    {
                        DisplayInfo tempDisplayInfoObj = availableDisplaysObj[i];
                        // Only displays that are active and on this adapter index add a bit.
                        // Repeated types set the same bit again, and types outside the five listed
                        // add nothing.
                        if (true == tempDisplayInfoObj.DisplayStatus && adapterIndex == tempDisplayInfoObj.AdapterIndex)
                        {
                            if ((DisplayType.CRT == tempDisplayInfoObj.DisplayType))
                            {
                                currentDeviceMapped |= CRT_MAPPED;
                            }
                            else if ((DisplayType.TV == tempDisplayInfoObj.DisplayType))
                            {
                                currentDeviceMapped |= TV_MAPPED;
                            }
                            else if ((DisplayType.LCD == tempDisplayInfoObj.DisplayType))
                            {
                                currentDeviceMapped |= LCD_MAPPED;
                            }
                            else if ((DisplayType.CV == tempDisplayInfoObj.DisplayType))
                            {
                                currentDeviceMapped |= CV_MAPPED;
                            }
                            else if ((DisplayType.DFP == tempDisplayInfoObj.DisplayType))
                            {
                                currentDeviceMapped |= DFP_MAPPED;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex);
            }
            return currentDeviceMapped;
        }
        #endregion

        #region BPP
        /// <summary>
        /// Build the bpp strings
        /// </summary>
        /// <param name="bpp">Bpp enum value</param>
        /// <returns>Bpp string</returns>
        internal string BuildBppStrings(Bpp bpp)
        {
            string result = "";
            try
            {
                // A depth outside the three handled cases leaves the empty string.
                switch (bpp)
                {
                    case Bpp.Eight:
                        result = Bpp8;
                        break;
                    case Bpp.Sixteen:
                        result = Bpp16;
                        break;
                    case Bpp.ThirtyTwo:
                        result = Bpp32;
                        break;
                }
            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex);
                return null;
            }
            return result;
        }

        /// <summary>
        /// Get the bpp enum from string
        /// </summary>
        /// <param name="input">Bpp data string</param>
        /// <returns>Bpp enum</returns>
        internal Bpp BppfromString(string input)
        {
            // Input matching none of the labels falls back to ThirtyTwo, so unknown text maps to
            // 32 bpp instead of failing. If two labels are equal, the first matching branch wins.
            Bpp result = Bpp.ThirtyTwo;
            try
            {
                if (Bpp8 == input)
                {
                    result = Bpp.Eight;
                }
                else if (Bpp16 == input)
                {
                    result = Bpp.Sixteen;
                }
                else if (Bpp32 == input)
                {
                    result = Bpp.ThirtyTwo;
                }
            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex);
            }
            return result;
        }
        #endregion

        #region Refresh Rate
        /// <summary>
        /// Build the refreshrate text string
        /// </summary>
        /// <param name="RefreshRate">Refresh rate value</param>
        /// <param name="refreshMaxLength">Max length of Refresh rate value</param>
        /// <param name="interLaceMode">InterLace mode based on which we append i to analog resolutions</param>
        /// <returns>Refresh rate strings</returns>
        internal string BuildRefreshRateStrings(int RefreshRate, int refreshMaxLength, int interLaceMode)
        {
            int i = 0;
            string result = "";
            try
            {
                // Only the number is padded, not the suffix; with refreshMaxLength 3 and Hz "Hz",
                // 60 gives " 60 Hz", or " 60i Hz" when interlaced.
                for (i = 0; i < (refreshMaxLength - RefreshRate.ToString().Length); i++)
                {
                    result += " ";
                }

                // Any non-zero ModeFlag is shown as interlaced, while
                // RefreshRateModeFlagfromString maps interlaced text back to 2, so only flags 0
                // and 2 come back unchanged.
                if (interLaceMode == 0)
                {
                    result += RefreshRate + " " + Hz;
                }
                else
                {
                    result += RefreshRate + "i " + Hz;
                }
            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex);
            }
            return result;
        }

        /// <summary>
        /// Parse the passed data
        /// </summary>
        /// <param name="input">Data string</param>
        /// <returns>Refresh rate</returns>
        internal int RefreshRatefromString(string input)
        {
            // 60 is what the caller receives when parsing fails and the exception is logged.
            int result = 60;
            try
            {
                // An "i" found after the first character marks interlaced text. The number is
                // everything before "i " + Hz, and int.Parse accepts its leading spaces; for
                // example, " 60i Hz" gives " 60", which parses to 60.
                if (input.IndexOf("i") > 0)
                {
                    result = int.Parse(input.Substring(0, input.IndexOf("i " + Hz)));
                }
                else
                {
                    result = int.Parse(input.Substring(0, input.IndexOf(" " + Hz)));
                }
            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex);
            }
            return result;
        }

        internal int RefreshRateModeFlagfromString(string input)
        {
            int result = 60;
            try
            {
                // Uses the same "i" test as RefreshRatefromString, so both agree on whether a
                // string is interlaced. The returned 2 or 0 matches the ModeFlag values that
                // BuildRefreshRateStrings reads.
                if (input.IndexOf("i") > 0)
                {
                    result = 2; // Telling mode flag is Interlaced
                }
                else
                {
                    result = 0; // Telling mode flag is No flags
                }
            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex);
            }
            return result;
        }
        #endregion

        #region Orientation
        /// <summary>
        /// Build the orientation type strings
        /// </summary>
        /// <param name="orientation">Orientation enum value</param>
        /// <returns>Orientation text string</returns>
        internal string BuildOrientationStrings(Angle orientation)
        {
            string result = "";
            try
            {
                // An angle outside the four cases leaves the empty string.
                switch (orientation)
                {
                    case Angle.Zero:
                        result = Angle0;
                        break;
                    case Angle.Ninety:
                        result = Angle90;
                        break;
                    case Angle.OneEighty:
                        result = Angle180;
                        break;
                    case Angle.TwoSeventy:
                        result = Angle270;
                        break;
                }
            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex);
            }
            return result;
        }

        /// <summary>
        /// Returns the Angle values offered for the adapter at adapterIndex_. The list is empty
        /// when rotation is not usable or either info object is null; on a logged exception,
        /// whatever was gathered so far is returned.
        /// </summary>
        internal static List<Angle> GetAllowableRotations(SAdapter[] sAdapters, DMInfo[] DMinfos, int adapterIndex_)
        {
            List<Angle> allowableRotations = new List<Angle>();
            try
            {
                SGraphicsAdapter sGA = sAdapters[adapterIndex_] as SGraphicsAdapter;
                DisplaysManagerInfo displaysManagerInfo = sGA.DisplaysManagerInfo;
                DMInfo dmInfo = DMinfos[adapterIndex_];

                // A private instance with fixed angle labels and empty depth and hertz labels. It
                // exists only to run FetchCurrentModeList and then parse its orientation strings
                // back with the same labels, so no localized text is needed.
                ModesGeneration modesGeneration =
                    new ModesGeneration("", "", "", "", "Angle0", "Angle90", "Angle180", "Angle270");

                // Rotation is decided one of two ways. For a PRIRETIA-specific active adapter,
                // DisplaysManager rotation must be visible and OnDeviceNotConnected false. For any
                // other adapter, both GDI and DisplaysManager rotation must be visible.
                bool rotating = true;
                if (sGA.PRIRETIASpecific && (sGA.Active))
                {
                    if (sGA.UsabilityDisplaysManagerRotation.VisibleToPRIRETIA && (!sGA.DisplaysManagerInfo.OnDeviceNotConnected))
                    {
                        rotating = true;
                    }
                    else
                    {
                        rotating = false;
                    }
                }
                else
                {
                    rotating = sGA.UsabilityGDIRotation.VisibleToPRIRETIA && sGA.UsabilityDisplaysManagerRotation.VisibleToPRIRETIA;
                }

                if (rotating && (displaysManagerInfo != null) && (dmInfo != null))
                {
                    List<string> percentageTmp;
                    List<string> resolutionTmp;
                    List<string> depthTmp;
                    List<string> orientationTmp;
                    // All three start at -1, which makes FetchCurrentModeList compute the padding
                    // widths itself from the mode list.
                    int percentageIndex = -1;
                    int resolutionIndex = -1;
                    int depthIndex = -1;

                    // Current orientation from device.
                    modesGeneration.FetchCurrentModeList(dmInfo.ModeInfo, displaysManagerInfo.GetModeList(),
                        (((int)displaysManagerInfo.Mode.Control.Requested.Orientation == 270) || (displaysManagerInfo.Mode.Control.Requested.Orientation == Angle.Angle90)),
                        rotating,
                        ref percentageIndex, ref resolutionIndex, ref depthIndex,
                        out percentageTmp, out resolutionTmp, out depthTmp, out orientationTmp);

                    // Only the orientation output is used; the portrait flag and the other lists
                    // only shape resolution, depth and refresh text, which this method discards.
                    foreach (string orientationElement in orientationTmp)
                    {
                        allowableRotations.Add(modesGeneration.OrientationfromString(orientationElement));
                    }
                }
            }
            catch (Exception exception)
            {
                LogMessages.Exception(exception);
            }
            return allowableRotations;
        }

        /// <summary>
        /// Get the orientation enum from string
        /// </summary>
        /// <param name="input">Orientation data string</param>
        /// <returns>Orientation enum</returns>
        internal Angle OrientationfromString(string input)
        {
            // Input matching none of the four labels falls back to Angle.Zero.
            Angle result = Angle.Zero;
            try
            {
                if (Angle0 == input)
                {
                    result = Angle.Zero;
                }
                else if (Angle90 == input)
                {
                    result = Angle.Ninety;
                }
                else if (Angle180 == input)
                {
                    result = Angle.OneEighty;
                }
                else if (Angle270 == input)
                {
                    result = Angle.TwoSeventy;
                }
            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex);
            }
            return result;
        }
        #endregion

        // Desc- Build the different modelist based no current screen resolution
        // Parameters- display mode info,display mode list,rotation support or not(campus based)
        // Output- allowable modelist
        internal void FetchCurrentModeList(ModeInfo currentMode, ReadOnlyCollection<ModeInfo> modeList, bool isCurrModePortrait, 
                                           bool rotationSupport, ref int resXMaxLength, ref int resYMaxLength, ref int refreshMaxLength,
                                           out List<string> allowableRes, out List<string> allowableBpp, out List<string> allowableRefreshRate,
                                           out List<string> allowableOrientation)
        {
            // All four lists are created before the try, so the caller receives non-null lists
            // even if building stops partway and the exception is logged.
            allowableRes = new List<string>();
            allowableBpp = new List<string>();
            allowableRefreshRate = new List<string>();
            allowableOrientation = new List<string>();

            try
            {
                int len = 0;
                // Widths are computed only when all three are -1. Any other values are used
                // unchanged, so a caller can pass widths from an earlier call to keep the same
                // alignment.
                if ((-1 == resXMaxLength) && (-1 == resYMaxLength) && (-1 == refreshMaxLength))
                {
                    GetMinMaxResXYRefreshWidths(currentMode.XRes, currentMode.YRes, currentMode.RefreshRate, modeList, ref resXMaxLength, ref resYMaxLength, ref refreshMaxLength);
                }

                List<ModeInfo> tmpModeList = new List<ModeInfo>();

                /* Build the modelist */
                int i;
                ModeInfo tmpModeInfo;
                for (i = 0; i < modeList.Count; i++)
                {
                    tmpModeInfo = modeList[i];

                    // len counts how many of four attributes differ from the current mode:
                    // resolution (X and Y together), colour depth, refresh rate with its mode
                    // flag, and orientation. A mode is kept only when exactly one differs. For
                    // example, with current 1920x1080, 32 bpp, 60 Hz, the mode 1280x720/32/60 is
                    // kept, 1280x720/16/60 is not, and an identical mode (len 0) is not.
                    if ((currentMode.XRes != tmpModeInfo.XRes) || (currentMode.YRes != tmpModeInfo.YRes))
                    {
                        len++;
                    }

                    if (currentMode.ColourDepth != tmpModeInfo.ColourDepth)
                    {
                        len++;
                    }

                    if (currentMode.RefreshRate != tmpModeInfo.RefreshRate || currentMode.ModeFlag != tmpModeInfo.ModeFlag)
                    {
                        len++;
                    }
                    // Without rotation support, orientation is not compared, so a mode differing
                    // only in orientation counts as identical and is dropped.
                    if (rotationSupport && (currentMode.Orientation != tmpModeInfo.Orientation))
                    {
                        len++;
                    }

                    if (1 == len)
                    {
                        tmpModeList.Add(tmpModeInfo);
                    }
                    // Reset so each mode is counted from zero.
                    len = 0;
                }

                int j = 0;
                string tmpString = "";

                // Each attribute is formatted and added only if its exact text is not already
                // present, so each list holds distinct strings in first-seen order until sorted.
                for (j = 0; j < tmpModeList.Count; j++)
                {
                    tmpString = BuildResolutionStrings(tmpModeList[j].XRes, tmpModeList[j].YRes, resXMaxLength, resYMaxLength, isCurrModePortrait);
                    if (!allowableRes.Contains(tmpString))
                    {
                        allowableRes.Add(tmpString);
                    }

                    tmpString = BuildBppStrings(tmpModeList[j].ColourDepth);
                    if (false == allowableBpp.Contains(tmpString))
                    {
                        allowableBpp.Add(tmpString);
                    }

                    tmpString = BuildRefreshRateStrings(tmpModeList[j].RefreshRate, refreshMaxLength, tmpModeList[j].ModeFlag);
                    if (false == allowableRefreshRate.Contains(tmpString))
                    {
                        allowableRefreshRate.Add(tmpString);
                    }
                    if (rotationSupport)
                    {
                        tmpString = BuildOrientationStrings(tmpModeList[j].Orientation);
                        if (false == allowableOrientation.Contains(tmpString))
                        {
                            allowableOrientation.Add(tmpString);
                        }
                    }
                }

                // The current mode's values are appended last so each list contains the current
                // setting even when no single-change mode exists. Orientation is added whether or
                // not rotationSupport is set, so allowableOrientation always holds at least the
                // current angle's text.
                tmpString = BuildResolutionStrings(currentMode.XRes, currentMode.YRes, resXMaxLength, resYMaxLength, isCurrModePortrait);
                if (false == allowableRes.Contains(tmpString))
                {
                    allowableRes.Add(tmpString);
                }

                tmpString = BuildBppStrings(currentMode.ColourDepth);
                if (false == allowableBpp.Contains(tmpString))
                {
                    allowableBpp.Add(tmpString);
                }

                tmpString = BuildRefreshRateStrings(currentMode.RefreshRate, refreshMaxLength, currentMode.ModeFlag);
                if (false == allowableRefreshRate.Contains(tmpString))
                {
                    allowableRefreshRate.Add(tmpString);
                }

                tmpString = BuildOrientationStrings(currentMode.Orientation);
                if (false == allowableOrientation.Contains(tmpString))
                {
                    allowableOrientation.Add(tmpString);
                }

                // Only the resolution and refresh lists are sorted. Padding gives each number the
                // same width, so entries compare column by column. Depth and orientation keep
                // insertion order, with the current value last unless it appeared earlier.
                allowableRes.Sort();
                allowableRefreshRate.Sort();
            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex);
            }
        }
    }
}
