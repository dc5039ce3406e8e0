/*
 * Five integers describing one slave adapter: its index and the current, default, minimum and
 * maximum of a local display support value. The properties only wrap private backing fields, and
 * TryParse writes those fields directly because properties cannot be passed as out arguments.
 * ToString and TryParse share a key=value; text form, and the key strings in both must stay
 * identical for a round trip. Equality compares all five fields, while the hash uses only the
 * index.
 */
using VELVIVEX.LOG.Foundation;
using System;

namespace VELVIVEX.CLI.Aspect.MultiVPU2.Graphics.Shared
{
    [Serializable]
    public struct SlaveAdapterStruct
    {
        private int SlaveAdapterIndex_;
        private int LocalDisplaySupport_Current_;
        private int LocalDisplaySupport_Default_;
        private int LocalDisplaySupport_Max_;
        private int LocalDisplaySupport_Min_;

        public int SlaveAdapterIndex
        {
            get
            {
                return this.SlaveAdapterIndex_;
            }
            set
            {
                this.SlaveAdapterIndex_ = value;
            }
        }

        public int LocalDisplaySupport_Current
        {
            get
            {
                return this.LocalDisplaySupport_Current_;
            }
            set
            {
                this.LocalDisplaySupport_Current_ = value;
            }
        }

        public int LocalDisplaySupport_Default
        {
            get
            {
                return this.LocalDisplaySupport_Default_;
            }
            set
            {
                this.LocalDisplaySupport_Default_ = value;
            }
        }

        public int LocalDisplaySupport_Max
        {
            get
            {
                return this.LocalDisplaySupport_Max_;
            }
            set
            {
                this.LocalDisplaySupport_Max_ = value;
            }
        }

        public int LocalDisplaySupport_Min
        {
            get
            {
                return this.LocalDisplaySupport_Min_;
            }
            set
            {
                this.LocalDisplaySupport_Min_ = value;
            }
        }

        /// <summary>
        /// The parameter order puts Min before Max.
        /// </summary>
        public SlaveAdapterStruct(int slaveAdapterIndex, int localDisplaySupport_Current, int localDisplaySupport_Default, int localDisplaySupport_Min, int localDisplaySupport_Max)
        {
            this.SlaveAdapterIndex_ = slaveAdapterIndex;
            this.LocalDisplaySupport_Current_ = localDisplaySupport_Current;
            this.LocalDisplaySupport_Default_ = localDisplaySupport_Default;
            this.LocalDisplaySupport_Min_ = localDisplaySupport_Min;
            this.LocalDisplaySupport_Max_ = localDisplaySupport_Max;
        }

        /// <summary>
        /// Copies all five fields into this instance and returns true once they are set.
        /// </summary>
        public bool CloneInfo(SlaveAdapterStruct SlaveAdapterComboStructInput)
        {
            bool retVal = false;

            try
            {
                this.SlaveAdapterIndex = SlaveAdapterComboStructInput.SlaveAdapterIndex;
                this.LocalDisplaySupport_Current = SlaveAdapterComboStructInput.LocalDisplaySupport_Current;
                this.LocalDisplaySupport_Default = SlaveAdapterComboStructInput.LocalDisplaySupport_Default;
                this.LocalDisplaySupport_Min = SlaveAdapterComboStructInput.LocalDisplaySupport_Min;
                this.LocalDisplaySupport_Max = SlaveAdapterComboStructInput.LocalDisplaySupport_Max;

                retVal = true;
            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }

            return retVal;
        }

        public override bool Equals(System.Object obj)
        {
            bool retVal = false;

            if (obj != null && this.GetType() == obj.GetType())
            {
                SlaveAdapterStruct input = (SlaveAdapterStruct)obj;

                retVal = this.Equals(input);
            }

            return retVal;
        }

        /// <summary>
        /// All five fields must match, so two adapters with the same index but different display
        /// values are unequal even though they share a hash code.
        /// </summary>
        public bool Equals(SlaveAdapterStruct SlaveAdapterComboStructInput)
        {
            bool retVal = false;

            try
            {
                retVal = SlaveAdapterComboStructInput.SlaveAdapterIndex == this.SlaveAdapterIndex &&
                            SlaveAdapterComboStructInput.LocalDisplaySupport_Current == this.LocalDisplaySupport_Current &&
                            SlaveAdapterComboStructInput.LocalDisplaySupport_Default == this.LocalDisplaySupport_Default &&
                            SlaveAdapterComboStructInput.LocalDisplaySupport_Max == this.LocalDisplaySupport_Max &&
                            SlaveAdapterComboStructInput.LocalDisplaySupport_Min == this.LocalDisplaySupport_Min;
            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }

            return retVal;
        }

        /// <summary>
        /// Only the index feeds the hash, which stays consistent with Equals because equal structs
        /// always have equal indices.
        /// </summary>
        public override int GetHashCode()
        {
            return this.SlaveAdapterIndex;
        }

        public override string ToString()
        {
            // Builds text such as
            // "SlaveAdpaterIndex=1;LocalDisplaySupport_Current=2;LocalDisplaySupport_Default=2;LocalDisplaySupport_Min=0;LocalDisplaySupport_Max=4;",
            // with a ';' after every value including the last.
            string sl = string.Empty;

            sl += "SlaveAdpaterIndex=";
            sl += this.SlaveAdapterIndex.ToString() + ";";
            sl += "LocalDisplaySupport_Current=";
            sl += this.LocalDisplaySupport_Current.ToString() + ";";
            sl += "LocalDisplaySupport_Default=";
            sl += this.LocalDisplaySupport_Default.ToString() + ";";
            sl += "LocalDisplaySupport_Min=";
            sl += this.LocalDisplaySupport_Min.ToString() + ";";
            sl += "LocalDisplaySupport_Max=";
            sl += this.LocalDisplaySupport_Max.ToString() + ";";

            return sl;
        }

        public static bool TryParse(string str, out SlaveAdapterStruct result)
        {
            bool retval = true;

            // Starts from all-zero fields, so a field whose key is absent or whose value fails to
            // parse ends up 0.
            result = new SlaveAdapterStruct();

            char[] separator = new char[] { '=', ';' };
            // Splitting on both '=' and ';' yields alternating key and value tokens, so each value
            // sits right after its key. The text above gives "SlaveAdpaterIndex", "1",
            // "LocalDisplaySupport_Current", "2" and so on, ending with an empty token. This runs
            // outside the try, so a null str throws rather than returning false.
            string[] strValues = str.Split(separator);

            // Holds the position of each key's token, in the order index, current, default, min,
            // max; -1 means not found, and a key seen twice keeps its last position.
            int?[] index = new int?[] { -1, -1, -1, -1, -1 };

            try
            {
                // Keys are matched exactly and case-sensitively; value tokens and unknown tokens
                // fall through every branch.
                for (int i = 0; i < strValues.Length; i++)
                {
                    if (strValues[i] == "SlaveAdpaterIndex")
                    {
                        index[0] = i;
                    }

                    else if (strValues[i] == "LocalDisplaySupport_Current")
                    {
                        index[1] = i;
                    }

                    else if (strValues[i] == "LocalDisplaySupport_Default")
                    {
                        index[2] = i;
                    }

                    else if (strValues[i] == "LocalDisplaySupport_Min")
                    {
                        index[3] = i;
                    }

                    else if (strValues[i] == "LocalDisplaySupport_Max")
                    {
                        index[4] = i;
                    }
                }

                // Any missing key makes the result false, but the values below are still parsed.
                for (int i = 0; i < 5; i++)
                {
                    if ((int)index[i] < 0)
                    {
                        retval = false;
                        break;
                    }
                }

                // For a missing key the position is -1, so this reads token 0, normally a key
                // name; int.TryParse then fails and sets the field to 0. A value that is not an
                // integer also leaves 0 in its field without changing the return value.
                if (strValues.Length > (int)index[0] + 1)
                {
                    int.TryParse(strValues[(int)index[0] + 1], out result.SlaveAdapterIndex_);
                }

                if (strValues.Length > (int)index[1] + 1)
                {
                    int.TryParse(strValues[(int)index[1] + 1], out result.LocalDisplaySupport_Current_);
                }

                if (strValues.Length > (int)index[2] + 1)
                {
                    int.TryParse(strValues[(int)index[2] + 1], out result.LocalDisplaySupport_Default_);
                }

                if (strValues.Length > (int)index[3] + 1)
                {
                    int.TryParse(strValues[(int)index[3] + 1], out result.LocalDisplaySupport_Min_);
                }

                if (strValues.Length > (int)index[4] + 1)
                {
                    int.TryParse(strValues[(int)index[4] + 1], out result.LocalDisplaySupport_Max_);
                }
            }
            catch
            {
                retval = false;
            }

            return retval;
        }
    }
}
