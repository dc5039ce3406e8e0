/*
 * Keeps an ordered list of SplitDisplaySiblingStruct entries inside a struct, with value-style
 * equality, hashing and a text form. As with the mode list, a default struct holds a null list
 * that the property getter replaces with an empty one on first read. ToString writes a label and
 * then each sibling followed by ';'. TryParse cuts the label at the first '=' because each
 * sibling's own text contains '=' signs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Shared
{
    [Serializable]
    public struct SplitDisplaySiblingListStruct
    {
        #region Basic Implementation

        /// <summary>
        /// Null in a default struct; CloneInfo reads this field directly, while the other members
        /// go through the property.
        /// </summary>
        private List<SplitDisplaySiblingStruct> SplitDisplaySiblingList_;
        private Boolean Initialized_;

        /// <summary>
        /// This mutates the struct, so the created list survives only when the getter is called on
        /// a variable, not on a temporary copy.
        /// </summary>
        private void InitializeIfNeeded()
        {
            if (!Initialized_)
            {
                SplitDisplaySiblingList_ = new List<SplitDisplaySiblingStruct>();
                Initialized_ = true;
            }
        }

        public List<SplitDisplaySiblingStruct> SplitDisplaySiblingList
        {
            get
            {
                InitializeIfNeeded();
                return SplitDisplaySiblingList_;
            }
            // A non-null list marks the struct initialized. A null assigned before the first read is
            // replaced on that read; after it, a null stays null.
            set { SplitDisplaySiblingList_ = value; Initialized_ = Initialized_ || value != null; }
        }

        public SplitDisplaySiblingListStruct(
            List<SplitDisplaySiblingStruct> splitDisplaySiblings)
        {
            SplitDisplaySiblingList_ = new List<SplitDisplaySiblingStruct>();

            if (splitDisplaySiblings != null)
            {
                foreach (SplitDisplaySiblingStruct splitDisplaySibling in splitDisplaySiblings)
                {
                    // Each sibling goes through the copy constructor into a list this struct owns;
                    // a null argument leaves the list empty.
                    SplitDisplaySiblingList_.Add(new SplitDisplaySiblingStruct(splitDisplaySibling));
                }
            }
            Initialized_ = true;
        }

        public SplitDisplaySiblingListStruct(
            SplitDisplaySiblingListStruct input)
        {
            SplitDisplaySiblingList_ = new List<SplitDisplaySiblingStruct>();

            // Reading through the property turns an uninitialized input into an empty list, so
            // only a null set after the first read skips the loop.
            if (input.SplitDisplaySiblingList != null)
            {
                foreach (SplitDisplaySiblingStruct splitDisplaySibling in input.SplitDisplaySiblingList)
                {
                    SplitDisplaySiblingList_.Add(new SplitDisplaySiblingStruct(splitDisplaySibling));
                }
            }
            Initialized_ = true;
        }

        public Boolean CloneInfo(
            SplitDisplaySiblingListStruct input)
        {
            Boolean success = false;
            try
            {
                // Uses the input's backing field, not the property, so an input that was never
                // initialized has a null field here. The List constructor then throws
                // ArgumentNullException, which is logged, and false is returned with this struct
                // unchanged.
                SplitDisplaySiblingList_ = new List<SplitDisplaySiblingStruct>(input.SplitDisplaySiblingList_);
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
                SplitDisplaySiblingListStruct A = (SplitDisplaySiblingListStruct)obj;
                success = Equals(A);
            }

            return success;
        }

        public Boolean Equals(
            SplitDisplaySiblingListStruct input)
        {
            Boolean success = false;
            try
            {
                // Unequal counts mean unequal lists; otherwise siblings are compared pairwise, in
                // order, through their Equals, which checks adapter index, display index and split
                // type. Exceptions are logged and reported as unequal.
                if (input.SplitDisplaySiblingList.Count.Equals(SplitDisplaySiblingList.Count))
                {
                    success = true;
                    for (Int32 i = 0; i < input.SplitDisplaySiblingList.Count; i++)
                    {
                        if (!(input.SplitDisplaySiblingList[i]).Equals(SplitDisplaySiblingList[i]))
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
            // Equal lists have equal counts, so this hash agrees with Equals, while all lists of
            // one length share a hash.
            return SplitDisplaySiblingList.Count;
        }

        public override String ToString()
        {
            String str = String.Empty;
            // A sibling renders as three newline-separated name = value lines, so the output is
            // the label, an '=', then each sibling's lines ended by ';'.
            str = "SplitDisplaySiblingListStruct=";
            for (Int32 i = 0; i < SplitDisplaySiblingList.Count; i++)
            {
                str += SplitDisplaySiblingList[i].ToString() + ";";
            }

            return str;
        }

        /// <summary>
        /// Splits the label off at the first '=' and the siblings on ';', as each sibling's text
        /// holds '=' itself. Returns true only if at least one column follows and every column but
        /// an empty last one parses. Stops at the first failure, keeping the siblings read so far.
        /// </summary>
        public static Boolean TryParse(
            String str,
            out SplitDisplaySiblingListStruct result)
        {
            Boolean success = false;
            result = new SplitDisplaySiblingListStruct();

            char[] seps = new char[] { ';' };
            // With no '=' in the text, IndexOf gives -1, so Substring(0) keeps the whole string.
            // With one sibling written by ToString, the text after the label splits into that
            // sibling's lines plus an empty last column, giving one entry and true if it parses.
            String[] columns = str.Substring(str.IndexOf('=') + 1).Split(seps);
            for (Int32 i = 0; i < columns.Length; ++i)
            {
                if (i == columns.Length - 1 && columns[i].Length == 0)
                {
                    break;
                }

                SplitDisplaySiblingStruct temp = new SplitDisplaySiblingStruct();
                if ((SplitDisplaySiblingStruct.TryParse(columns[i], out temp)))
                {
                    result.SplitDisplaySiblingList.Add(temp);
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
