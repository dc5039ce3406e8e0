/*
 * Feature holding one boolean property, Control, as its only writeable member. It has fresh,
 * cousin and copy constructors. The fresh and cousin constructors both force ProfileControlling_
 * to DoNotSaveOrRestore. The copy constructor takes the option from the old feature instead, so a
 * value changed after construction survives the copy. Each path rebuilds Control and then points
 * Writeables at the new instance.
 */
using System;

using VELVIVEX.CLI.Foundation;


namespace VELVIVEX.CLI.Aspect.PowerXpress.Graphics.Shared
{
    #region Feature - DisableHighPerformanceGpuOnIdle

    [Serializable]
    public sealed class DisableHighPerformanceGpuOnIdle_Feature : Feature
    {

        /// <summary>
        /// The only entry in Writeables; it is replaced in every constructor.
        /// </summary>
        public DisableHighPerformanceGpuOnIdle_Property Control;

        public static readonly String MyName = "DisableHighPerformanceGpuOnIdle";

        public DisableHighPerformanceGpuOnIdle_Feature(Tracking hasChanges, Tracking hasUpdated,
                                                       out Secured<Usability, Value_Usability> usability,
                                                       out Secured<bool, Value_bool> currentValue,
                                                       out Secured<bool, Value_bool> defaultValue)
            : base(MyName, hasChanges, hasUpdated, out usability)
        {
            Control = new DisableHighPerformanceGpuOnIdle_Property(hasChanges, hasUpdated, out currentValue, out defaultValue);

            this.Writeables = new IWriteable[] { Control };
            this.ProfileControlling_ = ProfileControllingOptions.DoNotSaveOrRestore;
        }

        /// <summary>
        /// Internal, unlike the other two constructors. It builds Control from the cousin's
        /// property, which supplies new current and default value handles through the out
        /// parameters.
        /// </summary>
        internal DisableHighPerformanceGpuOnIdle_Feature(DisableHighPerformanceGpuOnIdle_Feature cousin, out Secured<Usability, Value_Usability> usability,
                                                         out Secured<bool, Value_bool> currentValue,
                                                         out Secured<bool, Value_bool> defaultValue)
            : base(cousin, out usability)
        {
            Control = new DisableHighPerformanceGpuOnIdle_Property(cousin.Control, out currentValue, out defaultValue);
            this.Writeables = new IWriteable[] { Control };
            this.ProfileControlling_ = ProfileControllingOptions.DoNotSaveOrRestore;
        }

        public DisableHighPerformanceGpuOnIdle_Feature(DisableHighPerformanceGpuOnIdle_Feature old)
            : base(old)
        {
            Control = new DisableHighPerformanceGpuOnIdle_Property(old.Control);
            this.Writeables = new IWriteable[] { Control };
            // This copies the old feature's setting rather than resetting it, which differs from
            // the other two constructors.
            this.ProfileControlling_ = old.ProfileControlling_;
        }

    }

    #endregion

}
