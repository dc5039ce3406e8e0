/*
 * Value pair of a status flag and a slave index, with a text form such as "Status=True;SlaveID=2"
 * that ToString writes and TryParse reads back. Equality has two modes: the default compares both
 * fields, while the lenient mode treats any two entries with Status false as equal whatever their
 * index. GetHashCode is built so that entries equal under either mode share a hash.
 */
using System;

using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.MultiVPU2.Graphics.Shared
{
    [Serializable]
    public struct MultiVPU2Info
    {
        public bool Status;
        public int CurrentSlaveIndex;

        public MultiVPU2Info(bool statusInput, int currentSlaveIndexInput)
        {
            this.Status = statusInput;
            this.CurrentSlaveIndex = currentSlaveIndexInput;
        }

        public MultiVPU2Info(MultiVPU2Info input)
        {
            this.Status = input.Status;
            this.CurrentSlaveIndex = input.CurrentSlaveIndex;
        }

        /// <summary>
        /// Used to clone this object by modifying it directly.
        /// </summary>
        public bool CloneInfo(MultiVPU2Info MultiVPU2Info)
        {
            bool retVal = true;

            try
            {
                this.Status = MultiVPU2Info.Status;
                this.CurrentSlaveIndex = MultiVPU2Info.CurrentSlaveIndex;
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
                MultiVPU2Info input = (MultiVPU2Info)obj;

                retVal = this.Equals(input);
            }

            return retVal;
        }

        public override int GetHashCode()
        {
            int retCode = -1;

            // With Status false the hash is 0 regardless of index, so {false,3} and {false,5},
            // which are equal in lenient mode, hash alike; with Status true the index itself is
            // the hash.
            if (this.Status == false)
            {
                retCode = 0;    ////Slave index is unknown when MultiVPU2 is enabled - all slaves were effected. We set to 0 so we had one setting to check against.
            }
            else
            {
                retCode = this.CurrentSlaveIndex;
            }

            return retCode;
        }

        public bool Equals(MultiVPU2Info MultiVPU2Info)
        {
            return this.Equals(MultiVPU2Info, false);
        }

        /// <summary>
        /// The statuses must match first. When both are false and checkSlavesOnlyMultiVPUEnable is
        /// true the result is true without looking at the index; in every other case the indices
        /// must also be equal. So {false,3} vs {false,5} is false by default and true in lenient
        /// mode, while {true,3} vs {true,5} is false either way.
        /// </summary>
        public bool Equals(MultiVPU2Info MultiVPU2Info, bool checkSlavesOnlyMultiVPUEnable)
        {
            bool retVal = false;
            bool statusMatch = false;
            bool slaveIndexMatch = false;

            try
            {
                if (this.Status == MultiVPU2Info.Status)
                {
                    if (!this.Status && checkSlavesOnlyMultiVPUEnable != false)
                    {
                        ////Do nothing - Unknown which slaves are effected and it is recorded elsewhere.
                        retVal = true;
                    }
                    else
                    {
                        if (this.CurrentSlaveIndex == MultiVPU2Info.CurrentSlaveIndex)
                        {
                            retVal = true;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }

            return retVal;
        }

        public override string ToString()
        {
            string stateString = "Status=";

            if (this.Status == true)
            {
                stateString += Boolean.TrueString;
            }
            else
            {
                stateString += Boolean.FalseString;
            }

            stateString += ";SlaveID=" + this.CurrentSlaveIndex.ToString();

            return stateString;
        }

        /// <summary>
        /// Splits on the first ';', then each half on its first '='; the key names are not checked,
        /// only the text after each '='. Status is true only for exactly "True", and any other text
        /// gives false. Null input, a missing ';' or '=', or a non-integer index throws inside the
        /// try and yields false. "Status=True;SlaveID=2" gives {true,2}.
        /// </summary>
        public static bool TryParse(string s_, out MultiVPU2Info result_)
        {
            result_ = new MultiVPU2Info();
            bool retval = false;
            string[] splitString = new string[2];
            string[] splitStatusString = new string[2];
            string[] splitSlaveIndexString = new string[2];
            try
            {
                splitString = s_.Split(new char[] { ';' }, 2);
                splitStatusString = splitString[0].Split(new char[] { '=' }, 2);
                splitSlaveIndexString = splitString[1].Split(new char[] { '=' }, 2);

                if (splitStatusString[1] == (Boolean.TrueString))
                {
                    result_.Status = true;
                }
                else
                {
                    result_.Status = false;
                }

                result_.CurrentSlaveIndex = int.Parse(splitSlaveIndexString[1]);

                retval = true;
            }
            catch
            {
                return false;
            }
            return retval;
        }
    }
}
