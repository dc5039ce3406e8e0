/*
 * Defines a named, change-tracked TVInfo setting by deriving from Writeable<TVInfo, Value_TVInfo>.
 * It adds internal constructors that pass their arguments straight to the base, plus a Validate
 * override.
 */
using System;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Caste.Graphics.Shared;

namespace VELVIVEX.CLI.Aspect.DeviceTV.Graphics.Shared
{
    [Serializable]
    public sealed class TVInfo_Control : Writeable<TVInfo, Value_TVInfo>
    {
        #region Constructors

        /// <summary>
        /// The base constructor receives the name, both Tracking objects and the two out slots, and
        /// fills those slots.
        /// </summary>
        internal TVInfo_Control(String name,
                           Tracking hasChanges,
                           Tracking hasUpdated,
                           out Secured<TVInfo, Value_TVInfo> currentValue,
                           out Secured<TVInfo, Value_TVInfo> defaultValue)
            : base(name, hasChanges, hasUpdated, out currentValue, out defaultValue)
        {

        }

        internal TVInfo_Control(TVInfo_Control cousin,
                          out Secured<TVInfo, Value_TVInfo> currentValue,
                          out Secured<TVInfo, Value_TVInfo> defaultValue)
            : base(cousin, out currentValue, out defaultValue)
        {

        }

        internal TVInfo_Control(TVInfo_Control old)
            : base(old)
        {

        }

        #endregion //Constructors

        #region Methods

        /// <summary>
        /// Writeable calls this to accept or reject a value; the rule is in
        /// Value_TVInfo.TryValidate.
        /// </summary>
        protected override bool Validate(TVInfo value)
        {
            return Value_TVInfo.TryValidate(value);
        }

        #endregion //Methods
    }
}
