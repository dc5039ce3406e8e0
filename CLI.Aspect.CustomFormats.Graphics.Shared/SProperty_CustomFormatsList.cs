using System;
using VELVIVEX.CLI.Foundation;
using System.Collections;

namespace VELVIVEX.CLI.Aspect.CustomFormats.Graphics.Shared
{
    using LOG = VELVIVEX.LOG.Foundation.Services;
    /// <summary>
    /// List of custom formats where the id is the index in the array
    /// </summary>
    [Serializable]
    public sealed class SCustomFormatsList
    {
        private ArrayList modeList;

        /// <summary>
        /// Get the total number of items in the list
        /// </summary>
        public int Count
        {
            get { return modeList.Count; }
        }

        /// <summary>
        /// This indexer allows to access the item in the internal Arraylist from outside
        /// </summary>
        public DisplayCustomizedMode this[int index]
        {
            get { return GetFormatAt(index); }
        }

        /// <summary>
        /// This API creates  a new ArrayList for modeList
        /// </summary>
        public SCustomFormatsList()
        {
            modeList = new ArrayList();
        }


        /// <summary>
        ///  This is the API for Deep CLone
        ///  This API takes the reference to another object and clones each and every value of that object to current object
        /// </summary>
        /// <param name="atl">Reference to the another object</param>
        public SCustomFormatsList(SCustomFormatsList atl)
        {
            modeList = new ArrayList();
            CloneInfo(atl);
        }

        /// <summary>
        ///  This is the API for Deep CLone
        ///  This API takes the reference to another object and clones each and every value of that object to current object
        /// </summary>
        /// <param name="atl">Reference to the another object</param>
        /// <returns>true - if the cloning is success/false otherwise</returns>
        public bool CloneInfo(SCustomFormatsList atl)
        {
            bool bRet = false;
            try
            {
                if (atl != null)
                {
                    // Builds a new list, so the two objects never share an ArrayList. Each entry
                    // is rebuilt field by field from the five values that CheckEqual compares.
                    modeList = new ArrayList(atl.modeList.Count);
                    for (int i = 0; i < atl.modeList.Count; i++)
                    {
                        DisplayCustomizedMode mode = (DisplayCustomizedMode)atl.modeList[i];
                        DisplayCustomizedMode clone = new DisplayCustomizedMode();
                        clone.baseModeHeight = mode.baseModeHeight;
                        clone.baseModeWidth = mode.baseModeWidth;
                        clone.modeHeight = mode.modeHeight;
                        clone.modeWidth = mode.modeWidth;
                        clone.refreshRate = mode.refreshRate;
                        modeList.Add(clone);
                    }
                    bRet = true;
                }
                else
                    throw new Exception("Null Parameters: ");
            }
            catch (Exception ex)
            {
                LOG.Exception(ex);
                bRet = false;
            }
            return bRet;
        }

        /// <summary>
        /// Checks if the values stored in the target list is equal to this list.  
        /// </summary>
        /// <param name="atl">CV object to compare with</param>
        /// <returns></returns>
        public bool CheckEqual(SCustomFormatsList atl)
        {
            bool equalValues = true;

            try
            {
                if (atl != null)    // While setting Value Set(null)        
                {
                    // Lists of different length are unequal without looking at entries. Two empty
                    // lists are equal.
                    if (atl.modeList.Count != modeList.Count)
                    {
                        equalValues = false;
                    }
                    else if (atl.modeList.Count > 0)
                    {
                        for (int i = 0; i < atl.modeList.Count; i++)
                        {
                            DisplayCustomizedMode mode = (DisplayCustomizedMode)atl.modeList[i];
                            DisplayCustomizedMode modeInThisList = (DisplayCustomizedMode)this.modeList[i];
                            // Entries are compared by position, so the same formats in a different
                            // order count as unequal.
                            equalValues = CheckEqual(modeInThisList, mode);
                            if (!equalValues)
                            {
                                break;
                            }
                        }
                    }
                }
                else
                {
                    // A null argument is logged and reported as unequal, not thrown to the caller.
                    throw new System.Exception("Null Parameters: ");
                }
            }
            catch (System.Exception ex)
            {
                LOG.Exception(ex);
                equalValues = false;
            }
            return equalValues;
        }


        /// <summary>
        /// Will add a format to the format list
        /// </summary>
        /// <param name="mode"></param>
        /// <returns></returns>
		public bool AddFormat(DisplayCustomizedMode mode)
		{
			bool added = false;
			
            try
            {
                // An empty list cannot hold a duplicate, so the first format is added without a
                // search.
                if (this.modeList.Count == 0)
                {
                    this.modeList.Add(mode);
                    added = true;
                }
                else if (!this.ContainsFormat(mode))
                {
                    this.modeList.Add(mode);
                    added = true;
                }
             }
            catch (System.Exception ex)
            {
                LOG.Exception(ex);
                added = false;
            }
			
            return added;
		}

        /// <summary>
        /// Will remove one custom format at a given index
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public bool RemoveFormatAt(int index)
        {
            bool removed = false;
            try
            {
                if (index >= 0 && index < this.modeList.Count)
                {
                    //Only try to remove if the index is valid
                    this.modeList.RemoveAt(index);
                    removed = true;
                }
                else
                {
                    // An index out of range is logged and gives false. The exception does not
                    // reach the caller.
                    throw new System.Exception("passed parameter index is out of range");
                }
            }
            catch (System.Exception ex)
            {
                LOG.Exception(ex);
                removed = false;
            }
            return removed;
        }

        /// <summary>
        /// Will remove a specific format from the custom format array
        /// </summary>
        /// <param name="mode"></param>
        public bool RemoveFormat(DisplayCustomizedMode mode)
        {
            bool removed = true;
            //find the element
            try
            {
                int index = -1;
                // The index found here is the first entry with equal values. Only that entry is
                // removed, even if more entries match.
                if (this.ContainsFormat(mode, ref index))
                {
                    removed = this.RemoveFormatAt(index);
                }
            }
            catch (System.Exception ex)
            {
                LOG.Exception(ex);
                removed = false;
            }
            return removed;
        }

        /// <summary>
        /// Removes all the custom formats from the list
        /// </summary>
        public void RemoveAll()
        {
            try
            {
                // Clear runs only when there is something to remove. An empty list is left alone.
                if (modeList.Count > 0)
                {
                    modeList.Clear();
                }                
            }
            catch (System.Exception ex)
            {
                LOG.Exception(ex);
            }
        }

        /// <summary>
        /// Get a custom format
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public DisplayCustomizedMode GetFormatAt(int index)
        {
            
            DisplayCustomizedMode copiedMode = new DisplayCustomizedMode();
            try
            {
                
                // Valid indexes run from 0 to Count - 1. For a list of 3, index 3 fails.
                if (this.modeList.Count > 0 &&
                        index >= 0 && index < this.modeList.Count)
                {
                    // Returns the entry held in the list, not the deep copy that CloneInfo makes.
                    copiedMode = (DisplayCustomizedMode)this.modeList[index];
                }
                else
                {
                    throw new System.Exception("paramter index is out of range");
                }
            }
            catch (System.Exception ex)
            {
                LOG.Exception(ex);
                copiedMode = new DisplayCustomizedMode();
                // Unlike the other members, a bad index is logged and then thrown again to the
                // caller. This includes calls through the indexer.
                throw new System.Exception("paramter index is out of range");
            }
            return copiedMode;
        }

        /// <summary>
        /// This API checks whether the mode is present in the list or not
        /// </summary>
        /// <param name="mode">DisplayCustomizedMode object to be checked</param>
        /// <returns>Returns true if mode is present in the list, otherwise returns false</returns>
        public bool ContainsFormat(DisplayCustomizedMode mode)
        {
            int formatIndex = 0;
            return ContainsFormat(mode, ref formatIndex);
        }

        /// <summary>
        /// This API checks whether the mode is present in the list or not and 
        /// set the index to that of mode position in list
        /// </summary>
        /// <param name="mode">DisplayCustomizedMode object to be checked</param>
        /// <param name="FormatIndex">Returns its position in the list</param>
        /// <returns>Returns true if mode is present in the list, otherwise returns false</returns>
        public bool ContainsFormat(DisplayCustomizedMode mode, ref int FormatIndex)
        {
            bool Format_Found = false;

            try
            {
                if (modeList.Count > 0)
                {
                    int index = 0;
                    // A linear scan that stops at the first match, so a longer list takes longer
                    // to search.
                    foreach (DisplayCustomizedMode cmode in modeList)
                    {
                        Format_Found = CheckEqual(cmode, mode);
                        if (Format_Found)
                            break;

                        index++;
                    }

                    // On a match this is the position of the match. With no match the scan runs to
                    // the end, so this equals Count. For 4 entries and no match it is 4.
                    FormatIndex = index;
                }
                else
                {
                    // On an empty list FormatIndex is not written, so the caller's value stays as
                    // it was.
                    Format_Found = false;
                }
            }
            catch (System.Exception ex)
            {
                LOG.Exception(ex);
                Format_Found = false;
            }
            return Format_Found;
        }

        private bool CheckEqual(DisplayCustomizedMode cv1, DisplayCustomizedMode cv2)
        {
            // Two formats are equal only when base width and height, width and height, and refresh
            // rate all match.
            bool equalValues = (cv1.baseModeHeight == cv2.baseModeHeight &&
                                cv1.baseModeWidth == cv2.baseModeWidth &&
                                cv1.modeHeight == cv2.modeHeight &&
                                cv1.modeWidth == cv2.modeWidth &&
                                cv1.refreshRate == cv2.refreshRate);
            return equalValues;
        }
    }

    /// <summary>
    /// This class is used to store custom format array
    /// </summary>
    public sealed class SProperty_CustomFormatsList : RProperty
    {
        SCustomFormatsList _V;

        /// <summary>
        /// get/set method of property V
        /// </summary>
        public SCustomFormatsList V
        {
            get
            {
                SCustomFormatsList _Temp;
                // Reads go through the shared access service, which calls DoGet. The result comes
                // back as object and is cast back to the list type.
                _Temp = iAccess.Access(CallDoGet, null, false) as SCustomFormatsList;
                return _Temp;
            }
            set
            {
                // Writes also go through the access service, which passes the value on to DoSet.
                iAccess.Access(CallDoSet, value);
            }
        }

        /// <summary>
        /// The delegates are built once in the constructor and reused on every get and set, so no
        /// new delegate is made per access.
        /// </summary>
        readonly AccessCallBack CallDoGet;  //AccessCallBack create-once object
        readonly AccessCallBack CallDoSet;  //AccessCallBack create-once object

        /// <summary>
        /// constructor of the class
        /// </summary>
        public SProperty_CustomFormatsList(IAccess inIAccess)
            : base(inIAccess)
        {
            // Starts with an empty list, so a read before any set returns an empty copy rather
            // than null.
            this._V = new SCustomFormatsList();
            CallDoGet = new AccessCallBack(this.DoGet);
            CallDoSet = new AccessCallBack(this.DoSet);
        }

        /// <summary>
        /// This is a standard way of handleing a property set
        /// </summary>
        /// <param name="Value">the object to be put in</param>
        /// <returns>object - the value put in</returns>
        public object DoSet(object Value)
        {
            // Stores the given list as it is, with no copy. The caller keeps a reference to the
            // same object the property now holds.
            _V = (SCustomFormatsList)Value;
            return Value;
        }

        /// <summary>
        /// This is a standard way of handleing a property get
        /// </summary>
        /// <param name="Value">the object as protocol</param>
        /// <returns>object - the value requested</returns>
        public object DoGet(object Value)
        {
            // Every read hands out a fresh deep copy, so a caller can change the returned list
            // without touching the stored one. A caller must assign it back through V to make
            // changes stick.
            return new SCustomFormatsList(_V);
        }
    }
}
