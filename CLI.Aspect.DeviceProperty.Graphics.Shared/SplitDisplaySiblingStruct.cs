/*
 * Describes one member of a split display group as a value type: an adapter index, a display index
 * and a split type. ToString writes the three fields as newline-separated name = value lines, and
 * TryParse reads them back into the private fields. Equality compares all three fields, and == and
 * != go through Equals(object), which boxes the second operand.
 */
using System;
using VELVIVEX.CLI.Caste.Graphics.Shared;

namespace VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Shared
{
    using LOG = VELVIVEX.LOG.Foundation;
    [Serializable]
    public struct SplitDisplaySiblingStruct
    {
        #region Public Data

        private Int32 AdapterIndex_;
        public Int32 AdapterIndex
        {
            get { return AdapterIndex_; }
            set { AdapterIndex_ = value; }
        }

        private Int32 DisplayIndex_;
        public Int32 DisplayIndex
        {
            get { return DisplayIndex_; }
            set { DisplayIndex_ = value; }
        }

        private SplitDisplayType SplitDisplayType_;
        public SplitDisplayType SplitDisplayType
        {
            get { return SplitDisplayType_; }
            set { SplitDisplayType_ = value; }
        }
        #endregion

        #region Raw Construction/Destruction

        public SplitDisplaySiblingStruct(Int32 adapterIndex, Int32 displayIndex, SplitDisplayType splitDisplayType)
        {
            AdapterIndex_ = adapterIndex;
            DisplayIndex_ = displayIndex;
            SplitDisplayType_ = splitDisplayType;
        }

        public SplitDisplaySiblingStruct(SplitDisplaySiblingStruct sibling)
        {
            AdapterIndex_ = sibling.AdapterIndex;
            DisplayIndex_ = sibling.DisplayIndex;
            SplitDisplayType_ = sibling.SplitDisplayType;
        }

        #endregion Raw Construction/Destruction

        /// <summary>
        /// Changes only this variable; if it is called on a copy, such as a value from a getter or
        /// a List indexer, the update is lost.
        /// </summary>
        public void CloneInfo(
            SplitDisplaySiblingStruct sibling)
        {
            AdapterIndex_ = sibling.AdapterIndex;
            DisplayIndex_ = sibling.DisplayIndex;
            SplitDisplayType_ = sibling.SplitDisplayType;
        }

        public override bool Equals(object obj)
        {
            // Make sure the types match.
            if (obj == null || obj.GetType() != typeof(SplitDisplaySiblingStruct))
            {
                return false;
            }

            SplitDisplaySiblingStruct other = (SplitDisplaySiblingStruct)obj;

            return
                (AdapterIndex == other.AdapterIndex) &&
                (DisplayIndex == other.DisplayIndex) &&
                (SplitDisplayType == other.SplitDisplayType);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override String ToString()
        {
            // Each field goes on its own line with its name, the layout that TryParse splits on
            // newline and '='.
            return ("AdapterIndex = " + AdapterIndex_.ToString() + "\n" +
            "DisplayIndex = " + DisplayIndex_.ToString() + "\n" +
            "SplitDisplayType = " + SplitDisplayType_.ToString());
        }

        public static Boolean TryParse(
            String s,
            out SplitDisplaySiblingStruct result)
        {
            // success reflects only the last recognized name, because unknown names and lines
            // without exactly one '=' leave it unchanged. Text with no recognized line returns
            // false, and fields whose names never appear stay at 0 or their default.
            Boolean success = false;
            result = new SplitDisplaySiblingStruct();

            // Replace on a null s throws NullReferenceException, which none of these handlers
            // catch, so it leaves the method instead of returning false.
            try
            {
                // Remove the white space and split on the new lines
                foreach (String str in s.Replace(" ", String.Empty).Split('\n'))
                {
                    // Spaces were removed above, so a line AdapterIndex = 3 arrives as
                    // AdapterIndex=3 and splits into the name and 3.
                    String[] values = str.Split('=');
                    if (values.Length == 2)
                    {
                        switch (values[0])
                        {
                            case "AdapterIndex":
                                // The out argument writes straight into result's private field; on
                                // failure, Int32.TryParse stores 0 there and success becomes
                                // false.
                                success = Int32.TryParse(values[1], out result.AdapterIndex_);
                                break;
                            case "DisplayIndex":
                                success = Int32.TryParse(values[1], out result.DisplayIndex_);
                                break;
                            case "SplitDisplayType":
                                success = Value_SplitDisplayType.TryParse(values[1], out result.SplitDisplayType_);
                                break;
                            default:
                                break;
                        }
                        // The first recognized value that fails to parse ends the loop, so later
                        // lines are not read and false is returned.
                        if (!success)
                        {
                            break;
                        }
                    }
                }
            }
            catch (ArgumentException E)
            {
                LOG.LogMessages.Exception(E, "Error splitting SplitDisplaySibling string: " + s);
                success = false;
            }
            catch (FormatException E)
            {
                LOG.LogMessages.Exception(E, "Error parsing value in SplitDisplaySibling string: " + s);
                success = false;
            }
            catch (OverflowException E)
            {
                LOG.LogMessages.Exception(E, "Error parsing value in SplitDisplaySibling string: " + s);
                success = false;
            }

            return success;
        }

        public static Boolean operator ==(
            SplitDisplaySiblingStruct so1,
            SplitDisplaySiblingStruct so2)
        {
            // There is only an Equals(object) overload, so so2 is boxed before the field
            // comparison.
            return so1.Equals(so2);
        }

        public static Boolean operator !=(
            SplitDisplaySiblingStruct so1,
            SplitDisplaySiblingStruct so2)
        {
            return !so1.Equals(so2);
        }
    }
}
