/*
 * Holds a monitor's DDC and EDID flags, its current maximum resolution and refresh rate, and three
 * list strings, as a mutable value type that can be copied, compared, written out as text and read
 * back. ToString writes one "Key = Value" line per field. TryParse reverses this by stripping
 * every space, splitting on newlines and '=', and sending each key to the matching property
 * setter. The three-argument Equals can skip the mode fields when this side has DDC but no EDID,
 * while == and != always compare every field.
 */
using System;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.DeviceCRT.Graphics.Shared
{
    [Serializable]
    public struct MonitorAttr : IEquatable<MonitorAttr>
    {
        private bool _DDCSupported;
        private bool _EDID;
        private int _CurrentMaxResolution;
        private int _CurrentMaxRefreshRate;
        private string _MaxResolutionXList;
        private string _MaxResolutionYList;
        private string _MaxRefreshRateList;

        /// <summary>
        /// The list fields start as string.Empty here, but default(MonitorAttr) and the result
        /// TryParse starts from hold null in them, and null and "" are unequal under the == that
        /// Equals uses.
        /// </summary>
        public MonitorAttr(bool DDCSupported, bool EDID, int maxResolution, int maxRefreshRate)
        {
            this._DDCSupported = DDCSupported;
            this._EDID = EDID;
            this._CurrentMaxResolution = maxResolution;
            this._CurrentMaxRefreshRate = maxRefreshRate;
            this._MaxResolutionXList = string.Empty;
            this._MaxResolutionYList = string.Empty;
            this._MaxRefreshRateList = string.Empty;
        }

        public MonitorAttr(MonitorAttr monitorAttr)
        {
            this._DDCSupported = monitorAttr._DDCSupported;
            this._EDID = monitorAttr._EDID;
            this._CurrentMaxResolution = monitorAttr._CurrentMaxResolution;
            this._CurrentMaxRefreshRate = monitorAttr._CurrentMaxRefreshRate;
            this._MaxResolutionXList = monitorAttr._MaxResolutionXList;
            this._MaxResolutionYList = monitorAttr._MaxResolutionYList;
            this._MaxRefreshRateList = monitorAttr._MaxRefreshRateList;
        }

        public bool DDCSupported
        {
            get { return _DDCSupported; }
            set { _DDCSupported = value; }
        }
        
        public bool EDID
        {
            get { return _EDID; }
            set { _EDID = value; }
        }

        public int CurrentMaxResolution
        {
            get { return _CurrentMaxResolution; }
            set { _CurrentMaxResolution = value; }
        }

        public int CurrentMaxRefreshRate
        {
            get { return _CurrentMaxRefreshRate; }
            set { _CurrentMaxRefreshRate = value; }
        }

        public string MaxResolutionXList
        {
            get { return _MaxResolutionXList; }
            set { _MaxResolutionXList = value; }
        }

        public string MaxResolutionYList
        {
            get { return _MaxResolutionYList; }
            set { _MaxResolutionYList = value; }
        }

        public string MaxRefreshRateList
        {
            get { return _MaxRefreshRateList; }
            set { _MaxRefreshRateList = value; }
        }   
    
        /// <summary>
        /// Overwrites all seven fields in place; because this is a struct, calling it on a value
        /// returned by a property or held in a readonly field changes only a temporary copy.
        /// </summary>
        public void CloneInfo(MonitorAttr monitorAttr)
        {
            this._DDCSupported = monitorAttr._DDCSupported;
            this._EDID = monitorAttr._EDID;
            this._CurrentMaxResolution = monitorAttr._CurrentMaxResolution;
            this._CurrentMaxRefreshRate = monitorAttr._CurrentMaxRefreshRate;
            this._MaxResolutionXList = monitorAttr._MaxResolutionXList;
            this._MaxResolutionYList = monitorAttr._MaxResolutionYList;
            this._MaxRefreshRateList = monitorAttr._MaxRefreshRateList;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Booleans print as "True" or "False", the exact text TryParse compares against, and a
        /// null list field prints as empty text because string.Concat treats null as empty.
        /// </summary>
        public override string ToString()
        {
            return
                string.Concat
                (
                    "DDCSupported = ", (DDCSupported ? true.ToString() : false.ToString()), "\n",
                    "EDID = ", (EDID ? true.ToString() : false.ToString()), "\n",
                    "CurrentMaxResolution = ", this._CurrentMaxResolution.ToString(), "\n",
                    "CurrentMaxRefreshRate = ", this._CurrentMaxRefreshRate.ToString(), "\n",
                    "MaxResolutionXList = ", this._MaxResolutionXList, "\n",
                    "MaxResolutionYList = ", this._MaxResolutionYList, "\n",
                    "MaxRefreshRateList = ", this._MaxRefreshRateList
                );     
        }

        /// <summary>
        /// Instance method that ignores its receiver's fields and fills only result. Lines without
        /// exactly one '=' and unknown keys are skipped, and absent keys leave result at its
        /// default, so an empty string returns true with zeros, false and null lists. A null s
        /// throws NullReferenceException from Replace, which none of the catch blocks handle.
        /// </summary>
        public bool TryParse(string s, out MonitorAttr result)
        {
            result = new MonitorAttr();

            try
            {
                // Removing all spaces turns "EDID = True" into "EDID=True", but it also removes
                // any spaces inside the list values, so those read back without them.
                string[] strs = s.Replace(" ", string.Empty).Split('\n');
                foreach (string str in strs)
                {
                    string[] curr = str.Split('=');

                    // A value containing '=' splits into three or more parts, and its whole line
                    // is ignored rather than failing the parse.
                    if (curr.Length == 2)
                    {
                        switch (curr[0])
                        {
                            case "DDCSupported":
                                // Only the exact text "True" yields true; "true", "1" or a
                                // misspelling all give false without an error.
                                result.DDCSupported = (curr[1] == true.ToString()) ? true : false;
                                break;
                            case "EDID":
                                result.EDID = (curr[1] == true.ToString()) ? true : false;
                                break;
                            case "CurrentMaxResolution":
                                // int.Parse throws FormatException for text such as "abc" and
                                // OverflowException past int range, both caught below; fields set
                                // from earlier lines stay in result even though false is returned.
                                result.CurrentMaxResolution = int.Parse(curr[1]);
                                break;
                            case "CurrentMaxRefreshRate":
                                result.CurrentMaxRefreshRate = int.Parse(curr[1]);
                                break;
                            case "MaxResolutionXList":
                                result.MaxResolutionXList = curr[1];
                                break;
                            case "MaxResolutionYList":
                                result.MaxResolutionYList = curr[1];
                                break;
                            case "MaxRefreshRateList":
                                result.MaxRefreshRateList = curr[1];
                                break;
                        }
                    }
                }

                return true;
            }
            catch (System.ArgumentException e)
            {
                LogMessages.Exception(e, "Error splitting MonitorAttr string: " + s);
            }
            catch (System.FormatException e)
            {
                LogMessages.Exception(e, "Error parsing value in MonitorAttr string: " + s);
            }
            catch (System.OverflowException e)
            {
                LogMessages.Exception(e, "Error parsing value in MonitorAttr string: " + s);
            }

            return false;
        }

        /// <summary>
        /// Only a boxed MonitorAttr of exactly this type can match; it then gets the strict
        /// comparison.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null || obj.GetType() != typeof(MonitorAttr))
            {
                return false;
            }
            else return Equals((MonitorAttr)obj);
        }

        public bool Equals(MonitorAttr other)
        {
            return Equals(other, false);
        }

        /// <summary>
        /// Returns false whenever the EDID flags differ. If this instance has DDC, has no EDID and
        /// the flag is set, it returns true without reading the mode fields or the other side's
        /// DDC; otherwise both current maximums and all three lists must match. Example: a has DDC
        /// true and EDID false, b has DDC false, EDID false and another resolution; a.Equals(b,
        /// true) is true but b.Equals(a, true) is false.
        /// </summary>
        public bool Equals(MonitorAttr other, bool checkMaxModeOnlyIfEDIDisTrue)
        {
            bool ret = false;

            if (_EDID == other.EDID)
            {
                if ((_DDCSupported & checkMaxModeOnlyIfEDIDisTrue) && (_EDID == false))
                {
                    ret = true;
                }
                else
                {
                    if (_CurrentMaxResolution == other._CurrentMaxResolution &&
                        _CurrentMaxRefreshRate == other._CurrentMaxRefreshRate)
                    {
                        ret = 
                            _MaxResolutionXList == other._MaxResolutionXList && 
                            _MaxResolutionYList == other._MaxResolutionYList && 
                            _MaxRefreshRateList == other._MaxRefreshRateList;
                    }
                }
            }

            return ret;
        }

        public static bool operator ==(MonitorAttr lhs, MonitorAttr rhs)
        {
            // == and != both use the strict comparison, so a != b is always the negation of a == b.
            return lhs.Equals(rhs, false);
        }

        public static bool operator !=(MonitorAttr lhs, MonitorAttr rhs)
        {
            return !lhs.Equals(rhs, false);
        }
    }
}
