/*
 * Defines the shared records for a display setup: which display numbers hang off each of two
 * controllers and how they are linked (MAPPINGINFO), a video mode (MODEINFO), and one controller's
 * full state (DM_INFO), plus the enums whose integer values these records store. MAPPINGINFO and
 * MODEINFO each write themselves as a "key:value;" profile string with ToString and read it back
 * with TryParse, which splits it through ProfileParser on semicolons, then colons, then commas.
 * Copy constructors and CloneInfo copy values into the receiver's own lists and objects, and
 * DM_INFO builds its copying and comparison on those MODEINFO and MAPPINGINFO methods.
 */
using System.Collections;
namespace VELVIVEX.DEM.Graphics.DisplaysManager.Shared
{
    /// <summary>
    /// The integer value, not the name, is what MAPPINGINFO.TryParse reads back from a profile
    /// string, so renumbering a member changes what stored strings mean; NotActive (-1) marks a
    /// mapping with no link.
    /// </summary>
    public enum MANNERISM // Order is important. Please use this order when add new mannerism
    {
        NotActive = -1,
        Single = 0,
        Extended,
        DualClone,
        SingleClone,
        VStretch,
        HStretch,
        SingleClone_DualClone,
        SingleClone_Extended,
        SingleClone_VStretch,
        SingleClone_HStretch,
    };
    
    public enum DisplayDetection
    {
        Automatic = 0, // Allow driver to detect new monitor during switching mode.
        Manual, // Monitor will not be detected after the mode switching, until an EXTERNAL_EVENT occurs.
    };
    
    [System.Serializable]
    public sealed class LINKINFO
    {
        /// <summary>
        /// -1 means no controller; MAPPINGINFO.TryParse sets 0 for the first slot and 1 for the
        /// second when that slot lists displays.
        /// </summary>
        public int controllerIndexFirst;
        public int controllerIndexSecond;
        public MANNERISM manner;        
    };

    [System.Serializable]
    public sealed class MAPPINGINFO
    {
       /// <summary>
       /// Entries are boxed ints; Equals and ToString cast each one to int, so an entry of another
       /// type throws InvalidCastException there.
       /// </summary>
       public ArrayList firstController; // each entry is a display number index
       public ArrayList secondController; // each entry is a display number index
       public ArrayList offConnectedDisplays; // display number index, which is disconnected
       public LINKINFO linkInfo;
       
       /// <summary>
       /// Starts with empty lists, both controller indices at -1 and manner NotActive.
       /// </summary>
       public MAPPINGINFO()
       {
           firstController = new ArrayList();
           secondController = new ArrayList();
           offConnectedDisplays = new ArrayList();
           linkInfo = new LINKINFO();
           EmptyInfo();
       }
       
       
       /// <summary>
       /// Fresh lists are made first so CloneInfo fills this object's own storage rather than
       /// sharing the source's; a null source throws NullReferenceException inside CloneInfo.
       /// </summary>
       public MAPPINGINFO(MAPPINGINFO mappinginfoIn)
       {
           firstController = new ArrayList();
           secondController = new ArrayList();
           offConnectedDisplays = new ArrayList();
           linkInfo = new LINKINFO();
           CloneInfo(mappinginfoIn);
       }
       
       public void EmptyInfo()
       {
            firstController.Clear();
            secondController.Clear();
            offConnectedDisplays.Clear();
            linkInfo.controllerIndexFirst = -1;
            linkInfo.controllerIndexSecond = -1;
            linkInfo.manner = MANNERISM.NotActive;            
       }
       
       public void CloneInfo(MAPPINGINFO mappinginfoIn)
       {
            // Without this check, clearing this object's lists would also clear the source,
            // leaving the copy empty.
            if (this == mappinginfoIn)
            {
                return;
            }

            int i=0;
            
            firstController.Clear();
            // Sorts the source list in place before copying, so both source and copy end in
            // ascending order; Equals compares entry by entry, so this is what makes the same
            // displays in different order compare equal.
            mappinginfoIn.firstController.Sort();
            for (i = 0; i < mappinginfoIn.firstController.Count ; i++)
            {
                firstController.Add(mappinginfoIn.firstController[i]);
            }                        

            secondController.Clear();
            mappinginfoIn.secondController.Sort();
            for (i = 0; i < mappinginfoIn.secondController.Count ; i++)
            {
                secondController.Add(mappinginfoIn.secondController[i]);
            }

            offConnectedDisplays.Clear();
            mappinginfoIn.offConnectedDisplays.Sort();
            for (i = 0; i < mappinginfoIn.offConnectedDisplays.Count ; i++)
            {
                offConnectedDisplays.Add(mappinginfoIn.offConnectedDisplays[i]);
            }

            linkInfo.controllerIndexFirst = mappinginfoIn.linkInfo.controllerIndexFirst;
            linkInfo.controllerIndexSecond = mappinginfoIn.linkInfo.controllerIndexSecond;
            linkInfo.manner = mappinginfoIn.linkInfo.manner;
       }
       
       /// <summary>
       /// Lists are compared position by position, so {1,2} and {2,1} differ unless both were
       /// sorted; disconnected displays count only when offConnectedChecked is true, and of the
       /// link info only the manner is compared. A null argument throws NullReferenceException.
       /// </summary>
       public bool Equals(MAPPINGINFO mappinginfoIn, bool offConnectedChecked)
       {
            int i;
            
            // Check first controller value.
            if (this.firstController.Count == mappinginfoIn.firstController.Count)
            {
                for (i = 0; i < mappinginfoIn.firstController.Count; i++)
                {
                    if ((int)(this.firstController[i]) != (int)(mappinginfoIn.firstController[i]))
                    {
                        return false;
                    }
                }
            }
            else
            {
                return false;
            }
            
            // Check second controller value.
            if (this.secondController.Count == mappinginfoIn.secondController.Count)
            {
                for (i = 0; i < mappinginfoIn.secondController.Count; i++)
                {
                    if ((int)(this.secondController[i]) != (int)(mappinginfoIn.secondController[i]))
                    {
                        return false;
                    }
                }
            }
            else
            {
                return false;
            }

            if (offConnectedChecked)
            {
                // Check  displays that is disconnected.
                if (this.offConnectedDisplays.Count == mappinginfoIn.offConnectedDisplays.Count)
                {
                    for (i = 0; i < mappinginfoIn.offConnectedDisplays.Count; i++)
                    {
                        if ((int)(this.offConnectedDisplays[i]) != (int)(mappinginfoIn.offConnectedDisplays[i]))
                        {
                            return false;
                        }
                    }
                }
                else
                {
                    return false;
                }
            }

            // Check link info.
            if (this.linkInfo.manner != mappinginfoIn.linkInfo.manner)
            {
                return false;
            }

            return true;
       }
       
       /// <summary>
       /// Writes only the two controller lists and the manner; offConnectedDisplays and the
       /// controller indices are left out. For first {1,2}, second empty and manner Extended the
       /// result is "1stControllerDevice:1,2;2ndControllerDevice:NIL;Manner(Extended):1;".
       /// </summary>
       public override string ToString()
       {
            string stringValue = "";            
            int i=0;
            int DisplayNum;
            
            //
            // Value is "1stControllerDevice:n;2ndControllerDevice:n"
            // Each n is a comma separated list of display numbers linked to the controller.
            //
            stringValue += "1stControllerDevice:";
            if (firstController.Count == 0)
            {
                stringValue += "NIL";
            }
            else
            {
                for (i = 0; i < firstController.Count; i++)
                {
                    DisplayNum = (int) firstController[i];
                    stringValue += DisplayNum.ToString();
                    
                    if (i != (firstController.Count - 1))
                    {
                        stringValue += ",";
                    }
                }
            }
            
            stringValue += ";";
            
            stringValue += "2ndControllerDevice:";
            if (secondController.Count == 0)
            {
                stringValue += "NIL";
            }
            else
            {
                for (i = 0; i < secondController.Count; i++)
                {
                    DisplayNum = (int) secondController[i];
                    stringValue += DisplayNum.ToString();
                    if (i != (secondController.Count - 1))
                    {
                        stringValue += ",";
                    }
                }
            }
            
            stringValue += ";";
            
            //
            // Value is "Manner(name):n"
            //
            stringValue += "Manner(";
            stringValue += this.linkInfo.manner.ToString();
            stringValue += "):";
            stringValue += ((int)(this.linkInfo.manner)).ToString();
            
            stringValue += ";";
            
            return stringValue;
       }

       /// <summary>
       /// Number of semicolon-separated segments ToString writes and TryParse requires.
       /// </summary>
       static readonly int NUM_FEATURES = 3;
       /// <summary>
       /// Returns false only when an exception is thrown, such as int.Parse on a non-numeric entry
       /// or a null string; result then keeps whatever was filled before the failure. A string that
       /// does not give exactly three non-empty segments still returns true with result left empty.
       /// </summary>
       public static bool TryParse( string s, out MAPPINGINFO result )
       {
           result = new MAPPINGINFO();
           try
           {
               ArrayList entire = new ArrayList();
               ArrayList tokens = new ArrayList();
               ArrayList number = new ArrayList();
               ProfileParser parser = new ProfileParser();
               int numnber;
               int position;
           
               // The trailing ';' written by ToString produces an empty piece that the parser
               // drops, so a well-formed string gives exactly three segments.
               parser.parseSemiColon(s, ref entire );

               if ( NUM_FEATURES == entire.Count )
               {
                   result.EmptyInfo();

                   // "1stControllerDevice:n"
                   parser.parseColon( (string) entire[0], ref tokens );
                   // The text before the colon is not checked, so segments are read by position;
                   // an empty list such as "1stControllerDevice:" splits to one token and is
                   // treated like NIL.
                   if ( 2 == tokens.Count ) 
                   {
                       if ("NIL" == (string)tokens[1] )
                       {
                           result.linkInfo.controllerIndexFirst = -1;
                       }
                       else
                       {
                           parser.parseComma( (string) tokens[1], ref number );
                           numnber = number.Count;
                           for ( position = 0; position < numnber; position++ )
                           {
                               result.firstController.Add( int.Parse(number[position] as string)  );
                           }
                     
                           // The index is fixed at 0 here and 1 for the second slot, whatever the
                           // text contains.
                           result.linkInfo.controllerIndexFirst = 0;
                       }
                   }
                   else
                   {
                       result.linkInfo.controllerIndexFirst = -1;   
                   }

                   // "2ndControllerDevice:n"
                   parser.parseColon( (string) entire[1], ref tokens );
                   if ( 2 == tokens.Count ) 
                   {
                       if ("NIL" == (string)tokens[1] )
                       {
                           result.linkInfo.controllerIndexSecond = -1;
                       }
                       else
                       {
                           parser.parseComma( (string) tokens[1], ref number );
                           numnber = number.Count;
                           for ( position = 0; position < numnber; position++ )
                           {
                               result.secondController.Add( int.Parse(number[position] as string)  );
                           }

                           result.linkInfo.controllerIndexSecond = 1;
                       }
                   }
                   else
                   {
                       result.linkInfo.controllerIndexSecond = -1;
                   }

                   // "Manner(name):n"
                   parser.parseColon( (string) entire[2], ref tokens );
                   if ( 2 == tokens.Count ) 
                   {
                       // Reads the number after the colon and ignores the name in parentheses, so
                       // "Manner(Extended):1" gives Extended; the cast does not check range, so an
                       // unlisted number is kept as is.
                       result.linkInfo.manner = (MANNERISM) int.Parse(tokens[1] as string);
                   }
                   else
                   {
                       result.linkInfo.manner = MANNERISM.NotActive;
                   }
               }
               entire.Clear();
               entire = null;
               tokens.Clear();
               tokens = null;
               number.Clear();
               number = null;
               parser = null;
               return true;
           }
           catch {}
           return false;
       }
    };

    /// <summary>
    /// Implicit values run 0 through 4 in declaration order, so inserting a member renumbers those
    /// after it.
    /// </summary>
    public enum OUTPUTTYPE // Order is important.
    {
        OUTPUTTYPE_UNKNOWN = 0,
        OUTPUTTYPE_COMPOSITE,
        OUTPUTTYPE_SVIDEO,
        OUTPUTTYPE_ANALOG,        
        OUTPUTTYPE_DIGITAL,        
    };

    [System.Serializable]
    public sealed class DISPLAYTYPE // Order is important.
    {
        /// <summary>
        /// Integer codes rather than an enum; NUM_DISPLAY_TYPE equals the count of the non-negative
        /// codes CRT through CV (0 to 4), and Generic (-1) lies outside that count.
        /// </summary>
        public static readonly int NUM_DISPLAY_TYPE = 5;
        public static readonly int Generic = -1;
        public static readonly int CRT = 0;
        public static readonly int TV = 1;
        public static readonly int LCD = 2;
        public static readonly int DFP = 3;
        public static readonly int CV = 4;
    };

    /// <summary>
    /// Values are degrees, written as numbers into MODEINFO profile strings (for example
    /// "Orientation:90") and cast back on parse.
    /// </summary>
    public enum ANGLES  // Order is important. Please use this order when add new angle
    {
        Landscape = 0,
        RotateRight = 90,
        Rotate180 = 180,
        RotateLeft = 270,
    };

    /// <summary>
    /// Powers of two so several can be combined in DisplayModeInfoDataStruct.supportRotationBit;
    /// each bit is 1 shifted left by the matching ANGLES degrees divided by 90, so RotateLeft,
    /// 270/90 = 3, gives 8.
    /// </summary>
    public enum ANGLESBITS // defines use flags
    {
        Landscape = 1,
        RotateRight = 2,
        Rotate180 = 4,
        RotateLeft = 8,
    };

    /// <summary>
    /// Values are bits per pixel; the casts from plain integers in CopyFromDEM and
    /// MODEINFO.TryParse accept any number, so 24 becomes an unnamed BPP value rather than failing.
    /// </summary>
    public enum BPP  // Order is important. Please use this order when add new colour depth
    {
        Low = 8,
        Medium = 16,
        High = 32
    };

    /// <summary>
    /// Plain-integer counterpart of MODEINFO used by CopyFromDEM and CopyToDEM; supportRotationBit
    /// has no MODEINFO field and neither method copies it.
    /// </summary>
    public struct DisplayModeInfoDataStruct
    {
        public int xRes;
        public int yRes;
        public int colourDepth;
        public int refreshRate;
        public int xPos;
        public int yPos;
        public int orientation;
        public int supportRotationBit; // use flag.
    };

    [System.Serializable]
    public sealed class MODEINFO
    {
        /// <summary>
        /// None of MODEINFO's methods read or write this field, so copies, parsed instances and
        /// comparisons leave it aside and it stays 0 unless set directly.
        /// </summary>
        public int DEMAdapterIndex;
        public int xRes;
        public int yRes;
        public BPP colourDepth;
        public int refreshRate;
        public int xPos;
        public int yPos;
        public ANGLES orientation;

        public MODEINFO()
        {
            EmptyInfo();
        }

        /// <summary>
        /// A null source makes CloneInfo return false, leaving every field at its default;
        /// colourDepth is then 0, not BPP.Low as EmptyInfo would set.
        /// </summary>
        public MODEINFO(MODEINFO modeInfoIn)
        {
            CloneInfo(modeInfoIn, true);
        }

        public void EmptyInfo()
        {
            xRes = 0;
            yRes = 0;
            colourDepth = BPP.Low;
            refreshRate = 0;
            xPos = 0;
            yPos = 0;
            orientation = ANGLES.Landscape;
        }

        /// <summary>
        /// Returns false and changes nothing for null; with posClone false the receiver keeps its
        /// own xPos and yPos and only resolution, depth, refresh rate and orientation are copied.
        /// </summary>
        public bool CloneInfo(MODEINFO modeinfoIn, bool posClone)
        {
            bool result = false;

            if (modeinfoIn != null)
            {
                this.xRes = modeinfoIn.xRes;
                this.yRes = modeinfoIn.yRes;
                this.colourDepth = modeinfoIn.colourDepth;
                this.refreshRate = modeinfoIn.refreshRate;
                this.orientation = modeinfoIn.orientation;
                if (posClone)
                {
                    this.xPos = modeinfoIn.xPos;
                    this.yPos = modeinfoIn.yPos;
                }
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Returns false for null; posCheck adds xPos and yPos to the compared fields.
        /// </summary>
        public bool Equals(MODEINFO modeinfoIn, bool posCheck)
        {
            bool result = false;

            if (modeinfoIn != null)
            {
                if ((this.xRes == modeinfoIn.xRes)
                    && (this.yRes == modeinfoIn.yRes)
                    && (this.colourDepth == modeinfoIn.colourDepth)
                    && (this.refreshRate == modeinfoIn.refreshRate)
                    && (this.orientation == modeinfoIn.orientation)                    
                    )
                {                
                    if (posCheck)
                    {
                        if((this.xPos == modeinfoIn.xPos)
                            && (this.yPos == modeinfoIn.yPos)
                            )
                        {
                            result = true;
                        }
                    }
                    else
                    {
                        result = true;
                    }
                }
                
            }
            return result;   

        }

        /// <summary>
        /// Casts colourDepth and orientation without checking that they name a member.
        /// </summary>
        public void CopyFromDEM(DisplayModeInfoDataStruct demModeInfo)
        {
            xRes = demModeInfo.xRes;
            yRes = demModeInfo.yRes;
            colourDepth = (BPP)demModeInfo.colourDepth;
            refreshRate = demModeInfo.refreshRate;
            xPos = demModeInfo.xPos;
            yPos = demModeInfo.yPos;
            orientation = (ANGLES)demModeInfo.orientation;
        }

        /// <summary>
        /// Writes into the caller's struct through ref; its supportRotationBit is left as it was.
        /// </summary>
        public void CopyToDEM(ref DisplayModeInfoDataStruct demModeInfo)
        {
            demModeInfo.xRes = xRes;
            demModeInfo.yRes = yRes;
            demModeInfo.colourDepth = (int)colourDepth;
            demModeInfo.refreshRate = refreshRate;
            demModeInfo.xPos = xPos;
            demModeInfo.yPos = yPos;
            demModeInfo.orientation = (int)orientation;
        }

        /// <summary>
        /// Number of segments ToString writes and TryParse requires.
        /// </summary>
        static readonly int NUM_FEATURES = 7;

        /// <summary>
        /// For 1024 by 768, High, 60, RotateRight at 0,0 this gives
        /// "Width:1024;Height:768;BPP:32;RefreshRate:60;Orientation:90;xPos:0;yPos:0;", with depth
        /// and orientation written as numbers.
        /// </summary>
        public override string ToString()
        {
            string stringValue = "";

            stringValue += "Width:";
            stringValue += xRes.ToString();
            stringValue += ";";

            stringValue += "Height:";
            stringValue += yRes.ToString();
            stringValue += ";";

            stringValue += "BPP:";
            stringValue += ((int)(this.colourDepth)).ToString();
            stringValue += ";";

            stringValue += "RefreshRate:";
            stringValue += refreshRate.ToString();
            stringValue += ";";

            stringValue += "Orientation:";
            stringValue += ((int)this.orientation).ToString();
            stringValue += ";";

            stringValue += "xPos:";
            stringValue += xPos.ToString();
            stringValue += ";";

            stringValue += "yPos:";
            stringValue += yPos.ToString();
            stringValue += ";";

            return stringValue;
        }

        /// <summary>
        /// Reads the integer after the colon of the segment at position into outputValue; a segment
        /// without exactly two colon-separated parts leaves outputValue unchanged, and the key
        /// before the colon is never checked.
        /// </summary>
        private static void writeProfileDataProperty(ProfileParser pparser, int position, ArrayList featureList, ref int outputValue)
        {
            ArrayList tokens = new ArrayList();
            pparser.parseColon((string)featureList[position], ref tokens);

            if (tokens.Count == 2)
                outputValue = int.Parse(tokens[1] as string);

            tokens.Clear();
            tokens = null;
        }

        /// <summary>
        /// Returns false only when an exception is thrown, such as a non-numeric value in
        /// int.Parse, with result holding the fields read so far; a string without exactly seven
        /// non-empty segments returns true with result at EmptyInfo values.
        /// </summary>
        public static bool TryParse( string s, out MODEINFO result )
        {
           result = new MODEINFO();
           try
           {
               ArrayList tokens = new ArrayList();
               ProfileParser parser = new ProfileParser();
           
               parser.parseSemiColon(s, ref tokens );

               if (NUM_FEATURES == tokens.Count)
               {                   
                   // Segments are read by position in the order ToString writes them, so changing
                   // the order in one method breaks the round trip.
                   writeProfileDataProperty(parser, 0, tokens, ref result.xRes);
                   writeProfileDataProperty(parser, 1, tokens, ref result.yRes);
                    // BPP and ANGLES fields cannot be passed as ref int, so they go through this
                    // temporary; if the BPP segment has no value, depth becomes 0.
                    int number = 0;
                    writeProfileDataProperty(parser, 2, tokens, ref number);
                    result.colourDepth = (BPP)number;
                    writeProfileDataProperty(parser, 3, tokens, ref result.refreshRate);
                    writeProfileDataProperty(parser, 4, tokens, ref number);
                    result.orientation = (ANGLES)number;
                    writeProfileDataProperty(parser, 5, tokens, ref result.xPos);
                    writeProfileDataProperty(parser, 6, tokens, ref result.yPos);
               }
               tokens.Clear();
               tokens = null;
               parser = null;
               return true;
           }
           catch {}
           return false;
       }
    };

    public enum PanningMode // Order is important. Please use this order when add new
    {
        NO_PANNING = 0,
        AT_LEAST_ONE_NO_PANNING,
        MAY_ALL_PANNING
    };
    /// <summary>
    /// One controller's state: adapter index, flags, and its own MODEINFO and MAPPINGINFO objects,
    /// which the constructors and CloneInfo never share with the source.
    /// </summary>
    [System.Serializable]
    public sealed class DM_INFO
    {
        //
        // Device information of individual display controller.
        //

        public int DEMAdapterIndex;
        public MODEINFO modeinfo;
        public MAPPINGINFO mappinginfo;
        public bool isActive;
        public bool isPrimary;
        public bool hasChanged;

        /// <summary>
        /// Copies the mode through the MODEINFO copy constructor, so a null mode gives default
        /// fields; the mapping starts empty.
        /// </summary>
        public DM_INFO(int demAdapterIndex_In, bool isActive_In, bool isPrimary_In, MODEINFO modeinfo_In, bool hasChanged_In)
        {
            DEMAdapterIndex = demAdapterIndex_In;
            isActive = isActive_In;
            isPrimary = isPrimary_In;
            modeinfo = new MODEINFO(modeinfo_In);
            mappinginfo = new MAPPINGINFO();
            hasChanged = hasChanged_In;
        }

        /// <summary>
        /// A null mappinginfo_In throws NullReferenceException from the MAPPINGINFO copy
        /// constructor.
        /// </summary>
        public DM_INFO(int demAdapterIndex_In, bool isActive_In, bool isPrimary_In,
                       MODEINFO modeinfo_In, MAPPINGINFO mappinginfo_In, bool hasChanged_In)
        {
            DEMAdapterIndex = demAdapterIndex_In;
            isActive = isActive_In;
            isPrimary = isPrimary_In;
            modeinfo = new MODEINFO(modeinfo_In);
            mappinginfo = new MAPPINGINFO(mappinginfo_In);
            hasChanged = hasChanged_In;
        }

        /// <summary>
        /// Each sub-object is rebuilt through its copy constructor, and cloning the mapping sorts
        /// the source's display lists in place.
        /// </summary>
        public DM_INFO(DM_INFO dm_info_In)
        {
            DEMAdapterIndex = dm_info_In.DEMAdapterIndex;
            isActive = dm_info_In.isActive;
            isPrimary = dm_info_In.isPrimary;
            modeinfo = new MODEINFO(dm_info_In.modeinfo);
            mappinginfo = new MAPPINGINFO(dm_info_In.mappinginfo);
            hasChanged = dm_info_In.hasChanged;
        }

        /// <summary>
        /// Copies into the existing modeinfo and mappinginfo objects, so references held to them
        /// stay valid; the result is always true, even when the source's modeinfo is null and the
        /// mode is left unchanged.
        /// </summary>
        public bool CloneInfo(DM_INFO dminfo_In)
        {
            bool result = true;
            DEMAdapterIndex = dminfo_In.DEMAdapterIndex;
            isActive = dminfo_In.isActive;
            isPrimary = dminfo_In.isPrimary;
            modeinfo.CloneInfo(dminfo_In.modeinfo, true);
            mappinginfo.CloneInfo(dminfo_In.mappinginfo);
            hasChanged = dminfo_In.hasChanged;
            return result;
        }

        /// <summary>
        /// DEMAdapterIndex is not compared; modePositionCheck and mappingOffConnectedCheck pass
        /// down to the sub-objects' Equals, and hasChangedChecked adds the hasChanged comparison.
        /// </summary>
        public bool Equals(DM_INFO dminfoIn, bool hasChangedChecked, bool modePositionCheck, bool mappingOffConnectedCheck)
        {
            bool result = false;

            if ((this.isActive == dminfoIn.isActive)
                && (this.isPrimary == dminfoIn.isPrimary)
                && (this.modeinfo.Equals(dminfoIn.modeinfo, modePositionCheck))
                && (this.mappinginfo.Equals(dminfoIn.mappinginfo, mappingOffConnectedCheck))
                )
            {
                result = true;        
            }

            if (hasChangedChecked)
            {
                if (result &&
                    (this.hasChanged != dminfoIn.hasChanged))
                {    
                    result = false;
                }
            }

            return result;   
        }
    };
}
