using System;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.OverDrive3.Graphics.Shared
{
    [Serializable]
    public abstract partial class SPropertySetting_Temperature : SPropertyStatus_Int
    {
        protected SPropertySetting_Temperature(SProperty_Int R, int MinIn,
            int MaxIn, String Name) : base(R, Name)
        {
            // Limits have no setters, so they stay fixed after construction.
            _MinLimit = MinIn;
            _MaxLimit = MaxIn;
        }

        public int MinLimit
        {
            get { return _MinLimit; }
        }

        public int MaxLimit
        {
            get { return _MaxLimit; }
        }

        /// <summary>
        /// All temperature objects are READONLY,
        /// there will never be any changes to save.
        /// </summary>
        /// <returns></returns>
        public override bool UnApplied()
        {
            return false;
        }
    }
}
