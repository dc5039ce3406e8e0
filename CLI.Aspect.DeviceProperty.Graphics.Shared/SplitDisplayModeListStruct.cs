/*
 * Holds an ordered list of SplitDisplayMode values inside a struct and gives it value-style
 * equality, hashing and a text form. A default struct has a null list, so the property getter
 * creates an empty one on first read; the constructors and a successful CloneInfo set up a new
 * list directly. ToString writes a label followed by each mode and a ';', and TryParse reads that
 * layout back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Shared
{
    [Serializable]
    public struct SplitDisplayModeListStruct
    {
        #region Basic Implementation

        /// <summary>
        /// Null in a default struct; the other members read it only through SplitDisplayModeList,
        /// so the lazy setup runs first.
        /// </summary>
        private List<SplitDisplayMode> SplitDisplayModeList_;
        /// <summary>
        /// False in a default struct; this is how the getter tells a list that was never set from
        /// one set to null after use.
        /// </summary>
        private Boolean Initialized_;

        /// <summary>
        /// This mutates the struct, so the new list is kept only when the getter runs on a
        /// variable; on a temporary copy, such as a value returned from a method, each read gets
        /// its own empty list.
        /// </summary>
        private void InitializeIfNeeded()
        {
            if (!Initialized_)
            {
                SplitDisplayModeList_ = new List<SplitDisplayMode>();
                Initialized_ = true;
            }
        }

        public List<SplitDisplayMode> SplitDisplayModeList
        {
            get
            {
                InitializeIfNeeded();
                return SplitDisplayModeList_;
            }

            // A non-null value marks the list as initialized. A null assigned before the first read is replaced on
            // that read; after it, a null stays null.
            set { SplitDisplayModeList_ = value; Initialized_ = Initialized_ || value != null; }
        }

        public SplitDisplayModeListStruct(
            List<SplitDisplayMode> splitDisplayModes)
        {
            // Copies the elements into a list this struct owns, so later adds or removes on the
            // caller's list do not show here; a null argument gives an empty list.
            SplitDisplayModeList_ = new List<SplitDisplayMode>();

            if (splitDisplayModes != null)
            {
                foreach (SplitDisplayMode splitDisplayMode in splitDisplayModes)
                {
                    SplitDisplayModeList_.Add(splitDisplayMode);
                }
            }
            Initialized_ = true;
        }

        public SplitDisplayModeListStruct(
            SplitDisplayModeListStruct input)
        {
            SplitDisplayModeList_ = new List<SplitDisplayMode>();

            // Reading through the property turns an uninitialized input into an empty list, so
            // only a null set after its first read skips the loop.
            if (input.SplitDisplayModeList != null)
            {
                foreach (SplitDisplayMode splitDisplayMode in input.SplitDisplayModeList)
                {
                    SplitDisplayModeList_.Add(splitDisplayMode);
                }
            }
            Initialized_ = true;
        }

        public Boolean CloneInfo(
            SplitDisplayModeListStruct input)
        {
            Boolean success = false;
            try
            {
                // If the source list is null, the List constructor throws ArgumentNullException;
                // it is logged, false is returned, and this struct keeps its old list.
                SplitDisplayModeList_ = new List<SplitDisplayMode>(input.SplitDisplayModeList);
                Initialized_ = true;
                success = true;
            }
            catch (Exception E)
            {
                LogMessages.Exception(E);
            }

            return success;
        }

        #endregion Basic Implementation

        #region Equality Functions

        public override Boolean Equals(object obj)
        {
            Boolean success = false;
            if (obj != null && GetType() == obj.GetType())
            {
                SplitDisplayModeListStruct A = (SplitDisplayModeListStruct)obj;
                success = Equals(A);
            }

            return success;
        }

        public Boolean Equals(
            SplitDisplayModeListStruct input)
        {
            Boolean success = false;
            try
            {
                // Lists of different lengths are unequal without comparing elements; lists of
                // equal length are compared pairwise, in order, with each element's Equals. Any
                // exception is logged and reported as unequal.
                if (input.SplitDisplayModeList.Count.Equals(SplitDisplayModeList.Count))
                {
                    success = true;
                    for (Int32 i = 0; i < input.SplitDisplayModeList.Count; i++)
                    {
                        if (!(input.SplitDisplayModeList[i]).Equals(SplitDisplayModeList[i]))
                        {
                            success = false;
                            break;
                        }
                    }
                }
            }
            catch (Exception E)
            {
                LogMessages.Exception(E);
            }

            return success;
        }

        public override int GetHashCode()
        {
            // Equal lists have equal counts, so this hash agrees with Equals, though all lists of
            // the same length share one hash.
            return SplitDisplayModeList.Count;
        }

        public override String ToString()
        {
            String str = String.Empty;
            str = "SplitDisplayModeList=";
            for (Int32 i = 0; i < SplitDisplayModeList.Count; i++)
            {
                str += SplitDisplayModeList[i].ToString() + ";";
            }

            return str;
        }

        /// <summary>
        /// Splits on both '=' and ';' and skips column 0, the label. Returns true only if at least
        /// one column follows and every column but an empty last one parses; a string with neither separator gives false.
        /// Stops at the first failing column, leaving result with the modes read so far.
        /// </summary>
        public static Boolean TryParse(
            String str,
            out SplitDisplayModeListStruct result)
        {
            Boolean success = false;
            result = new SplitDisplayModeListStruct();

            char[] seps = new char[] { '=', ';' };
            // A null str throws here, outside any try block.
            String[] columns = str.Split(seps);
            // Starting at 1 skips the label: SplitDisplayModeList=A;B; splits into the label, A, B
            // and an empty last column, so if A and B both parse, two modes are added and true is
            // returned.
            for (Int32 i = 1; i < columns.Length; ++i)
            {
                if (i == columns.Length - 1 && columns[i].Length == 0)
                {
                    break;
                }

                SplitDisplayMode temp;
                if ((Value_SplitDisplayMode.TryParse(columns[i], out temp)))
                {
                    result.SplitDisplayModeList.Add(temp);
                    success = true;
                }
                else
                {
                    success = false;
                    break;
                }
            }

            return success;
        }

        #endregion
    }
}
