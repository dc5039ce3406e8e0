/*
 * Value type describing a very large desktop setup: an on/off status, an arrangement text and an
 * ordered list of participant ids. A default-constructed instance has a null list; Initialize
 * fills in defaults once, and the members that read this instance's list call it first. The
 * constructors and CloneInfo drop -1 entries, and TryParse reads back the
 * "Status=...;CurrentArrangements=...;CurrentParticipants=a,b" text that ToString writes. Equality
 * compares status, arrangement text and participants in order, with an option to treat two
 * disabled values as equal.
 */
using System;
using System.Collections.Generic;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.VeryLargeDesktop.Graphics.Shared
{
    [Serializable]
    public struct VeryLargeDesktopInfo
    {
        public bool Status;
        public string CurrentArrangements;
        public List<int> CurrentParticipants_;
        /// <summary>
        /// False in a default-constructed struct; guards Initialize so defaults are applied only
        /// once.
        /// </summary>
        private bool Initialized;
        public List<int> CurrentParticipants
        {
            get
            {
                // Lazily sets defaults so a default-constructed value gives an empty list instead
                // of null.
                if (!Initialized)
                    Initialize();
                return CurrentParticipants_;
            }
            set { CurrentParticipants_ = value; }
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="vldinfo"></param>
        public VeryLargeDesktopInfo(VeryLargeDesktopInfo vldinfo)
        {
            // Every field is assigned first, as a struct constructor requires, and Initialized is
            // set to true so CloneInfo's Initialize call keeps this fresh list.
            Status = false;
            CurrentArrangements = String.Empty;
            CurrentParticipants_ = new List<int>();
            Initialized = true;
            CloneInfo(vldinfo);
        }

        public VeryLargeDesktopInfo(bool status, string currentArrangements, int[] currentParticipants)
        { 
            Status = status;
            CurrentArrangements = currentArrangements;
            CurrentParticipants_ = new List<int>();
            // -1 entries are skipped, so {3,-1,5} stores [3,5]; a null array throws.
            for (int i = 0; i < currentParticipants.GetLength(0); i++)
            {
                if (-1 != currentParticipants[i])
                    CurrentParticipants_.Add(currentParticipants[i]);
            }
            Initialized = true;
        }

        public VeryLargeDesktopInfo(bool status, string currentArrangements, List<int> currentParticipants)
        {
            Status = status;
            CurrentArrangements = currentArrangements;
            CurrentParticipants_ = new List<int>();
            // Same filtering as the array overload: [3,-1,5] stores [3,5].
            for (int i = 0; i < currentParticipants.Count; i++)
            {
                if (-1 != currentParticipants[i])
                    CurrentParticipants_.Add(currentParticipants[i]);
            }
            Initialized = true;
        }

        public void Initialize()
        {
            if (!Initialized)
            {
                Status = false;
                CurrentArrangements = String.Empty;
                CurrentParticipants_ = new List<int>();
                Initialized = true;
            }
        }

        /// <summary>
        /// Appends to the existing list rather than replacing it, so an instance that already has
        /// entries ends up holding both; an uninitialized source leaves this instance at its
        /// defaults.
        /// </summary>
        public void CloneInfo(VeryLargeDesktopInfo vldinfo)
        {
            Initialize();
            if (vldinfo.Initialized)
            {
                Status = vldinfo.Status;
                CurrentArrangements = vldinfo.CurrentArrangements;
                for (int i = 0; i < vldinfo.CurrentParticipants_.Count; i++)
                {
                    if (-1 != vldinfo.CurrentParticipants_[i])
                        CurrentParticipants_.Add(vldinfo.CurrentParticipants_[i]);
                }
            }
        }

        public override bool Equals(Object obj)
        {
            bool equals = false;
            if (obj != null)
            {
                // Exact type check, so only a boxed VeryLargeDesktopInfo can compare equal.
                if (GetType() == obj.GetType())
                {
                    VeryLargeDesktopInfo veryLargeDesktopInfo = (VeryLargeDesktopInfo)obj;
                    equals = Equals(veryLargeDesktopInfo);
                }
            }
            return equals;
        }

        public override int GetHashCode()
        {
            Initialize();
            int hashCode = 1;
            for (int i = 0; i < CurrentParticipants_.Count; i++)
            {
                if (CurrentParticipants_[i] != CurrentParticipants_[i])
                    hashCode *= CurrentParticipants_[i];
            }
            return hashCode;
        }

        public bool Equals(VeryLargeDesktopInfo veryLargeDesktopInfo)
        { return Equals(veryLargeDesktopInfo, false); }

        public bool Equals(VeryLargeDesktopInfo veryLargeDesktopInfo, bool checkSlavesOnlyVeryLargeDesktopEnable)
        {
            // Only this instance is initialized; if the other value was never initialized its null
            // list throws, and the catch logs it and returns false.
            Initialize();
            bool equals = false;
            try
            {
                if (Status == veryLargeDesktopInfo.Status)
                {
                    if (!Status && checkSlavesOnlyVeryLargeDesktopEnable)
                    {
                        equals = true;  //Particicipants and Arrangements should be ignored for slaves+VLDEnable and no api call shall be sent anyway
                    }
                    else if (CurrentArrangements == veryLargeDesktopInfo.CurrentArrangements)
                    {
                        // Since participants are all -1, the only thing is to compare string of arrangements. this is only case where master has enable vld and slaves/master/client has no active monitors
                        if (CurrentParticipants_.Count == veryLargeDesktopInfo.CurrentParticipants_.Count)
                        {
                            equals = true;
                            // Order matters: [1,2] and [2,1] are not equal.
                            for (int iArr = 0; iArr < CurrentParticipants_.Count; iArr++)
                            {
                                if (CurrentParticipants_[iArr] != veryLargeDesktopInfo.CurrentParticipants_[iArr])
                                {
                                    equals = false;
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                LogMessages.Exception(exception);
            }
            return equals;
        }

        public override string ToString()
        {
            Initialize();
            // Produces text such as "Status=True;CurrentArrangements=A;CurrentParticipants=0,1",
            // the layout TryParse expects.
            string text1 = "Status=";
            if (Status)
                text1 += true.ToString();
            else
                text1 += false.ToString();
            text1 += ";CurrentArrangements=" + CurrentArrangements.ToString();
            text1 += ";CurrentParticipants=";
            for (int index = 0; index < CurrentParticipants_.Count; index++)
            {
                // -1 entries are left out of the text.
                if (-1 != CurrentParticipants_[index])
                {
                    text1 += CurrentParticipants_[index].ToString();
                    if (index + 1 < CurrentParticipants_.Count)
                        text1 += ",";
                }
            }
            return text1;
        }

        public static bool TryParse(string s, out VeryLargeDesktopInfo result)
        {
            // result starts from defaults, so it holds an empty list even when parsing fails.
            result = new VeryLargeDesktopInfo();
            result.Initialize();
            try
            {
                string[] strArr1 = new string[3];
                string[] strArr2 = new string[2];
                string[] strArr3 = new string[2];
                string[] strArr4 = new string[2];
                // At most three parts, so any further ';' stays in the participants text; fewer
                // than three parts throws and the method returns false.
                string[] strArr5 = s.Split(new char[]
                             {
                                 ';'
                             }, 3);
                strArr2 = strArr5[0].Split(new char[]
                                 {
                                     '='
                                 }, 2);
                strArr3 = strArr5[1].Split(new char[]
                                 {
                                     '='
                                 }, 2);
                strArr4 = strArr5[2].Split(new char[]
                                 {
                                     '='
                                 }, 2);
                // Status is true only when the text equals true.ToString(), "True"; anything else
                // gives false.
                if (strArr2[1] == true.ToString())
                    result.Status = true;
                else
                    result.Status = false;
                result.CurrentArrangements = strArr3[1];
                int count = 0;
                string[] strArr6;
                // Raises the split count until it exceeds the number of parts, leaving strArr6
                // with every part; for "1,2" the counts 0,1,2,3 give lengths 0,1,2,2 and the loop
                // stops at 3.
                while (true)
                {
                    strArr6 = strArr4[1].Split(new char[]
                                   {
                                       ','
                                   }, count);
                    if (count > strArr6.Length)
                        break;
                    ++count;
                }
                result.CurrentParticipants_.Clear();
                int index1 = 0;
                while (index1 < strArr6.GetLength(0))
                {
                    // Empty parts, such as from an empty participants text, are skipped.
                    if (strArr6[index1] != null && "" != strArr6[index1])
                    {
                        // A non-numeric part throws and the method returns false; negative
                        // numbers, including -1, are dropped.
                        int result1 = int.Parse(strArr6[index1]);
                        if (0 <= result1)
                            result.CurrentParticipants_.Add(result1);
                    }
                    ++index1;
                }
                return true;
            }
            catch
            {
            }
            // Reached only after an exception; result may already hold the status and arrangement
            // read before the failure.
            return false;
        }
    }
}
