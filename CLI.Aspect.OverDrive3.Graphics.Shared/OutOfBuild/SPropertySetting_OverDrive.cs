/*
 * Base for int settings that carry a minimum, a maximum, a step and a current value, stored at
 * construction and open to change through properties. Validate accepts a value only inside the
 * inclusive range from MinLimit to MaxLimit.
 */
using System;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.OverDrive3.Graphics.Shared
{
    [Serializable]
    public abstract partial class SPropertySetting_OverDrive : SPropertySetting_Int
    {
        protected SPropertySetting_OverDrive(SProperty_Int R, int MinIn,
            int MaxIn, int CurrentIn, int StepIn, String NameIn) :
            base(R, NameIn)
        {
            _MinLimit = MinIn;
            _MaxLimit = MaxIn;
            _Step = StepIn;
            _Current = CurrentIn;
        }

        public int MinLimit
        {
            get { return _MinLimit; }
            set { _MinLimit = value; }
        }

        public int MaxLimit
        {
            get { return _MaxLimit; }
            set { _MaxLimit = value; }
        }

        public int Step
        {
            get { return _Step; }
            set { _Step = value; }
        }

        public int Current
        {
            get { return _Current; }
            set { _Current = value; }
        }

        /// <summary>
        /// Validate value using MinLimit and MaxLimit.
        /// </summary>
        /// <param name="Source"></param>
        /// <returns></returns>
        protected override bool Validate(int Source)
        {
            bool Ret_Val = false;

            // Both ends count as valid: with limits 100 and 500, the values 100 and 500 pass while
            // 99 and 501 fail. Step and Current play no part in the check.
            if (Source >= _MinLimit && Source <= _MaxLimit)
            {
                Ret_Val = true;
            }
            return Ret_Val;
        }
    }
}
