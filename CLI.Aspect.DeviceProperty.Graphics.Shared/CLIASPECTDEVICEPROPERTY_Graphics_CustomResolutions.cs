/*
 * Holds one custom display mode as a mutable value type and converts it to and from a text block
 * of "Key=value" lines, plus a list of such modes that converts to and from blocks separated by a
 * blank line. DisplayCustomMode.ToString writes every field under a fixed key, and its TryParse
 * reads those keys back in any order. CustomResolutionList.ToString joins each mode's text with
 * "\n\n", and its TryParse splits on that same marker and hands each piece to
 * DisplayCustomMode.TryParse. The list creates its backing List lazily behind an Initialized flag,
 * because a default struct leaves it null, and several members call Initialize before touching it.
 * Mode equality compares only some fields, and list equality is built on it by membership, so
 * order inside a list does not count.
 */
using VELVIVEX.LOG.Foundation;
using System;
using System.Collections.Generic;
using System.Text;

namespace VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Shared
{
    [Serializable]
    public struct DisplayCustomMode
    {
        //ID of displaymodes
        private const string Height_Name = "Height";
        private const string Width_Name = "Width";
        private const string MinResolution_Name = "MinimumResolution";
        private const string MaxResolution_Name = "MaximumResolution";
        private const string ModeType_Name = "ScanType";
        private const string RefreshRate_Name = "RefreshRate";
        private const string MinRefreshRate_Name = "MinimumRefreshRate";
        private const string MaxRefreshRate_Name = "MaximumRefreshRate";
        private const string TimingStandard_Name = "TimingStandard";
        private const string TimingFlags_Name = "TimingFlags";
        private const string HTotal_Name = "HTotal";
        private const string HDisplay_Name = "HDisplay";
        private const string HFrontPorch_Name = "HFrontPorch";
        private const string HSyncWidth_Name = "HSyncWidth";
        private const string HPolarity_Name = "HPolarity";
        private const string VTotal_Name = "VTotal";
        private const string VDisplay_Name = "VDisplay";
        private const string VFrontPorch_Name = "VFrontPorch";
        private const string VSyncWidth_Name = "VSyncWidth";
        private const string VPolarity_Name = "VPolarity";
        private const string PixelClock_Name = "PixelClock";
        private const string MinPixelClock_Name = "MinimumPixelClock";
        private const string MaxPixelClock_Name = "MaximumPixelClock";
        private const string ModeState_Name = "ModeState";
        private const string Recalculate_Name = "Recalculate";

        /// <summary>
        /// These are public mutable fields, and because this is a struct, assigning it or passing
        /// it by value copies all of them, so edits to a copy do not reach the original.
        /// </summary>
        public int Width;
        public int Height;
        public int MinResolution;
        public int MaxResolution;
        public MODESCANTYPE ScanType;
        public int RefreshRate;
        public int MinRefreshRate;
        public int MaxRefreshRate;
        public TIMINGSTANDARD TimingStandard;
        /// <summary>
        /// The timing fields are Int16, so TryParse rejects any number outside -32768 to 32767; for
        /// example "HTotal=40000" makes Int16.TryParse return false, which ends parsing.
        /// </summary>
        public Int16 TimingFlags;
        public Int16 HTotal;
        public Int16 HDisplay;
        public Int16 HFrontPorch;
        public Int16 HSyncWidth;
        public POLARITY HPolarity;
        public Int16 VTotal;
        public Int16 VDisplay;
        public Int16 VFrontPorch;
        public Int16 VSyncWidth;
        public POLARITY VPolarity;
        public Int32 PixelClock;
        public Int32 MinPixelClock;
        public Int32 MaxPixelClock;
        public MODESTATE ModeState;
        /// <summary>
        /// Recalculate is forced to false by the full constructor and is only carried over by the
        /// copy constructor, CloneInfo or TryParse.
        /// </summary>
        public bool Recalculate;
        /// <summary>
        /// ToString joins key and value with this character, but TryParse splits on a literal '='
        /// instead, so the two must stay the same character for text to round-trip.
        /// </summary>
        private const char Seperator = '=';

        /// <summary>
        /// DisplayCustomMode constructor
        /// </summary>
        /// <param name="width">width in pixels</param>
        /// <param name="height">height in pixels</param>
        /// <param name="minResolution">minimum resolution in pixels</param>
        /// <param name="maxResolution">maximum resolution in pixels</param>
        /// <param name="modeType">UNKNOWN, INTERLACED, PROGRESSIVE</param>
        /// <param name="refreshRate">refresh rate in Hz</param>
        /// <param name="minRefreshRate">minimum refresh rate in Hz</param>
        /// <param name="maxRefreshRate">maximum refresh rate in Hz</param>
        /// <param name="hPolarity">positive or negative</param>
        /// <param name="vPolarity">positive or negative</param>
        /// <param name="pixelClock">current pixel clock in multiples of 1000 Hz (kHz)</param>
        /// <param name="minPixelClock">minimum pixel clock in multiples of 1000 Hz (kHz)</param>
        /// <param name="maxPixelClock">maximum pixel clock in multiples of 1000 Hz (kHz)</param>
        public DisplayCustomMode(int width,
            int height,
            int minResolution,
            int maxResolution,
            MODESCANTYPE modeType,
            int refreshRate,
            int minRefreshRate,
            int maxRefreshRate,
            TIMINGSTANDARD timingStandard,
            Int16 timingFlags,
            Int16 hTotal,
            Int16 hDisplay,
            Int16 hFrontPorch,
            Int16 hSyncWidth,
            POLARITY hPolarity,
            Int16 vTotal,
            Int16 vDisplay,
            Int16 vFrontPorch,
            Int16 vSyncWidth,
            POLARITY vPolarity,
            Int32 pixelClock,
            Int32 minPixelClock,
            Int32 maxPixelClock,
            MODESTATE editedMode)
        {
	        // Assigns each field from its parameter; Recalculate has no parameter and starts
	        // false.
	        Width= width;
	        Height = height;
	        MinResolution = minResolution;
	        MaxResolution = maxResolution;
	        ScanType = modeType;
	        RefreshRate = refreshRate;
            MinRefreshRate = minRefreshRate;
            MaxRefreshRate = maxRefreshRate;
	        TimingStandard = timingStandard;
	        TimingFlags = timingFlags;
	        HTotal = hTotal;
	        HDisplay = hDisplay;
	        HFrontPorch = hFrontPorch;
	        HSyncWidth = hSyncWidth;
	        HPolarity = hPolarity;
	        VTotal = vTotal;
	        VDisplay = vDisplay;
	        VFrontPorch = vFrontPorch;
	        VSyncWidth = vSyncWidth;
	        VPolarity = vPolarity;
	        PixelClock = pixelClock;
            MinPixelClock = minPixelClock;
            MaxPixelClock = maxPixelClock;
	        ModeState = editedMode;
            Recalculate = false;
        }

        /// <summary>
        /// Copies all twenty-five fields of another mode, including Recalculate, which the full
        /// constructor cannot set.
        /// </summary>
        public DisplayCustomMode(DisplayCustomMode displayMode)
        {
            Width = displayMode.Width;
            Height = displayMode.Height;
            MinResolution = displayMode.MinResolution;
            MaxResolution = displayMode.MaxResolution;
            ScanType = displayMode.ScanType;
            RefreshRate = displayMode.RefreshRate;
            MinRefreshRate = displayMode.MinRefreshRate;
            MaxRefreshRate = displayMode.MaxRefreshRate;
            TimingStandard = displayMode.TimingStandard;
            TimingFlags = displayMode.TimingFlags;
            HTotal = displayMode.HTotal;
            HDisplay = displayMode.HDisplay;
            HFrontPorch = displayMode.HFrontPorch;
            HSyncWidth = displayMode.HSyncWidth;
            HPolarity = displayMode.HPolarity;
            VTotal = displayMode.VTotal;
            VDisplay = displayMode.VDisplay;
            VFrontPorch = displayMode.VFrontPorch;
            VSyncWidth = displayMode.VSyncWidth;
            VPolarity = displayMode.VPolarity;
            PixelClock = displayMode.PixelClock;
            MinPixelClock = displayMode.MinPixelClock;
            MaxPixelClock = displayMode.MaxPixelClock;
            ModeState = displayMode.ModeState;
            Recalculate = displayMode.Recalculate;
        }


        /// <summary>
        /// Overwrites this mode's fields in place with those of another mode; called on a copy,
        /// such as an element read through a List indexer, it changes only that copy and not the
        /// stored element.
        /// </summary>
        public void CloneInfo(DisplayCustomMode displayMode)
        {
            Width = displayMode.Width;
            Height = displayMode.Height;
            MinResolution = displayMode.MinResolution;
            MaxResolution = displayMode.MaxResolution;
            ScanType = displayMode.ScanType;
            RefreshRate = displayMode.RefreshRate;
            MinRefreshRate = displayMode.MinRefreshRate;
            MaxRefreshRate = displayMode.MaxRefreshRate;
            TimingStandard = displayMode.TimingStandard;
            TimingFlags = displayMode.TimingFlags;
            HTotal = displayMode.HTotal;
            HDisplay = displayMode.HDisplay;
            HFrontPorch = displayMode.HFrontPorch;
            HSyncWidth = displayMode.HSyncWidth;
            HPolarity = displayMode.HPolarity;
            VTotal = displayMode.VTotal;
            VDisplay = displayMode.VDisplay;
            VFrontPorch = displayMode.VFrontPorch;
            VSyncWidth = displayMode.VSyncWidth;
            VPolarity = displayMode.VPolarity;
            PixelClock = displayMode.PixelClock;
            MinPixelClock = displayMode.MinPixelClock;
            MaxPixelClock = displayMode.MaxPixelClock;
            ModeState = displayMode.ModeState;
            Recalculate = displayMode.Recalculate;
        }

        /// <summary>
        /// equals
        /// </summary>
        /// <param name="obj">obj</param>
        /// <returns>success</returns>
        public override bool Equals(object obj)
        {
            // Only a boxed DisplayCustomMode can compare equal; null or any other type, even one
            // with matching fields, gives false.
            if (null == obj || obj.GetType() != typeof(DisplayCustomMode))
            {
                return false;
            }

            var ccmobj = (DisplayCustomMode) obj;
            // The minimum and maximum resolution, refresh rate and pixel clock are not compared,
            // so two modes that differ only in those six fields are equal, and the == operator and
            // list equality inherit this.
            return   Height == ccmobj.Height
                  && Width == ccmobj.Width
                  && ScanType == ccmobj.ScanType
                  && RefreshRate == ccmobj.RefreshRate
                  && TimingStandard == ccmobj.TimingStandard
                  && TimingFlags == ccmobj.TimingFlags
                  && HTotal == ccmobj.HTotal
                  && HDisplay == ccmobj.HDisplay
                  && HFrontPorch == ccmobj.HFrontPorch
                  && HSyncWidth == ccmobj.HSyncWidth
                  && HPolarity == ccmobj.HPolarity
                  && VTotal == ccmobj.VTotal
                  && VDisplay == ccmobj.VDisplay
                  && VFrontPorch == ccmobj.VFrontPorch
                  && VSyncWidth == ccmobj.VSyncWidth
                  && VPolarity == ccmobj.VPolarity
                  && PixelClock == ccmobj.PixelClock
                  && ModeState == ccmobj.ModeState
                  && Recalculate == ccmobj.Recalculate;
        }

        /// <summary>
        /// GEtHashCode
        /// </summary>
        /// <returns>HashCode</returns>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// ToString
        /// </summary>
        /// <returns>string </returns>
        public override string ToString()
        {
            // Writes one line per field as the key, '=', then the value, in a fixed order, with
            // enums written by their ToString (the member name, or the number for an undefined
            // value) and Recalculate as "True" or "False". AppendLine ends each line with
            // Environment.NewLine, so for example a mode 1920 wide starts with "Width=1920".
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("{0}{1}", Width_Name, Seperator);
            sb.AppendLine(Width.ToString());

            sb.AppendFormat("{0}{1}", Height_Name, Seperator);
            sb.AppendLine(Height.ToString());

            sb.AppendFormat("{0}{1}", MinResolution_Name, Seperator);
            sb.AppendLine(MinResolution.ToString());

            sb.AppendFormat("{0}{1}", MaxResolution_Name, Seperator);
            sb.AppendLine(MaxResolution.ToString());

            sb.AppendFormat("{0}{1}", ModeType_Name, Seperator);
            sb.AppendLine(ScanType.ToString());

            sb.AppendFormat("{0}{1}", RefreshRate_Name, Seperator);
            sb.AppendLine(RefreshRate.ToString());

            sb.AppendFormat("{0}{1}", MinRefreshRate_Name, Seperator);
            sb.AppendLine(MinRefreshRate.ToString());

            sb.AppendFormat("{0}{1}", MaxRefreshRate_Name, Seperator);
            sb.AppendLine(MaxRefreshRate.ToString());

            sb.AppendFormat("{0}{1}", TimingStandard_Name, Seperator);
            sb.AppendLine(TimingStandard.ToString());

            sb.AppendFormat("{0}{1}", TimingFlags_Name, Seperator);
            sb.AppendLine(TimingFlags.ToString());

            sb.AppendFormat("{0}{1}", HTotal_Name, Seperator);
            sb.AppendLine(HTotal.ToString());

            sb.AppendFormat("{0}{1}", HDisplay_Name, Seperator);
            sb.AppendLine(HDisplay.ToString());

            sb.AppendFormat("{0}{1}", HFrontPorch_Name, Seperator);
            sb.AppendLine(HFrontPorch.ToString());

            sb.AppendFormat("{0}{1}", HSyncWidth_Name, Seperator);
            sb.AppendLine(HSyncWidth.ToString());

            sb.AppendFormat("{0}{1}", HPolarity_Name, Seperator);
            sb.AppendLine(HPolarity.ToString());

            sb.AppendFormat("{0}{1}", VTotal_Name, Seperator);
            sb.AppendLine(VTotal.ToString());

            sb.AppendFormat("{0}{1}", VDisplay_Name, Seperator);
            sb.AppendLine(VDisplay.ToString());

            sb.AppendFormat("{0}{1}", VFrontPorch_Name, Seperator);
            sb.AppendLine(VFrontPorch.ToString());

            sb.AppendFormat("{0}{1}", VSyncWidth_Name, Seperator);
            sb.AppendLine(VSyncWidth.ToString());

            sb.AppendFormat("{0}{1}", VPolarity_Name, Seperator);
            sb.AppendLine(VPolarity.ToString());

            sb.AppendFormat("{0}{1}", PixelClock_Name, Seperator);
            sb.AppendLine(PixelClock.ToString());

            sb.AppendFormat("{0}{1}", MinPixelClock_Name, Seperator);
            sb.AppendLine(MinPixelClock.ToString());

            sb.AppendFormat("{0}{1}", MaxPixelClock_Name, Seperator);
            sb.AppendLine(MaxPixelClock.ToString());

            sb.AppendFormat("{0}{1}", ModeState_Name, Seperator);
            sb.AppendLine(ModeState.ToString());

            sb.AppendFormat("{0}{1}", Recalculate_Name, Seperator);
            sb.AppendLine(Recalculate.ToString());

            return sb.ToString();
        }

        /// <summary>
        /// Builds a mode from text in ToString's format, reading lines in any order; fields whose
        /// keys never appear keep their default of zero or false.
        /// </summary>
        public static bool TryParse(string s, out DisplayCustomMode result)
        {
            // Starts false, so text with no usable line, such as an empty string, returns false.
            bool bSuccess = false;
            result = new DisplayCustomMode();

            try
            {
                string[] splitFlags = new[] { "\n" };
                // Every space is removed and lines are split on "\n" only, so "Width = 1920" reads
                // the same as "Width=1920".
                string[] lines = s.Replace(" ", string.Empty).Split(splitFlags, StringSplitOptions.None);

                // Shared out target for the enum cases other than ScanType.
                int iValue = -1;

                for (int i = 0; i < lines.Length; ++i)
                {
                    // Splitting on '=' must give exactly two parts; a line with no '=' or more
                    // than one, such as a blank line or "A=B=C", is skipped and leaves bSuccess as
                    // it was.
                    string[] items = lines[i].Split(new[] { '=' });

                    if (2 != items.Length)
                    {
                        continue;
                    }
                    // A key that matches no case also leaves bSuccess unchanged, so an unknown key
                    // met before any known one stops the loop with false, while one met later is
                    // passed over.
                    switch (items[0])
                    {
                        case Height_Name:
                            // TryParse writes straight into the result's field through out, and on
                            // failure it stores zero and returns false.
                            bSuccess = Int32.TryParse(items[1], out result.Height);
                            break;
                        case Width_Name:
                            bSuccess = Int32.TryParse(items[1], out result.Width);
                            break;
                        case MinResolution_Name:
                            bSuccess = Int32.TryParse(items[1], out result.MinResolution);
                            break;
                        case MaxResolution_Name:
                            bSuccess = Int32.TryParse(items[1], out result.MaxResolution);
                            break;
                        // Enum fields are read by member name or as integers and cast without
                        // checking that the value is a defined member.
                        case ModeType_Name:
                            int modeType = -1;
                            bSuccess = TryParseEnumValue<MODESCANTYPE>(items[1], out modeType);
                            result.ScanType = (MODESCANTYPE) modeType;
                            break;
                        case RefreshRate_Name:
                            bSuccess = Int32.TryParse(items[1], out result.RefreshRate);
                            break;
                        case MinRefreshRate_Name:
                            bSuccess = Int32.TryParse(items[1], out result.MinRefreshRate);
                            break;
                        case MaxRefreshRate_Name:
                            bSuccess = Int32.TryParse(items[1], out result.MaxRefreshRate);
                            break;
                        case TimingStandard_Name:
                            bSuccess = TryParseEnumValue<TIMINGSTANDARD>(items[1], out iValue);
                            result.TimingStandard = (TIMINGSTANDARD)iValue;
                            break;
                        case TimingFlags_Name:
                            bSuccess = Int16.TryParse(items[1], out result.TimingFlags);
                            break;
                        case HTotal_Name:
                            bSuccess = Int16.TryParse(items[1], out result.HTotal);
                            break;
                        case HDisplay_Name:
                            bSuccess = Int16.TryParse(items[1], out result.HDisplay);
                            break;
                        case HFrontPorch_Name:
                            bSuccess = Int16.TryParse(items[1], out result.HFrontPorch);
                            break;
                        case HSyncWidth_Name:
                            bSuccess = Int16.TryParse(items[1], out result.HSyncWidth);
                            break;
                        case HPolarity_Name:
                            bSuccess = TryParseEnumValue<POLARITY>(items[1], out iValue);
                            result.HPolarity = (POLARITY)iValue;
                            break;
                        case VTotal_Name:
                            bSuccess = Int16.TryParse(items[1], out result.VTotal);
                            break;
                        case VDisplay_Name:
                            bSuccess = Int16.TryParse(items[1], out result.VDisplay);
                            break;
                        case VFrontPorch_Name:
                            bSuccess = Int16.TryParse(items[1], out result.VFrontPorch);
                            break;
                        case VSyncWidth_Name:
                            bSuccess = Int16.TryParse(items[1], out result.VSyncWidth);
                            break;
                        case VPolarity_Name:
                            bSuccess = TryParseEnumValue<POLARITY>(items[1], out iValue);
                            result.VPolarity = (POLARITY)iValue;
                            break;
                        case PixelClock_Name:
                            bSuccess = Int32.TryParse(items[1], out result.PixelClock);
                            break;
                        case MinPixelClock_Name:
                            bSuccess = Int32.TryParse(items[1], out result.MinPixelClock);
                            break;
                        case MaxPixelClock_Name:
                            bSuccess = Int32.TryParse(items[1], out result.MaxPixelClock);
                            break;
                        case ModeState_Name:
                            bSuccess = TryParseEnumValue<MODESTATE>(items[1], out iValue);
                            result.ModeState = (MODESTATE) iValue;

                            break;
                        case Recalculate_Name:
                            bSuccess = Boolean.TryParse(items[1], out result.Recalculate);
                            result.ModeState = (MODESTATE)iValue;

                            break;
                    };

                    // The first value that fails to parse ends the loop and the method returns
                    // false, while fields read before it stay set in result.
                    if (!bSuccess)
                    {
                        break;
                    }
                }
            }
            catch (ArgumentException ae)
            {
                // An ArgumentException, FormatException or OverflowException raised above is
                // logged together with the whole input text and becomes a false result.
                LogMessages.Exception(ae, "Error DisplayCustomMode string: " + s);
                bSuccess = false;
            }
            catch (FormatException fe)
            {
                LogMessages.Exception(fe, "Error parsing value in DisplayCustomMode string: " + s);
                bSuccess = false;
            }
            catch (OverflowException oe)
            {
                LogMessages.Exception(oe, "Error parsing value in DisplayCustomMode string: " + s);
                bSuccess = false;
            }

            return bSuccess;
        }

        /// <summary>
        /// Instance form of TryParse that ignores this mode's own values and only forwards the
        /// call.
        /// </summary>
        public bool TryParsing(string s, out DisplayCustomMode result)
        {
            return TryParse(s, out result);
        }

        /// <summary>
        /// Parses the text as a member of T with Enum.TryParse, case-sensitively, and returns its
        /// integer value; on failure value is 0, which the caller then casts to the enum.
        /// </summary>
        private static bool TryParseEnumValue<T>(string text, out int value) where T : struct
        {
            T parsed;
            bool ok = Enum.TryParse(text, out parsed);
            value = ok ? Convert.ToInt32(parsed) : 0;
            return ok;
        }

        /// <summary>
        /// == operator
        /// </summary>
        /// <param name="displayModeObj1">obj</param>
        /// <param name="displayModeObj2">obj</param>
        /// <returns>is == </returns>
        public static bool operator ==(DisplayCustomMode displayModeObj1, DisplayCustomMode displayModeObj2)
        {
            // Defers to Equals(object), which boxes the second operand, so == uses the same field
            // subset.
            return displayModeObj1.Equals(displayModeObj2);
        }

        /// <summary>
        /// !=
        /// </summary>
        /// <param name="displayModeObj1">obj</param>
        /// <param name="displayModeObj2">obj</param>
        /// <returns>is not</returns>
        public static bool operator !=(DisplayCustomMode displayModeObj1, DisplayCustomMode displayModeObj2)
        {
            // Returns exactly the negation of Equals.
            return !displayModeObj1.Equals(displayModeObj2);
        }
    }

    /// <summary>
    /// A list of modes wrapped in a struct; a default instance has no List yet and Initialized is
    /// false, and Initialize creates the list in place the first time it is needed.
    /// </summary>
    [Serializable]
    public struct CustomResolutionList :IEquatable<CustomResolutionList>
    {
        /// <summary>
        /// Null until Initialize or the copy constructor assigns it; members that read it directly
        /// rely on one of these having run.
        /// </summary>
        List<DisplayCustomMode> DisplayCustomModes_;
        /// <summary>
        /// The getter calls Initialize, which changes the struct itself, so reading this through a
        /// copy or through a readonly field creates the list only in that copy.
        /// </summary>
        public List<DisplayCustomMode> DisplayCustomModes 
        {
            get 
            {
                Initialize();
                return DisplayCustomModes_; 
            }
        }
        /// <summary>
        /// False in a default instance; the equality operators treat it as part of the value, not
        /// only as a flag for lazy creation.
        /// </summary>
        private bool Initialized;

        /// <summary>
        /// Builds a new List and adds each mode from the source, and since modes are structs each
        /// one is copied by value, so later changes to either list or to its elements do not reach
        /// the other. A source that was never initialized yields an empty, initialized list.
        /// </summary>
        public CustomResolutionList(CustomResolutionList customRes)
        {
            var newDCMs = new List<DisplayCustomMode>();
            if(customRes.DisplayCustomModes_ != null)
            {
                foreach(DisplayCustomMode dcm in customRes.DisplayCustomModes_)
                {
                    newDCMs.Add(dcm);
                }
            }
            DisplayCustomModes_ = newDCMs;
            Initialized = true;
        }

        /// <summary>
        /// Creates the empty list only once; later calls keep the existing list and its modes.
        /// </summary>
        public void Initialize()
        {
            if (false == Initialized)
            {
                DisplayCustomModes_ = new List<DisplayCustomMode>();
                Initialized = true;
            }
        }

        /// <summary>
        /// Hashes to the mode count, so lists that Equals calls equal, which must have the same
        /// count, get the same hash; for example any two lists of three modes share hash 3.
        /// </summary>
        public override int GetHashCode()
        {
            if (false == Initialized)
            {
                Initialize();
            }
            return DisplayCustomModes_.Count;
        }

        /// <summary>
        /// Appends each mode's text followed by "\n\n", the marker TryParse splits on; an empty
        /// list gives an empty string.
        /// </summary>
        public override string ToString()
        {
            if (false == Initialized)
            {
                Initialize();
            }
            string returnString = "";
            foreach (DisplayCustomMode dcm in DisplayCustomModes_)
            {
                returnString += dcm.ToString() + "\n\n";
            }
            return returnString;
        }

        /// <summary>
        /// Instance method whose result does not depend on this list; it splits the text into mode
        /// blocks and parses each with DisplayCustomMode.TryParse.
        /// </summary>
        public bool TryParse(string s, out CustomResolutionList result)
        {
            result = new CustomResolutionList();
            try
            {
                //split into constituent custom resolutions first
                string[] modesPassed = s.Split(new[] {"\n\n"}, StringSplitOptions.RemoveEmptyEntries);

                foreach (string modeString in modesPassed)
                {
                    if (string.IsNullOrWhiteSpace(modeString))
                    {
                        continue;
                    }
                    var parsedMode = new DisplayCustomMode();
                    // One bad block discards every mode parsed so far and returns false with an
                    // empty list.
                    if (!DisplayCustomMode.TryParse(modeString, out parsedMode))
                    {
                        result = new CustomResolutionList();
                        return false;
                    }
                    // Reading DisplayCustomModes on the local result runs Initialize on it, so the
                    // first Add creates the list.
                    result.DisplayCustomModes.Add(parsedMode);
                    
                }

                // Text holding no modes, such as the empty string an empty list's ToString
                // produces, returns false, so an empty list does not round-trip as success.
                if (result.DisplayCustomModes.Count > 0)
                {
                    return true;
                }

            }
            catch (NullReferenceException nre)
            {
                // A null s fails at Split and is reported here, after which the method returns
                // false.
                LogMessages.Exception(nre, "Error in CustomResolutions - cannot parse null string");
            }
            catch (ArgumentException ae)
            {
                LogMessages.Exception(ae, "Error splitting CustomResolutions string: " + s);
            }
            catch (FormatException fe)
            {
                LogMessages.Exception(fe, "Error parsing Int in CustomResolutions string: " + s);
            }
            catch (OverflowException oe)
            {
                LogMessages.Exception(oe, "Error parsing Int in CustomResolutions string: " + s);
            }

            return false;
        }

        /// <summary>
        /// Two lists are equal when both hold the same number of modes and each of cRes's modes is
        /// found in this list by DisplayCustomMode.Equals, in any order; for example [A, B] equals
        /// [B, A]. cRes is a copy, so initializing it does not change the caller's value.
        /// </summary>
        public bool Equals(CustomResolutionList cRes)
        {
            bool equal = false;
            //compare each
            Initialize();
            cRes.Initialize();
            if (cRes.DisplayCustomModes_.Count != this.DisplayCustomModes_.Count)
            {
                equal = false;
            }

            equal = cRes.DisplayCustomModes_.Count == this.DisplayCustomModes_.Count;
            foreach (DisplayCustomMode dcm in cRes.DisplayCustomModes_)
            {
                // The &= keeps the result false once any mode of cRes is not found.
                equal &= this.DisplayCustomModes_.Contains(dcm) &&
                         this.DisplayCustomModes_[this.DisplayCustomModes_.IndexOf(dcm)].Equals(dcm);
            }
            return equal;
        }

        /// <summary>
        /// Object form of the same membership check; it initializes only this list and requires obj
        /// to be a boxed CustomResolutionList.
        /// </summary>
        public override bool Equals(object obj)
        {
            bool equal = false;
            if (false == Initialized)
            {
                Initialize();
            }
            if (null == obj || typeof(CustomResolutionList) != obj.GetType())
            {
                return false;
            }
            var otherCustomRes = (CustomResolutionList)obj;

            if (otherCustomRes.DisplayCustomModes_.Count != this.DisplayCustomModes_.Count)
            {
                equal = false;
            }

            equal = otherCustomRes.DisplayCustomModes_.Count == this.DisplayCustomModes_.Count;
            foreach (DisplayCustomMode dcm in otherCustomRes.DisplayCustomModes_)
            {
                equal &= this.DisplayCustomModes_.Contains(dcm) &&
                         this.DisplayCustomModes_[this.DisplayCustomModes_.IndexOf(dcm)].Equals(dcm);
            }
            return equal;
        }

        /// <summary>
        /// Two never-initialized lists are equal without further checks, and an uninitialized list
        /// never equals an initialized one, even an empty one; for example
        /// default(CustomResolutionList) == new CustomResolutionList(default(CustomResolutionList))
        /// is false. Otherwise the result comes from Equals.
        /// </summary>
        public static bool operator ==(CustomResolutionList crs1, CustomResolutionList crs2)
        {
            if (false == crs1.Initialized && false == crs2.Initialized)
            {
                return true;
            }
            if (false == crs1.Initialized || false == crs2.Initialized)
            {
                return false;
            }

            return crs1.Equals(crs2);
        }
        /// <summary>
        /// Mirrors == case by case, so != is always its negation.
        /// </summary>
        public static bool operator !=(CustomResolutionList crs1, CustomResolutionList crs2)
        {
            if (!crs1.Initialized && !crs2.Initialized)
            {
                return false;
            }
            if (!crs1.Initialized || !crs2.Initialized)
            {
                return true;
            }

            return !crs1.Equals(crs2);
        }
    }
}
