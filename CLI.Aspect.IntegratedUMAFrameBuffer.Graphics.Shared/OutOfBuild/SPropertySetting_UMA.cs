/*
 * Integer property setting that keeps its own reference to the wrapped property and accepts every
 * value in validation.
 */
using System;
using VELVIVEX.CLI.Foundation;
using System.Security.AccessControl;

namespace VELVIVEX.CLI.Aspect.IntegratedUMAFrameBuffer.Graphics.Shared
{
    [Serializable]
    public partial class SPropertySetting_UMA : SPropertySetting_Int
    {
        SProperty_Int UMAProperty;

        protected SPropertySetting_UMA(SProperty_Int UMAProperty, string name) : base(UMAProperty, name)
        {
            this.UMAProperty = UMAProperty;
        }

        /// <summary>
        /// Returns true for every integer, including zero and negatives, since Res is never
        /// changed.
        /// </summary>
        protected override bool Validate(int Source)
        {
            bool Res = true;
            return Res;
        }

    }
}
