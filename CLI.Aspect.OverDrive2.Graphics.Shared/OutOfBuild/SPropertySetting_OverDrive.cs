using System;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.OverDrive2.Graphics.Shared
{
    [Serializable]
    public abstract partial class SPropertySetting_OverDrive : SPropertySetting_Int
    {
        /// <summary>
        /// MinIn and MaxIn are stored as given; nothing here checks that MinIn is not above MaxIn.
        /// </summary>
        protected SPropertySetting_OverDrive(SProperty_Int R, int MinIn, int MaxIn, string Name)
            : base(R, Name)
        {
            _MinLimit = MinIn;
            _MaxLimit = MaxIn;
        }

        /// <summary>
        /// The minimum allowed value by the platform for this property.
        /// </summary>
        public int MinLimit
        {
            get { return _MinLimit; }
            set  { _MinLimit = value; }
        }

        /// <summary>
        /// The maximum allowed value by the platform for this property.
        /// </summary>
        public int MaxLimit
        {
            get { return _MaxLimit; }
            set  { _MaxLimit = value; }
        }

        /// <summary>
        /// Returns true when Source lies within MinLimit and MaxLimit, both ends included; with
        /// limits 0 and 100, both 0 and 100 pass and 101 fails.
        /// </summary>
        protected override bool Validate(int Source)
        {
            bool BadValue = false;

            if ((Source >= _MinLimit) && (Source <= _MaxLimit))
            {
                BadValue = true;
            }

            return BadValue;
        }

        /// <summary>
        /// Always reports false for every range-checked setting built on this class.
        /// </summary>
        public override bool UnApplied()
        {
            return false;
        }
    }
}
