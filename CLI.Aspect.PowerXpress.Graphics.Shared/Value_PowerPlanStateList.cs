using System;
using System.Collections.Generic;

using VELVIVEX.LOG.Foundation;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.PowerXpress.Graphics.Shared
{
    #region PowerPlanStatesList

    /// <summary>
    /// A default instance has a null list and Initialized_ false. The first read of SupportedList
    /// creates an empty list.
    /// </summary>
    [Serializable]
    public struct PowerPlanStateList
    {
        private List<PowerPlanStates> SupportedList_;
        private bool Initialized_;
        public List<PowerPlanStates> SupportedList
        { 
            get 
            {
                // On a default instance, this read replaces the null field with an empty list
                // before returning it.
                InitializeIfNeeded();
                return SupportedList_; 
            }
            set { SupportedList_ = value; Initialized_ = true; } 
        }

        /// <summary>
        /// Copies the elements into a new list, so the two instances never share one. A default
        /// input yields an empty list, because reading input.SupportedList initializes input's
        /// copy.
        /// </summary>
        public PowerPlanStateList(PowerPlanStateList input)
        {
            SupportedList_ = new List<PowerPlanStates>();
            if (input.SupportedList != null)
            {
                foreach (PowerPlanStates state in input.SupportedList)
                {
                    SupportedList_.Add(state);
                }
            }
            Initialized_ = true;
        }

        /// <summary>
        /// A null states gives an empty list. The elements are copied, so later changes to states
        /// do not reach this instance.
        /// </summary>
        public PowerPlanStateList(List<PowerPlanStates> states)
        {
            SupportedList_ = new List<PowerPlanStates>();
            if (states != null)
            {
                foreach (PowerPlanStates state in states)
                {
                    SupportedList_.Add(state);
                }
            }
            Initialized_ = true;
        }
        public void InitializeIfNeeded()
        {
            if (!Initialized_)
            {
                SupportedList_ = new List<PowerPlanStates>();
                Initialized_ = true;
            }

        }
        /// <summary>
        /// Reads input's field directly, without initializing it. For a default input, the List
        /// constructor throws on null; the exception is logged and false is returned, and this list
        /// is left as it was.
        /// </summary>
        public bool CloneInfo(PowerPlanStateList input)
        {
            bool CloneResult = false;

            try
            {
                SupportedList_ = new List<PowerPlanStates>(input.SupportedList_);
                Initialized_ = true;
                CloneResult = true;
            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex);
            }

            return CloneResult;
        }

        /// <summary>
        /// Override GetHashCode for Unit test purposes, silences FxCop warranting.
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Helper comparison method used in container specific Equals() methods.
        /// </summary>
        /// <param name="input"></param>
        public bool Equals(PowerPlanStateList input)
        {
            // Equal only with the same count and the same states in the same order, so [A, B] does
            // not equal [B, A]. If this instance was never initialized, its null field throws; the
            // exception is logged and false is returned.
            Boolean EqualResult = false;

            try
            {
                if (((input.SupportedList.Count).Equals(this.SupportedList_.Count)))
                {
                    EqualResult = true;

                    for (int curItemIndex = 0; curItemIndex < input.SupportedList.Count; curItemIndex++)
                    {
                        if (false == input.SupportedList[curItemIndex].Equals(this.SupportedList_[curItemIndex]))
                        {
                            EqualResult = false;
                            break;
                        }
                    }
                }
            }

            catch (Exception ex)
            {
                LogMessages.Exception(ex);
            }

            return EqualResult;
        }

        /// <summary>
        /// Overridable Equals.  This calls the helper Equals method.
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals(object obj)
        {
            // Only a boxed PowerPlanStateList can match. Any other type or null gives false.
            return obj != null && GetType() == obj.GetType() && Equals((PowerPlanStateList)obj);
        }

        /// <summary>
        /// Overridable == operator method.  Calls helper Equals method.
        /// </summary>
        /// <param name="pxAppListObj1"></param>
        /// <param name="pxAppListobj2"></param>
        /// <returns></returns>

        public static bool operator ==(PowerPlanStateList pxAppListObj1, PowerPlanStateList pxAppListobj2)
        {
            // Covering case when this is being called with uninitialized lists
            if (!pxAppListObj1.Initialized_ && !pxAppListobj2.Initialized_) { return true; }

            // Case where only one of the lists is initialized.
            if (!pxAppListObj1.Initialized_ || !pxAppListobj2.Initialized_) { return false; }

            // Case where this->I_ and obj.I_ are both true.
            return pxAppListObj1.Equals(pxAppListobj2);
        }

        /// <summary>
        /// Overridable != operator method.  Calls helper Equals method and returns NOT value.
        /// </summary>
        /// <param name="pxAppListObj1"></param>
        /// <param name="pxAppListObj2"></param>
        /// <returns></returns>
        public static bool operator !=(PowerPlanStateList pxAppListObj1, PowerPlanStateList pxAppListObj2)
        {

            // Covering case when this is being called with uninitialized lists
            if (!pxAppListObj1.Initialized_ && !pxAppListObj2.Initialized_) { return false; }

            // Case where only one of the lists is initialized.
            if (!pxAppListObj1.Initialized_ || !pxAppListObj2.Initialized_) { return true; }

            // Case where this->I_ and obj.I_ are both true.
            return !pxAppListObj1.Equals(pxAppListObj2);

        }
    }

    #endregion

    #region PowerPlanState Values

    /// <summary>
    /// Value wrapper for PowerPlanStateList. Every list passes validation, and the setter stores a
    /// deep copy.
    /// </summary>
    [Serializable]
    public struct Value_PowerPlanStateList : IValue<PowerPlanStateList>, IEquatable<PowerPlanStateList>
    {
        private PowerPlanStateList Value_;
        public PowerPlanStateList Value
        {
            get { return Value_; }
            set
            {
                if (TryValidating(value))
                {
                    Value_ = GetClone(value);
                }
            }
        }

        public Value_PowerPlanStateList(PowerPlanStateList value)
        {
            // A struct constructor must assign every field before calling the setter. The setter
            // then replaces this with a copy of value.
            Value_ = new PowerPlanStateList();
            Value = value;
        }

        public override bool Equals(object obj)
        {
            // Another Value_PowerPlanStateList is compared by its stored list. Any other obj goes
            // to PowerPlanStateList.Equals(object), so it matches a boxed PowerPlanStateList.
            if (obj is Value_PowerPlanStateList)
            {
                return this.Value_ == ((Value_PowerPlanStateList)obj).Value_;
            }
            return this.Value_.Equals(obj);
        }
        public bool Equals(PowerPlanStateList obj)
        {
            return this.Value_.Equals(obj);
        }
        public override int GetHashCode()
        {
            return this.Value.GetHashCode();
        }

        public static bool TryValidate(PowerPlanStateList value)
        {
            // All combinations are valid.
            Boolean validatedValue = true;
            return validatedValue;
        }

        /// <summary>
        /// Validates a value before it is stored through the <c>Value</c> setter.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public bool TryValidating(PowerPlanStateList value)
        {
            // technically, no need to use instace level method to    
            // perform statice action outside instance.
            return TryValidate(value);
        }

        public PowerPlanStateList GetClone(PowerPlanStateList value)
        {
            // A new list is built, so the stored value never shares its list with the caller's.
            return new PowerPlanStateList(value);
        }

        public override string ToString()
        {
            String psStringList = "";
            // States X and Y give "X, Y", and an empty or uninitialized list gives "". Reading
            // SupportedList here initializes Value_ if needed.
            foreach (PowerPlanStates ps in Value_.SupportedList)
            {
                psStringList += ps.ToString() + ", ";
            }
            // Removes the separator left after the last state.
            psStringList = psStringList.TrimEnd(new char[] { ',', ' ' });
            return psStringList;
        }

        public bool TryParsing(string s, out PowerPlanStateList result)
        {
            // s must not be null, because Split runs outside the try. The split is on commas only,
            // and Enum.Parse ignores the surrounding spaces, so ToString output parses back
            // element by element.
            string[] splitstr = s.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            List<PowerPlanStates> psList = new List<PowerPlanStates>();
            foreach (string psItem in splitstr)
            {
                try
                {
                    // Numeric strings are accepted even when the number is not defined in the
                    // enum.
                    PowerPlanStates psValue = (PowerPlanStates)Enum.Parse(typeof(PowerPlanStates), psItem);
                    psList.Add(psValue);
                }
                catch
                {
                    // Assumption here is that the string contains an invalid PowerPlanState.  Not considered an invalid PowerPlanState list.
                }
            }
            // Unknown names are dropped silently, so one known and one unknown name give a
            // one-element list. Input with no known names gives an empty list.
            result = new PowerPlanStateList(psList);
            // Always true once Split has succeeded.
            return true;
        }
    }

    #endregion
}
