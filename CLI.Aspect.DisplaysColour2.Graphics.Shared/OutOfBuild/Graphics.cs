/*
 * Defines setting types for a display colour graphics aspect. Two sealed settings wrap a bool and
 * a string and report UnApplied as false, while three abstract float settings limit accepted
 * values by overriding Validate with inclusive ranges; concrete settings derive from those. Each
 * constructor passes its out parameters and name straight to its base.
 */
using System;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;
using System.Drawing;

namespace VELVIVEX.CLI.Aspect.DisplaysColour2.Graphics.Shared
{
    #region C# OPERATIONAL PROPERTIES

    #region CAspect sub-components

    #region CProperty_Operational sub-components

    #region Setting sub-components

    [Serializable]
    public sealed class SATIMode_Control : SPropertySetting_bool
    {
        public SATIMode_Control(out _bool_ C_, out _bool_ D_, string name_) : base(out C_, out D_, name_) { }
        #region Programming - Unapplied particular to type
        /// <summary>
        /// Returns false whatever the current value is.
        /// </summary>
        public override bool UnApplied() { return false; }
        #endregion
    }

    [Serializable]
    public sealed class SLUT_Control : SPropertySetting_string
    {
        public SLUT_Control(out _string_ C_, out _string_ D_, string name_) : base(out C_, out D_, name_) { }
        #region Programming - Unapplied particular to type
        /// <summary>
        /// Like the bool setting, this always reports false.
        /// </summary>
        public override bool UnApplied() { return false; }
        #endregion
    }

    [Serializable]
    public abstract class SPropertySetting_Gamma : SPropertySetting_float
    {
        /// <summary>
        /// Abstract, so only derived settings can be created with this range.
        /// </summary>
        protected SPropertySetting_Gamma(out _float_ C_, out _float_ D_, string name_) : base(out C_, out D_, name_) { }
        protected override bool Validate(float Source)
        {
            // Both ends count: 0.5 and 3.5 pass, 3.6 fails.
            return Source >= 0.5f && Source <= 3.5f;
        }
    }

    [Serializable]
    public abstract class SPropertySetting_Brightness : SPropertySetting_float
    {
        protected SPropertySetting_Brightness(out _float_ C_, out _float_ D_, string name_) : base(out C_, out D_, name_) { }
        protected override bool Validate(float Source)
        {
            // Allows negative values, so -100, 0 and 100 all pass.
            return Source >= -100.0f && Source <= 100.0f;
        }
    }

    [Serializable]
    public abstract class SPropertySetting_Contrast : SPropertySetting_float
    {
        protected SPropertySetting_Contrast(out _float_ C_, out _float_ D_, string name_) : base(out C_, out D_, name_) { }
        protected override bool Validate(float Source)
        {
            // Negative values fail here; 0 and 200 both pass.
            return Source >= 0.0f && Source <= 200.0f;
        }
    }

    #endregion

    #endregion

    #endregion

    #endregion
}
