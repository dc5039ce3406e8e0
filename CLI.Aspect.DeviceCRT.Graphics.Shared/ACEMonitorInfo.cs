/*
 * Serializable value holders that carry a monitor's reported capabilities and adjustable display
 * settings: identity and maximum reported mode, EDID and maximum resolution and refresh lists,
 * screen position, screen size, sync settings and forced troubleshooting modes. Every class
 * follows one pattern: fields hold "unset" defaults, a full Set writes every field, a shorter Set
 * changes only the current values, and a copy Set reads another instance through its getters. Copy
 * constructors delegate to that copy Set, and each typed Equals compares field by field. These
 * Equals methods are overloads, not overrides of Equals(object) or GetHashCode, so object.Equals
 * and hash-based collections still compare references.
 */
using System;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.DeviceCRT.Graphics.Shared
{
	//Single Monitor caps
	[Serializable()]
	public sealed class SMonitorInfo
	{
        /// <summary>
        /// Because the class is marked Serializable, field-based serializers store these private
        /// fields by name, so renaming them changes the serialized form. Resolution and refresh
        /// rate are kept as strings exactly as supplied; nothing here parses or validates them.
        /// </summary>
        private bool DDCSupported;
        private string strDisplayName;
        private string strMaxReportedRes;
        private string strMaxReportedRR;

        /// <summary>
        /// Leaves DDCSupported false and the three strings null, unlike the other classes here,
        /// which set their numbers to -1.
        /// </summary>
        public SMonitorInfo() { }

        /// <summary>
        /// Goes through the full Set so construction and later updates assign fields the same way.
        /// </summary>
        public SMonitorInfo(bool tDDC, string tDisplayName, string tMaxReportedRes, string tMaxReportedRR)
        {
            Set(tDDC, tDisplayName, tMaxReportedRes, tMaxReportedRR);
        }  

        /// <summary>
        /// Delegates to the copy Set; when tempMI is null the new object keeps its defaults (false
        /// and nulls) and only a debug message is logged, with no exception.
        /// </summary>
        public SMonitorInfo(SMonitorInfo tempMI)
        {
            Set(tempMI);
        }

        /// <summary>
        /// Assigns all four fields unconditionally and always returns true, so callers checking the
        /// result never see failure from this overload.
        /// </summary>
        public bool Set(bool tDDC, string tDisplayName, string tMaxReportedRes, string tMaxReportedRR)
        {
            DDCSupported = tDDC;
            strDisplayName = tDisplayName;
            strMaxReportedRes = tMaxReportedRes;
            strMaxReportedRR = tMaxReportedRR;
            return true;
        }

        /// <summary>
        /// Copies through the source's getters rather than its fields. Returns false only for a
        /// null source, in which case this object is left unchanged.
        /// </summary>
        public bool Set(SMonitorInfo tempMI)
        {
            bool bRet = false;
            if (tempMI != null)
            {
                DDCSupported = tempMI.GetDDCSupported();
                strDisplayName = tempMI.GetDisplayName();
                strMaxReportedRes = tempMI.GetMaxReportedRes();
                strMaxReportedRR = tempMI.GetMaxReportedRR();
                bRet = true;
            }
            else
            {
                // Logging happens only when debugging is enabled, so in normal runs a null source
                // fails silently apart from the false result.
                if (Services.Debugging)
                    Services.LogDebug("MonitorInfo is null.");
            }
            return bRet;
        }

        public bool GetDDCSupported()
        {
            return DDCSupported;
        }

        public string GetDisplayName()
        {
            return strDisplayName;
        }

        public string GetMaxReportedRes()
        {
            return strMaxReportedRes;
        }

        public string GetMaxReportedRR()
        {
            return strMaxReportedRR;
        }

        /// <summary>
        /// Requires a non-null argument: with null, the first getter call throws
        /// NullReferenceException. String comparison with == is by value, and two null strings
        /// count as equal, so two default-constructed instances compare equal.
        /// </summary>
        public bool Equals(SMonitorInfo tempMI)
        {
            bool bRet = false;
            if (DDCSupported == tempMI.GetDDCSupported() &&
                strDisplayName == tempMI.GetDisplayName() &&
                strMaxReportedRes == tempMI.GetMaxReportedRes() &&
                strMaxReportedRR == tempMI.GetMaxReportedRR())
            {
                    bRet = true;
            }
            return bRet;
        }
	}

    //Monitor attr, like EDID, Max, MaxRR
    [Serializable()]
    public sealed class SMonitorAttr
    {
        /// <summary>
        /// bEDID and the two current values are scalars; the three public ArrayLists hold boxed
        /// ints and are read by index in Equals, so element types and positions matter.
        /// nCurrentMaxRes and nCurrentMaxRR start at -1 in the default constructor to mark "not
        /// selected".
        /// </summary>
        private bool bEDID;
        private int nCurrentMaxRes;
        private int nCurrentMaxRR;
        /// <summary>
        /// The lists are public and replaceable; CloneList copies into whatever list each field
        /// refers to, so assigning null to one makes later clones into this object return false for
        /// that list.
        /// </summary>
        public System.Collections.ArrayList lstMaxResX, lstMaxResY, lstMaxRR;

        public SMonitorAttr()
        {
            bEDID = false;
            nCurrentMaxRes = -1;
            nCurrentMaxRR = -1;
            lstMaxResX = new System.Collections.ArrayList();
            lstMaxResY = new System.Collections.ArrayList();
            lstMaxRR = new System.Collections.ArrayList();
        }

        /// <summary>
        /// Sets the scalars directly but starts all three lists empty; callers fill them afterwards
        /// through the public fields.
        /// </summary>
        public SMonitorAttr(bool tEDID, int tMaxRes, int tMaxRR)
        {
            bEDID = tEDID;
            nCurrentMaxRes = tMaxRes;
            nCurrentMaxRR = tMaxRR;
            lstMaxResX = new System.Collections.ArrayList();
            lstMaxResY = new System.Collections.ArrayList();
            lstMaxRR = new System.Collections.ArrayList();
        }

        /// <summary>
        /// The lists must exist before CloneInfo runs, because CloneList refuses a null destination
        /// and would return false without copying.
        /// </summary>
        public SMonitorAttr(SMonitorAttr tmpMA)
        {
            lstMaxResX = new System.Collections.ArrayList();
            lstMaxResY = new System.Collections.ArrayList();
            lstMaxRR = new System.Collections.ArrayList();
            // The scalar fields are not initialised separately because CloneInfo overwrites them
            // first; a null tmpMA makes CloneInfo throw NullReferenceException here.
            CloneInfo(tmpMA);
        }

        public bool GetEDID() { return bEDID; }

        public int GetCurrentMaxRes()
	    {
		    return nCurrentMaxRes;
	    }
	
	    public int GetCurrentMaxRR()
	    {
		    return nCurrentMaxRR;
	    }
	
	    public void SetEDID(bool tEDID)
	    {
		    bEDID = tEDID;
	    }
	
	    /// <summary>
	    /// No range check: any int, including -1, is stored as the current maximum resolution.
	    /// </summary>
	    public void SetCurrentMaxRes(int tmpSelected)
	    {
		    nCurrentMaxRes =  tmpSelected;
	    }
	
	    public void SetCurrentMaxRR(int tmpSelected)
	    {
		    nCurrentMaxRR = tmpSelected;
	    }

        /// <summary>
        /// Same as CloneInfo; kept so this class offers Set like its neighbours.
        /// </summary>
        public bool Set(SMonitorAttr tmpMA)
        {
            return CloneInfo(tmpMA);
        }

        /// <summary>
        /// Copies the scalars first, then the lists in the order X, Y, RR. The &amp;&amp; chain
        /// short-circuits, so if the X list fails (for example its source is null) the Y and RR
        /// lists are not touched while the scalars are already overwritten, leaving a partial copy
        /// and a false result.
        /// </summary>
        public bool CloneInfo(SMonitorAttr tmpMA)
        {
            bool bRet = false;
            bEDID = tmpMA.GetEDID();
            nCurrentMaxRes = tmpMA.GetCurrentMaxRes();
            nCurrentMaxRR = tmpMA.GetCurrentMaxRR();
            if (CloneInfoMaxResX(tmpMA.lstMaxResX) == true &&
                CloneInfoMaxResY(tmpMA.lstMaxResY) == true &&
                CloneInfoMaxRR(tmpMA.lstMaxRR) == true)
            {
                bRet = true;
            }
            return bRet;
        }

        /// <summary>
        /// Checks the three scalars first, then requires all three list counts to match, then
        /// compares elements pairwise. With counts 3, 3, 2 against 3, 3, 3 the result is false
        /// without any element comparison. A null argument throws at the first getter.
        /// </summary>
        public bool Equals(SMonitorAttr tempMA)
        {
            bool bRet = false;
            if (bEDID == tempMA.GetEDID() &&
                nCurrentMaxRes == tempMA.GetCurrentMaxRes() &&
                nCurrentMaxRR == tempMA.GetCurrentMaxRR())
            {
                bRet = true;
                if (lstMaxResX.Count == tempMA.lstMaxResX.Count &&
                    lstMaxResY.Count == tempMA.lstMaxResY.Count &&
                    lstMaxRR.Count == tempMA.lstMaxRR.Count)
                {
                    // Each loop breaks on its first mismatch but later loops still run; bRet stays
                    // false once cleared. The (int) casts require every element on both sides to
                    // be a boxed int, otherwise InvalidCastException is thrown.
                    for (int n = 0; n < lstMaxResX.Count; n++)
                    {
                        if ((int)lstMaxResX[n] != (int)tempMA.lstMaxResX[n])
                        {
                            bRet = false;
                            break;
                        }
                    }

                    for (int n = 0; n < lstMaxResY.Count; n++)
                    {
                        if ((int)lstMaxResY[n] != (int)tempMA.lstMaxResY[n])
                        {
                            bRet = false;
                            break;
                        }
                    }

                    for (int n = 0; n < lstMaxRR.Count; n++)
                    {
                        if ((int)lstMaxRR[n] != (int)tempMA.lstMaxRR[n])
                        {
                            bRet = false;
                            break;
                        }
                    }
                }
                else
                {
                    bRet = false;
                }
            }
            return bRet;
        }

        /// <summary>
        /// The three wrappers differ only in which field is passed as the destination list.
        /// </summary>
        private bool CloneInfoMaxResX(System.Collections.ArrayList tmpMaxResX)
        {
            return CloneList(tmpMaxResX, ref lstMaxResX);
        }

        private bool CloneInfoMaxResY(System.Collections.ArrayList tmpMaxResY)
        {
            return CloneList(tmpMaxResY, ref lstMaxResY);
        }

        private bool CloneInfoMaxRR(System.Collections.ArrayList tmpMaxRR)
        {
            return CloneList(tmpMaxRR, ref lstMaxRR);
        }

        /// <summary>
        /// Returns false and logs in debug mode when either list is null, leaving the destination
        /// untouched. Source and destination must be different lists: if they are the same, Clear
        /// empties it before the loop reads it, leaving it empty.
        /// </summary>
        private bool CloneList(System.Collections.ArrayList srcList, ref System.Collections.ArrayList dstList)
        {
            bool bRet = false;
            if (srcList != null && dstList != null)//not null
            {
                // Clearing first makes the destination an exact copy of the source rather than an
                // append, so equal counts follow for Equals.
                dstList.Clear();
                // The foreach casts each element to int, so a source list containing any other
                // type throws InvalidCastException part-way through, after the destination has
                // already been cleared and partly refilled.
                foreach (int i in srcList)
                {
                    dstList.Add(i);
                }
                bRet = true;
            }
            else
            {
                if (Services.Debugging)
                    Services.LogDebug("List is null.");
            }
            return bRet;
        
        }
    }

    //Monitor attr, like horizontal, vertical position
    [Serializable()]
    public sealed class SScreenPosition
    {
        /// <summary>
        /// Horizontal and vertical positions each have a supported flag plus max, min and current
        /// values; -1 from the default constructor marks a value as not reported.
        /// </summary>
        bool bHorSupported;
        bool bVerSupported;
        int nHorMax;
        int nHorMin;
        int nHorCurrent;
        int nVerMax;
        int nVerMin;
        int nVerCurrent;

        public SScreenPosition()
        {
            bHorSupported = false;
            bVerSupported = false;
            nHorMax = -1;
            nHorMin = -1;
            nHorCurrent = -1;
            nVerMax = -1;
            nVerMin = -1;
            nVerCurrent = -1;
        }

        /// <summary>
        /// Goes through the full Set, so every field is assigned from the arguments with no check
        /// that min is at most max or that current lies between them.
        /// </summary>
        public SScreenPosition(bool tHorSupported, bool tVerSupported, int tHorMax, int tHorMin, int tHorCurrent, int tVerMax, int tVerMin, int tVerCurrent)
        {
            Set(tHorSupported, tVerSupported, tHorMax, tHorMin, tHorCurrent, tVerMax, tVerMin, tVerCurrent);
        }

        /// <summary>
        /// With a null source the fields keep the language defaults (false and 0), not the -1
        /// values the parameterless constructor uses, since this constructor never runs those
        /// assignments.
        /// </summary>
        public SScreenPosition(SScreenPosition tempSP)
        {
            Set(tempSP);
        }

        public bool Set(bool tHorSupported, bool tVerSupported, int tHorMax, int tHorMin, int tHorCurrent, int tVerMax, int tVerMin, int tVerCurrent)
        {
            bHorSupported = tHorSupported;
            bVerSupported = tVerSupported;
            nHorMax = tHorMax;
            nHorMin = tHorMin;
            nHorCurrent = tHorCurrent;
            nVerMax = tVerMax;
            nVerMin = tVerMin;
            nVerCurrent = tVerCurrent;
            return true;
        }

        /// <summary>
        /// Changes only the two current values; supported flags and ranges stay as they were.
        /// Nothing clamps to the range: with HorMin 0 and HorMax 100, Set(150, 0) stores 150.
        /// </summary>
        public bool Set(int tHorCurrent, int tVerCurrent)
        {
            nHorCurrent = tHorCurrent;
            nVerCurrent = tVerCurrent;
            return true;
        }

        /// <summary>
        /// Returns false and leaves this object unchanged when tempSP is null.
        /// </summary>
        public bool Set(SScreenPosition tempSP)
        {
            bool bRet = false;
            if (tempSP != null)
            {
                bHorSupported = tempSP.GetHorSupported();
                bVerSupported = tempSP.GetVerSupported();
                nHorMax = tempSP.GetHorMax();
                nHorMin = tempSP.GetHorMin();
                nHorCurrent = tempSP.GetHorCurrent();
                nVerMax = tempSP.GetVerMax();
                nVerMin = tempSP.GetVerMin();
                nVerCurrent = tempSP.GetVerCurrent();
                bRet = true;
            }
            else
            {
                if (Services.Debugging)
                    Services.LogDebug("SScreenPosition is null.");
            }
            return bRet;
        }

        public bool GetHorSupported() { return bHorSupported; }

        public bool GetVerSupported() { return bVerSupported; }

        public int GetHorMax() { return nHorMax; }

        public int GetHorMin() { return nHorMin; }

        public int GetHorCurrent() { return nHorCurrent; }

        public int GetVerMax() { return nVerMax; }

        public int GetVerMin() { return nVerMin; }

        public int GetVerCurrent() { return nVerCurrent; }

        /// <summary>
        /// Compares all eight fields; a null argument throws NullReferenceException at the first
        /// getter.
        /// </summary>
        public bool Equals(SScreenPosition tempSP)
        {
            bool bRet = false;
            if (bHorSupported == tempSP.GetHorSupported() &&
                bVerSupported == tempSP.GetVerSupported() &&
                nHorMax == tempSP.GetHorMax() &&
                nHorMin == tempSP.GetHorMin() &&
                nHorCurrent == tempSP.GetHorCurrent() &&
                nVerMax == tempSP.GetVerMax() &&
                nVerMin == tempSP.GetVerMin() &&
                nVerCurrent == tempSP.GetVerCurrent())
            {
                bRet = true;
            }
            return bRet;
        }
    }

    //Monitor attr, resolution
    [Serializable()]
    public sealed class SScreenSize
    {
        /// <summary>
        /// Same layout and defaults as the position holder but for resolution: per-axis supported
        /// flag, max, min and current, with -1 meaning not reported.
        /// </summary>
        bool bHorSupported;
        bool bVerSupported;
        int nHorMax;
        int nHorMin;
        int nHorCurrent;
        int nVerMax;
        int nVerMin;
        int nVerCurrent;

        public SScreenSize()
        {
            bHorSupported = false;
            bVerSupported = false;
            nHorMax = -1;
            nHorMin = -1;
            nHorCurrent = -1;
            nVerMax = -1;
            nVerMin = -1;
            nVerCurrent = -1;
        }

        public SScreenSize(bool tHorSupported, bool tVerSupported, int tHorMax, int tHorMin, int tHorCurrent, int tVerMax, int tVerMin, int tVerCurrent)
        {
            Set(tHorSupported, tVerSupported, tHorMax, tHorMin, tHorCurrent, tVerMax, tVerMin, tVerCurrent);
        }

        /// <summary>
        /// As with the position copy constructor, a null source leaves the fields at false and 0
        /// rather than -1.
        /// </summary>
        public SScreenSize(SScreenSize tempSP)
        {
            Set(tempSP);
        }

        public bool Set(bool tHorSupported, bool tVerSupported, int tHorMax, int tHorMin, int tHorCurrent, int tVerMax, int tVerMin, int tVerCurrent)
        {
            bHorSupported = tHorSupported;
            bVerSupported = tVerSupported;
            nHorMax = tHorMax;
            nHorMin = tHorMin;
            nHorCurrent = tHorCurrent;
            nVerMax = tVerMax;
            nVerMin = tVerMin;
            nVerCurrent = tVerCurrent;
            return true;
        }

        /// <summary>
        /// Updates only the current horizontal and vertical sizes without checking them against the
        /// stored min and max.
        /// </summary>
        public bool Set(int tHorCurrent, int tVerCurrent)
        {
            nHorCurrent = tHorCurrent;
            nVerCurrent = tVerCurrent;
            return true;
        }

        /// <summary>
        /// Returns false for a null source and otherwise copies every field through the source's
        /// getters.
        /// </summary>
        public bool Set(SScreenSize tempSP)
        {
            bool bRet = false;
            if (tempSP != null)
            {
                bHorSupported = tempSP.GetHorSupported();
                bVerSupported = tempSP.GetVerSupported();
                nHorMax = tempSP.GetHorMax();
                nHorMin = tempSP.GetHorMin();
                nHorCurrent = tempSP.GetHorCurrent();
                nVerMax = tempSP.GetVerMax();
                nVerMin = tempSP.GetVerMin();
                nVerCurrent = tempSP.GetVerCurrent();
                bRet = true;
            }
            else
            {
                if (Services.Debugging)
                    Services.LogDebug("SScreenSize is null.");
            }
            return bRet;
        }

        public bool GetHorSupported() { return bHorSupported; }

        public bool GetVerSupported() { return bVerSupported; }

        public int GetHorMax() { return nHorMax; }

        public int GetHorMin() { return nHorMin; }

        public int GetHorCurrent() { return nHorCurrent; }

        public int GetVerMax() { return nVerMax; }

        public int GetVerMin() { return nVerMin; }

        public int GetVerCurrent() { return nVerCurrent; }

        /// <summary>
        /// All eight fields must match; the argument must not be null.
        /// </summary>
        public bool Equals(SScreenSize tempSP)
        {
            bool bRet = false;
            if (bHorSupported == tempSP.GetHorSupported() &&
                bVerSupported == tempSP.GetVerSupported() &&
                nHorMax == tempSP.GetHorMax() &&
                nHorMin == tempSP.GetHorMin() &&
                nHorCurrent == tempSP.GetHorCurrent() &&
                nVerMax == tempSP.GetVerMax() &&
                nVerMin == tempSP.GetVerMin() &&
                nVerCurrent == tempSP.GetVerCurrent())
            {
                bRet = true;
            }
            return bRet;
        }
    }

    /// <summary>
    /// Sync settings: three enable flags, the composite sync value, and horizontal and vertical
    /// max, min and current values, defaulting to false and -1.
    /// </summary>
    [Serializable()]
    public sealed class SSync
    {
        bool bCompositeSyncEnabled;
        bool bVerticalSyncEnabled;
        bool bHorizontalSyncEnabled;
        bool bCompositeSync;
        int nHorMax;
        int nHorMin;
        int nHorCurrent;
        int nVerMax;
        int nVerMin;
        int nVerCurrent;

        public SSync()
        {
            bCompositeSyncEnabled = false;
            bVerticalSyncEnabled = false;
            bHorizontalSyncEnabled = false;
            bCompositeSync = false;
            nHorMax = -1;
            nHorMin = -1;
            nHorCurrent = -1;
            nVerMax = -1;
            nVerMin = -1;
            nVerCurrent = -1;
        }

        /// <summary>
        /// Forwards all ten values to the full Set in the same parameter order; keep the orders
        /// aligned when adding fields.
        /// </summary>
        public SSync(bool tCompositeSyncEnabled, bool tVerticalSyncEnabled, bool tHorizontalSyncEnabled, bool tCompositeSync, int tHorMax, int tHorMin, int tHorCurrent, int tVerMax, int tVerMin, int tVerCurrent)
        {
            Set(tCompositeSyncEnabled, tVerticalSyncEnabled, tHorizontalSyncEnabled,tCompositeSync, tHorMax, tHorMin, tHorCurrent, tVerMax, tVerMin, tVerCurrent);
        }

        /// <summary>
        /// With a null source only a debug message is logged and the fields stay at false and 0.
        /// </summary>
        public SSync(SSync tempSP)
        {
            Set(tempSP);
        }

        public bool Set(bool tCompositeSyncEnabled, bool tVerticalSyncEnabled, bool tHorizontalSyncEnabled, bool tCompositeSync, int tHorMax, int tHorMin, int tHorCurrent, int tVerMax, int tVerMin, int tVerCurrent)
        {
            bCompositeSyncEnabled = tCompositeSyncEnabled;
            bVerticalSyncEnabled = tVerticalSyncEnabled;
            bHorizontalSyncEnabled = tHorizontalSyncEnabled;
            bCompositeSync = tCompositeSync;
            nHorMax = tHorMax;
            nHorMin = tHorMin;
            nHorCurrent = tHorCurrent;
            nVerMax = tVerMax;
            nVerMin = tVerMin;
            nVerCurrent = tVerCurrent;
            return true;
        }

        /// <summary>
        /// Changes the composite sync value and the two current values only; the enable flags and
        /// ranges are left as they were.
        /// </summary>
        public bool Set(bool tCompositeSync, int tHorCurrent, int tVerCurrent)
        {
            bCompositeSync = tCompositeSync;
            nHorCurrent = tHorCurrent;
            nVerCurrent = tVerCurrent;
            return true;
        }

        /// <summary>
        /// Assigns horizontal before vertical, unlike the field order, but each field is read from
        /// its own getter so the order has no effect on the result.
        /// </summary>
        public bool Set(SSync tempSP)
        {
            bool bRet = false;
            if (tempSP != null)
            {
                bCompositeSyncEnabled = tempSP.GetCompositeSyncEnabled();
                bHorizontalSyncEnabled = tempSP.GetHorizontalSyncEnabled();
                bVerticalSyncEnabled = tempSP.GetVerticalSyncEnabled();
                bCompositeSync = tempSP.GetCompositeSync();
                nHorMax = tempSP.GetHorMax();
                nHorMin = tempSP.GetHorMin();
                nHorCurrent = tempSP.GetHorCurrent();
                nVerMax = tempSP.GetVerMax();
                nVerMin = tempSP.GetVerMin();
                nVerCurrent = tempSP.GetVerCurrent();
                bRet = true;
            }
            else
            {
                if (Services.Debugging)
                    Services.LogDebug("SSync is null.");
            }
            return bRet;
        }


        public bool GetCompositeSyncEnabled() { return bCompositeSyncEnabled; }


        public bool GetVerticalSyncEnabled() { return bVerticalSyncEnabled; }

        public bool GetHorizontalSyncEnabled() { return bHorizontalSyncEnabled; }

        public bool GetCompositeSync() { return bCompositeSync; }

        public int GetHorMax() { return nHorMax; }

        public int GetHorMin() { return nHorMin; }

        public int GetHorCurrent() { return nHorCurrent; }

        public int GetVerMax() { return nVerMax; }

        public int GetVerMin() { return nVerMin; }

        public int GetVerCurrent() { return nVerCurrent; }

        /// <summary>
        /// Compares all ten fields, so two instances differing only in an enable flag are unequal.
        /// The argument must not be null.
        /// </summary>
        public bool Equals(SSync tempSP)
        {
            bool bRet = false;
            if (bCompositeSyncEnabled == tempSP.GetCompositeSyncEnabled() &&
                bVerticalSyncEnabled == tempSP.GetVerticalSyncEnabled() &&
                bHorizontalSyncEnabled == tempSP.GetHorizontalSyncEnabled() &&
                bCompositeSync == tempSP.GetCompositeSync() &&
                nHorMax == tempSP.GetHorMax() &&
                nHorMin == tempSP.GetHorMin() &&
                nHorCurrent == tempSP.GetHorCurrent() &&
                nVerMax == tempSP.GetVerMax() &&
                nVerMin == tempSP.GetVerMin() &&
                nVerCurrent == tempSP.GetVerCurrent())
            {
                bRet = true;
            }
            return bRet;
        }
    }

    /// <summary>
    /// Forced 720 and 1080 troubleshooting modes, each with an enabled flag and a separate value
    /// flag, all false by default.
    /// </summary>
    [Serializable()]
    public sealed class STroubleShoot
    {
        private bool bForce720TroubleShootEnabled;
        private bool bForce1080TroubleShootEnabled;
        private bool bForce720TroubleShoot;
        private bool bForce1080TroubleShoot;

        public STroubleShoot()
        {
            bForce720TroubleShootEnabled = false;
            bForce1080TroubleShootEnabled = false;
            bForce720TroubleShoot = false;
            bForce1080TroubleShoot = false;

        }

        /// <summary>
        /// Passes the two enabled flags and then the two value flags to the full Set; the argument
        /// order matches the field order.
        /// </summary>
        public STroubleShoot(bool tForce720TroubleShootEnabled, bool tForce1080TroubleShootEnabled, bool tForce720TroubleShoot, bool tForce1080TroubleShoot)
        {
            Set(tForce720TroubleShootEnabled, tForce1080TroubleShootEnabled, tForce720TroubleShoot, tForce1080TroubleShoot);
        }

        /// <summary>
        /// A null source leaves every flag false and logs only when debugging.
        /// </summary>
        public STroubleShoot(STroubleShoot tempSP)
        {
            Set(tempSP);
        }

        public bool Set(bool tForce720TroubleShootEnabled, bool tForce1080TroubleShootEnabled, bool tForce720TroubleShoot, bool tForce1080TroubleShoot)
        {
            bForce720TroubleShootEnabled = tForce720TroubleShootEnabled;
            bForce1080TroubleShootEnabled = tForce1080TroubleShootEnabled;
            bForce720TroubleShoot = tForce720TroubleShoot;
            bForce1080TroubleShoot = tForce1080TroubleShoot;
            return true;
        }

        /// <summary>
        /// Updates only the two forced-mode values; the enabled flags are unchanged and are not
        /// consulted, so a value can be set true while its enabled flag is false.
        /// </summary>
        public bool Set(bool tForce720TroubleShoot, bool tForce1080TroubleShoot)
        {
            bForce720TroubleShoot = tForce720TroubleShoot;
            bForce1080TroubleShoot = tForce1080TroubleShoot;
            return true;
        }

        /// <summary>
        /// Returns false for a null source, otherwise copies all four flags through the source's
        /// getters.
        /// </summary>
        public bool Set(STroubleShoot tempSP)
        {
            bool bRet = false;
            if (tempSP != null)
            {
                bForce720TroubleShootEnabled = tempSP.GetForce720TroubleShootEnabled();
                bForce1080TroubleShootEnabled = tempSP.GetForce1080TroubleShootEnabled();
                bForce720TroubleShoot = tempSP.GetForce720TroubleShoot();
                bForce1080TroubleShoot = tempSP.GetForce1080TroubleShoot();
                bRet = true;
            }
            else
            {
                if (Services.Debugging)
                    Services.LogDebug("STroubleShoot is null.");
            }
            return bRet;
        }


        public bool GetForce720TroubleShootEnabled() { return bForce720TroubleShootEnabled; }

        public bool GetForce1080TroubleShootEnabled() { return bForce1080TroubleShootEnabled; }

        public bool GetForce720TroubleShoot() { return bForce720TroubleShoot; }

        public bool GetForce1080TroubleShoot() { return bForce1080TroubleShoot; }

        /// <summary>
        /// All four flags must match; a null argument throws NullReferenceException at the first
        /// getter.
        /// </summary>
        public bool Equals(STroubleShoot tempSP)
        {
            bool bRet = false;
            if (bForce720TroubleShootEnabled == tempSP.GetForce720TroubleShootEnabled() &&
                bForce1080TroubleShootEnabled == tempSP.GetForce1080TroubleShootEnabled() &&
                bForce720TroubleShoot == tempSP.GetForce720TroubleShoot() &&
                bForce1080TroubleShoot == tempSP.GetForce1080TroubleShoot())
            {
                bRet = true;
            }
            return bRet;
        }
    }
}
