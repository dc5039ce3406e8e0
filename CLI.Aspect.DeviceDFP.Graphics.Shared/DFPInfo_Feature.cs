/*
 * Defines the DFP Info feature, a Feature that holds one control whose values are DFPInfo. Its
 * fresh and cousin constructors hand Secured usability, current-value and default-value handles to
 * the caller. The copy constructor rebuilds the control from the source's control.
 */
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.DeviceDFP.Graphics.Shared
{
    /// <summary>
    /// This class contains the information that defines a DFPInfo feature
    /// </summary>
    [System.Serializable()]
    public sealed class DFPInfo_Feature : Feature
    {

        public static readonly string MyName = "DFP Info";

        /// <summary>
        /// Readonly, so each constructor sets it once, always before Writeables is built from it.
        /// </summary>
        public readonly DFPInfo_Control Control;

        public DFPInfo_Feature(Tracking hasChanges, Tracking hasUpdated, out Secured<Usability, Value_Usability> usability, out Secured<DFPInfo, Value_DFPInfo> currentValue, out Secured<DFPInfo, Value_DFPInfo> defaultValue)
            : base(MyName, hasChanges, hasUpdated, out usability)
        {
            Control = new DFPInfo_Control(MyName, hasChanges, hasUpdated, out currentValue, out defaultValue);

            //Update the writeable control array
            Writeables = new IWriteable[] { Control };

            // None keeps this feature out of profiles.
            ProfileControlling_ = ProfileControllingOptions.None;
        }

        public DFPInfo_Feature(DFPInfo_Feature cousin, out Secured<Usability, Value_Usability> usability, out Secured<DFPInfo, Value_DFPInfo> currentValue, out Secured<DFPInfo, Value_DFPInfo> defaultValue)
            : base(cousin, out usability)
        {
            // Cousin build: the new control copies the source's control and hands back fresh
            // current-value and default-value handles.
            Control = new DFPInfo_Control(cousin.Control, out currentValue, out defaultValue);

            //Update the writeable control array
            Writeables = new IWriteable[] { Control };

            ProfileControlling_ = cousin.ProfileControlling_;
        }

        public DFPInfo_Feature(DFPInfo_Feature old)
            : base(old)
        {
            Control = new DFPInfo_Control(old.Control);

            //Update the writeable control array
            Writeables = new IWriteable[] { Control };

            // Copies keep the source's profile option rather than the None that a fresh build
            // sets.
            ProfileControlling_ = old.ProfileControlling_;
        }
    }
}
