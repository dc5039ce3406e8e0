/*
 * Builds a serializable feature whose property list holds one control, made from an integer
 * property, a selection count and the feature's own name.
 */
using System;
using VELVIVEX.CLI.Foundation;


namespace VELVIVEX.CLI.Aspect.IntegratedUMAFrameBuffer.Graphics.Shared
{
    #region IUMAFrameBufferProperties

    /// <summary>
    /// Control class
    /// </summary>
    [Serializable]
    public sealed class SUMA_Control : SPropertySetting_UMA
    {
        /// <summary>
        /// Passes all three arguments unchanged to the base setting and adds no state of its own.
        /// </summary>
        public SUMA_Control(SProperty_Int UMAProperty, int numOfSelections, string name) : base(UMAProperty, numOfSelections, name)
        {
        }
    }

    /// <summary>
    /// UMA feature
    /// </summary>
    [Serializable]
    public sealed class SUMA : SFeature
    {
        public SUMA(SProperty_Int UMAProperty, int numOfSelections, string name) : base(name)
        {
            Control = new SUMA_Control(UMAProperty, numOfSelections, name);
            // Control must be assigned first, because the array stores its value at this point.
            _SProperties = new SProperty[] { Control };
        }
    }
    #endregion IUMAFrameBufferProperties

}
