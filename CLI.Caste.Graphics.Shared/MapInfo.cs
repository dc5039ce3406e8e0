/*
 * Describes one SLS group as an ordered list of display identifiers, a Mannerism value and an SLS
 * map index, and converts it to and from a profile string. The struct creates its list lazily: a
 * default MapInfo has a null list and Initialized_ false, and members call Initialize before
 * touching the list. ToString writes three semicolon-separated sections (Device, ControllerGroup,
 * Manner), and TryParse with TryParseDeviceList reads the same sections back. Equality compares
 * display indices in order plus Manner only, and the hash uses Manner alone so equal values hash
 * alike. Copying a MapInfo by assignment shares its list reference, while the copy constructor
 * builds a new list.
 */
using System;
using System.Collections.Generic;
using System.Text;

using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Caste.Graphics.Shared
{
    /// <summary>
    /// A single display is the building bloack in SLS group, , which represent a SLS group
    /// MapInfo contains each displayInfo, their positioning in SLS group, and noof displays.
    /// </summary>
    [Serializable]
    public struct MapInfo
    {
        /// <summary>
        /// Null until Initialize runs or the DisplayIDList setter assigns a list.
        /// </summary>
        private List<DisplayIDInfo> DisplayIDList_;

        private Mannerism Manner_;

        private int SLSMapIndex_;

        /// <summary>
        /// False in default(MapInfo), which is how members detect that the list still has to be
        /// created.
        /// </summary>
        private bool Initialized_;

        /// <summary>
        /// Minimum number of semicolon-separated sections TryParse needs: Device, ControllerGroup
        /// and Manner.
        /// </summary>
        private static readonly int FeaturesCount = 3;

        /// <summary>
        /// The getter creates an empty list on first use, so callers get a list even from a default
        /// instance.
        /// </summary>
        public List<DisplayIDInfo> DisplayIDList
        {
            get
            {
                if (false == this.Initialized_)
                {
                    this.Initialize();
                }

                return this.DisplayIDList_;
            }
            // Assigning here sets Initialized_, so a later Initialize keeps the assigned list.
            set 
            {
                this.DisplayIDList_ = value;
                this.Initialized_ = true;
            }
        }

        public Mannerism Manner
        {
            get
            {
                return this.Manner_;
            }

            set
            {
                if (value != this.Manner_)
                {
                    this.Manner_ = value;
                }
            }
        }

        public int SLSMapIndex
        {
            get
            {
                return this.SLSMapIndex_;
            }

            set
            {
                if (value != this.SLSMapIndex_)
                {
                    this.SLSMapIndex_ = value;
                }
            }
        }

        /// <summary>
        /// Every field is assigned before CloneInfo is called, because a struct constructor may not
        /// call instance methods until all fields are set. The list is new, so the copy does not
        /// share its list with the source.
        /// </summary>
        public MapInfo(MapInfo mapinfo)
        {
            this.DisplayIDList_ = new List<DisplayIDInfo>();
            this.Manner_ = mapinfo.Manner;
            this.SLSMapIndex_ = mapinfo.SLSMapIndex;
            this.Initialized_ = true;

            this.CloneInfo(mapinfo);
        }

        /// <summary>
        /// Does nothing once initialized, so repeated calls keep the existing list and its entries.
        /// </summary>
        public void Initialize()
        {
            if (false == this.Initialized_)
            {
                this.DisplayIDList_ = new List<DisplayIDInfo>();
                this.Initialized_ = true;
            }
        }

        public void EmptyInfo()
        {
            if (false == this.Initialized_)
            {
               this.Initialize();
            }

            this.DisplayIDList_.Clear();
        }

        /// <summary>
        /// Replaces this list's entries with the source's entries, in order. If the source was
        /// never initialized, this list is left as it was, not cleared.
        /// </summary>
        public void CloneInfo(MapInfo mapInfo)
        {
            this.Initialize();

            if (mapInfo.Initialized_)
            {
                int i = 0;

                this.DisplayIDList_.Clear();
                for (i = 0; i < mapInfo.DisplayIDList_.Count; ++i)
                {
                    this.DisplayIDList_.Add(mapInfo.DisplayIDList_[i]);
                }
            }
        }

        /// <summary>
        /// Only another boxed MapInfo can compare equal; it is then compared through
        /// Equals(MapInfo, bool).
        /// </summary>
        public override bool Equals(object obj)
        {
            this.Initialize();

            bool ret = false;

            if (null != obj && this.GetType() == obj.GetType())
            {
                MapInfo o = (MapInfo)obj;

                ret = this.Equals(o, true);
            }

            return ret;
        }

        /// <summary>
        /// Returns false whenever the other instance is uninitialized, so two default MapInfo
        /// values are not equal. EDID, BDF and SLSMapIndex are not compared: displays [1,2] and
        /// [1,2] with the same Manner are equal, while [1,2] and [2,1] are not.
        /// </summary>
        public bool Equals(MapInfo mapInfo, bool offConnectedChecked)
        {
            if (false == mapInfo.Initialized_)
            {
                return false;
            }

            this.Initialize();

            int i = 0;

            if (this.DisplayIDList_.Count == mapInfo.DisplayIDList_.Count)
            {
                for (i = 0; i < mapInfo.DisplayIDList_.Count; ++i)
                {
                    if (this.DisplayIDList_[i].DisplayIndex != mapInfo.DisplayIDList_[i].DisplayIndex)
                    {
                        return false;
                    }
                }
            }
            else
            {
                return false;
            }            

            if (this.Manner != mapInfo.Manner)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// The hash is the Manner value, or 1 when Manner is 0; for example, Manner 3 gives 3. It
        /// stays consistent with Equals because equal instances have the same Manner.
        /// </summary>
        public override int GetHashCode()
        {
            this.Initialize();

            Int32 hash_code = 1;
            hash_code *= (0 != (int)this.Manner) ? (int)this.Manner : 1;
            return hash_code;
        }

        /// <summary>
        /// For one display with index 2, EDID abc and bus 0, device 2, function 0, this produces
        /// "Device:Index 2 EDID abc B 0 D 2 F 0;ControllerGroup:,;Manner:1;" when Manner is 1. An
        /// empty list writes "Device:NIL;".
        /// </summary>
        public override string ToString()
        {
            this.Initialize();
            StringBuilder ret = new StringBuilder();
            ret.Append("Device:");
            if (0 == DisplayIDList_.Count)
            {
                ret.Append("NIL;");
            }
            else
            {
                for (int i = 0; i < DisplayIDList_.Count; ++i)
                {
                    DisplayIDInfo diInfo = DisplayIDList_[i];
                    // Each display is written as ten space-separated tokens, which is the exact
                    // shape TryParseDeviceList accepts back. An EDID containing a space would
                    // therefore not parse.
                    ret.AppendFormat("Index {0} EDID {1} B {2} D {3} F {4}", diInfo.DisplayIndex, diInfo.EDID, diInfo.BDFInfo.BusNo, diInfo.BDFInfo.DeviceNo, diInfo.BDFInfo.FunctionNo);
                    if (i == (DisplayIDList_.Count - 1))
                    {
                        ret.Append(';');
                    }
                    else
                    {
                        ret.Append(',');
                    }
                }
            }

            ret.Append("ControllerGroup:");
            // The controller group is written with no data; TryParse only checks its label and
            // that it splits into two parts.
            ret.Append(",;");
            ret.AppendFormat("Manner:{0};", (int)Manner);

            return ret.ToString();
        }

        /// <summary>
        /// The result starts as an initialized empty MapInfo. When false is returned, it may
        /// already hold displays parsed before the failure.
        /// </summary>
        public static bool TryParse(string s, out MapInfo mapInfo)
        {
            mapInfo = new MapInfo();
            mapInfo.Initialize();

            List<String> mapInfoList = ProfileParser.Parse(ProfileParser.SemiColon, s);

            // If mapInfoList has less elements or less strings for mapInfo then return false
            if (mapInfoList.Count < FeaturesCount)
            {
                return false;
            }

            mapInfo.EmptyInfo();

            List<string> deviceInfoList = ProfileParser.Parse(ProfileParser.Colon, mapInfoList[0]);

            // If the first section is not labelled Device, the device list is skipped rather than
            // treated as an error, and parsing continues.
            if (deviceInfoList[0].Equals("Device"))
            {
                // The list is passed directly, so parsed displays are appended straight into the
                // result.
                if (false == TryParseDeviceList(deviceInfoList[1], mapInfo.DisplayIDList_))
                {
                    return false;
                }
            }

            List<string> controlGroupInfo = ProfileParser.Parse(ProfileParser.Colon, mapInfoList[1]);
            if (controlGroupInfo.Count != 2 || false == controlGroupInfo[0].Equals("ControllerGroup"))
            {
                return false;
            }

            List<string> mannerInfo = ProfileParser.Parse(ProfileParser.Colon, mapInfoList[2]);
            if (mannerInfo.Count == 2 && mannerInfo[0].Equals("Manner"))
            {
                int manner = int.MinValue;
                // Any integer is accepted and cast to Mannerism without a range check; only
                // non-numeric text fails.
                if (int.TryParse(mannerInfo[1], out manner))
                {
                    mapInfo.Manner = (Mannerism)manner;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Fills resultList from comma-separated display items; the text "NIL" means no displays
        /// and succeeds without adding any. An item is either a bare index such as "3", or ten
        /// labelled tokens such as "Index 2 EDID abc B 0 D 2 F 0". It stops at the first bad item
        /// and returns false, keeping the items already added.
        /// </summary>
        private static bool TryParseDeviceList(String s, List<DisplayIDInfo> resultList)
        {
            if (s.Equals("NIL"))
            {
                return true;
            }

            int integerValue = 0, intValue1 = 0;
            DisplayIDInfo displayIDInfo = new DisplayIDInfo();

            List<String> deviceInfoList = ProfileParser.Parse(ProfileParser.Comma, s);
            foreach (String deviceInfoElem in deviceInfoList)
            {
                // Each item starts from a new DisplayIDInfo, so no field of the previous item
                // carries over.
                displayIDInfo = new DisplayIDInfo();
                
                // Splitting with StringSplitOptions.None keeps empty tokens, so a doubled space
                // changes the token count and the item is rejected.
                string[] subSplitSring = deviceInfoElem.Split(new Char[]{' '}, StringSplitOptions.None);

                // A bare index leaves EDID and BDF at their defaults.
                if(1 == subSplitSring.Length)
                {
                    if (false ==int.TryParse(subSplitSring[0], out integerValue))
                    {
                        return false;
                    }
                    displayIDInfo.DisplayIndex = integerValue;
                }
                else if (10 == subSplitSring.Length)
                {
                    BDF bdfInfo = new BDF();

                    // Labels must sit at the even positions and values at the odd positions,
                    // exactly as ToString writes them.
                    if (false == (subSplitSring[0].Equals("Index") && subSplitSring[2].Equals("EDID") && subSplitSring[4].Equals("B")
                        && subSplitSring[6].Equals("D") && subSplitSring[8].Equals("F")))
                    {
                        return false;
                    }

                    if (false == int.TryParse(subSplitSring[1], out integerValue))
                    {
                        return false;
                    }

                    displayIDInfo.DisplayIndex = integerValue;

                    displayIDInfo.EDID = subSplitSring[3];

                    if (false == int.TryParse(subSplitSring[5], out intValue1))
                    {
                        return false;
                    }

                    bdfInfo.BusNo = intValue1;
                    
                    if (false == int.TryParse(subSplitSring[7], out intValue1))
                    {
                        return false;
                    }

                    bdfInfo.DeviceNo = intValue1;

                    if (false == int.TryParse(subSplitSring[9], out intValue1))
                    {
                        return false;
                    }

                    bdfInfo.FunctionNo = intValue1;
                    displayIDInfo.BDFInfo = bdfInfo;
                }
                else
                {
                    return false;
                }
                
                resultList.Add(displayIDInfo);
            }

            return true;
        }
    }
}
