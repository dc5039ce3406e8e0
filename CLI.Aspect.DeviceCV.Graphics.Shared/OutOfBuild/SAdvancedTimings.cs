/*
 * Keeps an ordered list of customized component video modes and wraps it as a device setting.
 * SAdvancedTimingsList stores each mode as an ArrayList entry and treats two modes as the same
 * when base height, base width, height, width and refresh rate all match. Failures are passed to
 * Services.Exception and reported as a false or default return instead of being thrown.
 * SProperty_AdvancedTimingsList routes reads and writes through IAccess callbacks and hands out
 * copies on read. SPropertySetting_AdvancedTimingsList keeps current, default and load lists
 * beside that target, and SAdvancedTimings publishes it as the only property of the
 * "AdvancedTimings" feature.
 */
using System;
using System.Collections;
using System.Security.Permissions;

using VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Shared;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.DEM.Graphics;
using VELVIVEX.LOG.Foundation;


// All common static, constant and readonly values of CV are defined in the file
namespace VELVIVEX.CLI.Aspect.DeviceCV.Graphics.Shared
{
	[Serializable()]
	public sealed class SAdvancedTimingsList
	{
        /// <summary>
        /// Holds boxed ComponentVideoDisplayCustomizedModeStruct entries, and every cast in this
        /// class assumes that type; entry order is significant for CheckEqual and index access.
        /// </summary>
        private ArrayList modeList;

        public int Count
        {
            get { return this.modeList.Count; }
        }
		public SAdvancedTimingsList()
		{
            this.modeList = new ArrayList();
		}

        /// <summary>
        /// Builds the list only through CloneInfo, so its contents come entirely from atl.
        /// </summary>
        public SAdvancedTimingsList(SAdvancedTimingsList atl)
        {
            this.CloneInfo(atl);
        }

        /// <summary>
        /// Replaces the whole list, not merging, with new entries that carry the five fields the
        /// private CheckEqual compares, so the result compares equal to atl. A null atl is logged
        /// and gives false.
        /// </summary>
        public bool CloneInfo(SAdvancedTimingsList atl)
        {
            bool bReturn = false;

            try
            {
                if (null != atl)
                {
                    // Preallocates to the source count; the loop below fills it in the same order.
                    this.modeList = new ArrayList(atl.modeList.Count);
                    for (int i = 0; i < atl.modeList.Count; i++)
                    {
                        ComponentVideoDisplayCustomizedModeStruct mode = (ComponentVideoDisplayCustomizedModeStruct)atl.modeList[i];
                        ComponentVideoDisplayCustomizedModeStruct newMode = new ComponentVideoDisplayCustomizedModeStruct();

                        newMode.baseModeHeight = mode.baseModeHeight;
                        newMode.baseModeWidth = mode.baseModeWidth;
                        newMode.modeHeight = mode.modeHeight;
                        newMode.modeWidth = mode.modeWidth;
                        newMode.refreshRate = mode.refreshRate;

                        this.modeList.Add(newMode);
                    }
                    
                    bReturn = true;
                }
                else
                {
                    throw new Exception("Null Parameters: ");
                }
            }
            catch (Exception ex)
            {
                Services.Exception(ex);
                bReturn = false;
            }

            return bReturn;

        }


        /// <summary>
        /// Compares position by position, so [A, B] against [B, A] is false even though both hold
        /// the same modes. Two empty lists are equal, and a null argument is logged and gives
        /// false.
        /// </summary>
        public bool CheckEqual(SAdvancedTimingsList atl)
        {
            bool bReturn = true;

            try
            {
                if (null != atl)
                {
                    if (atl.modeList.Count != this.modeList.Count)
                    {
                        bReturn = false;
                    }
                    else if (atl.modeList.Count > 0)
                    {
                       
                        // Stops at the first mismatch; bReturn then holds false from that pair.
                        for (int i = 0; i < atl.modeList.Count; i++)
                        {
                            ComponentVideoDisplayCustomizedModeStruct mode1 = (ComponentVideoDisplayCustomizedModeStruct)atl.modeList[i];
                            ComponentVideoDisplayCustomizedModeStruct mode2 = (ComponentVideoDisplayCustomizedModeStruct)this.modeList[i];
                            bReturn = CheckEqual(mode2, mode1);
                            if (!bReturn)
                            {
                                break;
                            }
                        }
                    }
                }
                else
                {
                    throw new Exception("Null Parameters: ");
                }
            }
            catch (Exception ex)
            {
                Services.Exception(ex);
                bReturn = false;
            }

            return bReturn;

        }


        /// <summary>
        /// Adds only modes not already present, so the list never holds two entries with equal
        /// fields. A duplicate gives false without logging, and the number of entries is not
        /// limited here.
        /// </summary>
        public bool AddTiming(ComponentVideoDisplayCustomizedModeStruct mode)
        {
            bool bReturn = false;

            try
            {
                // An empty list cannot contain the mode, so the search is skipped.
                if (this.modeList.Count == 0)
                {
                    this.modeList.Add(mode);
                    bReturn = true;
                }
                else
                {
                    if (!ContainsTiming(mode))
                    {
                        this.modeList.Add(mode);
                        bReturn = true;
                    }
                }
            }
            catch (Exception ex)
            {
                Services.Exception(ex);
                bReturn = false;
            }

            return bReturn;
        }

        /// <summary>
        /// An index outside 0 to Count-1 is logged and gives false; the list is left unchanged.
        /// </summary>
        public bool RemoveTimingAt(int index)
        {
            bool bReturn = false;

            try
            {
                if (0 <= index && index < this.modeList.Count)
                {
                    this.modeList.RemoveAt(index);
                    bReturn = true;
                }
                else
                {
                    throw new Exception("passed parameter index is out of range");
                }
            }
            catch (Exception ex)
            {
                Services.Exception(ex);
                bReturn = false;
            }
            return bReturn;
        }

        /// <summary>
        /// Starts at true, so a mode that is not in the list also gives true with nothing removed.
        /// Only the first matching entry is removed, and AddTiming keeps there being at most one.
        /// </summary>
        public bool RemoveTiming(ComponentVideoDisplayCustomizedModeStruct mode)
        {
            bool bReturn = true;

            try
            {
                // This start value is never used, because i is read only after ContainsTiming
                // finds a match and sets it.
                int i = -1;
                if (ContainsTiming(mode, ref i))
                {
                    bReturn = RemoveTimingAt(i);
                }
            }
            catch (Exception ex)
            {
                Services.Exception(ex);
                bReturn = false;
            }

            return bReturn;
        }

        public void RemoveAll()
        {
            try
            {
                if (this.modeList.Count > 0)
                {
                    this.modeList.Clear();
                }
            }
            catch (Exception ex)
            {
                Services.Exception(ex);
            }
        }

        /// <summary>
        /// An index outside the list is logged and gives a newly constructed mode instead of an
        /// exception.
        /// </summary>
        public ComponentVideoDisplayCustomizedModeStruct GetTimingAt(int index)
        {
            ComponentVideoDisplayCustomizedModeStruct mode = new ComponentVideoDisplayCustomizedModeStruct();

            try
            {
                // The Count > 0 test adds nothing, since an empty list already fails the index
                // range test.
                if (this.modeList.Count > 0 && 0 <= index && index < this.modeList.Count)
                {
                    mode = (ComponentVideoDisplayCustomizedModeStruct)this.modeList[index];
                }
                else
                {
                    throw new Exception("paramter index is out of range");
                }
            }
            catch (Exception ex)
            {
                Services.Exception(ex);
                mode = new ComponentVideoDisplayCustomizedModeStruct();
            }

            return mode;
        }

        /// <summary>
        /// Searches for the mode and discards the position it finds.
        /// </summary>
        public bool ContainsTiming(ComponentVideoDisplayCustomizedModeStruct mode)
        {
            int dummyIndex = 0;
            return ContainsTiming(mode, ref dummyIndex);
        }

        /// <summary>
        /// Linear search using the private CheckEqual. On a match timingIndex is that entry's
        /// position; with no match in a three-entry list it becomes 3, which equals Count. An empty
        /// list leaves timingIndex untouched.
        /// </summary>
        public bool ContainsTiming(ComponentVideoDisplayCustomizedModeStruct mode, ref int timingIndex)
        {
			bool bReturn=false;

            try
            {
                if (this.modeList.Count > 0)
                {
                    int index = 0;
                    foreach (object obj in this.modeList)
                    {
                        ComponentVideoDisplayCustomizedModeStruct modeInList = (ComponentVideoDisplayCustomizedModeStruct)obj;
                        bReturn = CheckEqual(modeInList, mode);
                        if (bReturn)
                        {
                            break;
                        }
                        // Counts only entries that did not match, so after a break it is the
                        // matching position.
                        index++;

                    }
                    timingIndex = index;
                }
                else
                {
                    bReturn = false;
                }
            }
            catch (Exception ex)
            {
                Services.Exception(ex);
                bReturn = false;
            }

            return bReturn;
        }

        /// <summary>
        /// Compares all five fields exactly; any difference, even in refresh rate alone, makes the
        /// modes different.
        /// </summary>
        private bool CheckEqual(ComponentVideoDisplayCustomizedModeStruct cv1, ComponentVideoDisplayCustomizedModeStruct cv2)
        {
            bool bReturn = ((cv1.baseModeHeight == cv2.baseModeHeight)
                && (cv1.baseModeWidth == cv2.baseModeWidth)
                && (cv1.modeHeight == cv2.modeHeight)
                && (cv1.modeWidth == cv2.modeWidth)
                && (cv1.refreshRate == cv2.refreshRate));
            return bReturn;
        }
	}


	/// <summary>
	/// Exposes the target list through IAccess, with DoGet and DoSet as the callbacks passed to
	/// iAccess.Access.
	/// </summary>
	public sealed class SProperty_AdvancedTimingsList : RProperty
	{
        private SAdvancedTimingsList _V;
        /// <summary>
        /// Created once in the constructor so every read and write passes the same delegate
        /// instances.
        /// </summary>
        private readonly AccessCallBack CallDoGet;
        private readonly AccessCallBack CallDoSet;
		public SAdvancedTimingsList V
		{
			get { return iAccess.Access(CallDoGet, null, false) as SAdvancedTimingsList; }
            set { iAccess.Access(CallDoSet, value); }
		}

		public SProperty_AdvancedTimingsList(IAccess inIAccess)
			: base(inIAccess)
		{
            this._V = new SAdvancedTimingsList();
			CallDoGet = new AccessCallBack(DoGet);
			CallDoSet = new AccessCallBack(DoSet);
		}

		/// <summary>
		/// Stores the given list itself, not a copy, so later changes by the caller to that
		/// instance change the stored value.
		/// </summary>
		public object DoSet(object Value)
		{
			_V = (SAdvancedTimingsList)Value;
			return Value;
		}

		/// <summary>
		/// Returns a copy made by the copy constructor, so changes to what V returns do not reach
		/// the stored list.
		/// </summary>
		public object DoGet(object Value)
		{
			return new SAdvancedTimingsList(_V);
		}
	}

 	/// <summary>
 	/// Tracks one list setting in four slots: C current, D default, L load and T target, where T
 	/// reads and writes go through the property object _R.
 	/// </summary>
 	[Serializable()]
	public abstract class SPropertySetting_AdvancedTimingsList : SProperty
	{
        public virtual SAdvancedTimingsList C
        {
            get { return _C; }
            // A null value fails Validate and is ignored silently, leaving the old list in place;
            // the same holds for D, L and T.
            set
            {
                if (Validate(value))
                    _C = value;
            }
        }

        private SAdvancedTimingsList _C;
        public virtual SAdvancedTimingsList D // default
        {
            get { return _D; }
            set
            {
                if (Validate(value))
                    _D = value;
            }
        }

        private SAdvancedTimingsList _D;

        public virtual SAdvancedTimingsList L // load
        {
            get { return _L; }
            set
            {
                if (Validate(value))
                    _L = value;
            }
        }
        private SAdvancedTimingsList _L;

        private SProperty_AdvancedTimingsList _R;

        public virtual SAdvancedTimingsList T // target
        {
            // Each read returns a fresh copy from SProperty_AdvancedTimingsList.DoGet.
            get { return _R.V; }
            set
            {
                if (Validate(value))
                    _R.V = value;
            }
        }

        /// <summary>
        /// True when the current list differs from the target in count, order or any field.
        /// </summary>
        public override bool UnApplied()
        {
            return (!(C.CheckEqual(T)));
        }

        /// <summary>
        /// Because C, D and L start as empty lists, this is true right after construction.
        /// </summary>
        public override bool AtDefault()
        {
            return (C.CheckEqual(D));
        }

		protected SPropertySetting_AdvancedTimingsList(SProperty_AdvancedTimingsList R, string Name)
			: base(Name)
		{
			// A null property is both logged and thrown, unlike the list methods, which only log.
			if (null == R)
			{
                Services.LogError("Null Parameters: ");
				throw (new Exception("Null Parameters: "));
			}

			_R = R;
            _C = new SAdvancedTimingsList();
            _D =  new SAdvancedTimingsList();
            _L = new SAdvancedTimingsList();
		}

		/// <summary>
		/// Rejects only null; an empty list passes.
		/// </summary>
		protected virtual bool Validate(SAdvancedTimingsList source)
		{
			return (!(null == source));
		}
	}


    /// <summary>
    /// Binds the setting to the fixed name "AdvancedTimingsList".
    /// </summary>
    [Serializable()]
    public sealed class SAdvancedTimingsList_Control : SPropertySetting_AdvancedTimingsList
    {
        public SAdvancedTimingsList_Control(SProperty_AdvancedTimingsList R)
            : base(
               R
            , "AdvancedTimingsList"
            )
        { }
    }

    /// <summary>
    /// Feature named "AdvancedTimings" whose only setting is Control; the numeric limits below are
    /// not read anywhere in this file.
    /// </summary>
    [Serializable()]
    public sealed class SAdvancedTimings : SFeature
    {
        // supported features
        public readonly SAdvancedTimingsList_Control Control;
      

        // common constants
        public readonly int MAX_ALLOWED_CUSTOMIZED_MODES = 10;

        // 720p related constants
        public readonly int MIN_WIDTH_720p = 800;
        public readonly int MIN_HEIGHT_720p = 600;
        
        // 1080i related constants 
        public readonly int MIN_WIDTH_1080i = 1280;
        public readonly int MIN_HEIGHT_1080i = 720;


        public readonly int VALID_BASE_MODE_WIDTH_720p  = 1280;
        public readonly int VALID_BASE_MODE_HEIGHT_720p = 720;

        public readonly int VALID_BASE_MODE_WIDTH_1080i  = 1920;
        public readonly int VALID_BASE_MODE_HEIGHT_1080i = 1080;
        public readonly int VALID_REFRESH_RATE_1080i = 30;

        /// <summary>
        /// Both flags start true and nothing in this file changes them.
        /// </summary>
        public bool Supported = true;
		public bool AddModeAvailable = true;


		public SAdvancedTimings(SProperty_AdvancedTimingsList AdvTimingsList_C)
			: base(
					"AdvancedTimings"
				)
		{
            Control = new SAdvancedTimingsList_Control(AdvTimingsList_C);
            // Control is the single entry registered in the feature's property array.
            _SProperties = new SProperty[] { Control };
		}
	}
}
