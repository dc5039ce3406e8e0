using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.DeviceDFP.Graphics.Shared
{
    /// <summary>
    /// This class contains the information that defines the TroubleShoot feature
    /// </summary>
    [System.Serializable()]
    public sealed class TroubleShoot_Feature : Feature
    {
        public static readonly string MyName = "Trouble Shoot";

        public TroubleShoot_Control Control;

        /// <summary>
        /// Made by the flat panel aspects of both generations (SDeviceDFP, SDeviceDFP2).
        /// </summary>
        public TroubleShoot_Feature(Tracking hasChanges, Tracking hasUpdated, out Secured<Usability, Value_Usability> usability, out Secured<TroubleShoot, Value_TroubleShoot> currentValue, out Secured<TroubleShoot, Value_TroubleShoot> defaultValue)
            : base(MyName, hasChanges, hasUpdated, out usability)
        {
            // Must come before Writeables; the array captures the reference Control holds at that
            // point.
            Control = new TroubleShoot_Control(MyName, hasChanges, hasUpdated, out currentValue, out defaultValue);

            //Update the writeable control array
            Writeables = new IWriteable[] { Control };

            // None keeps troubleshooting out of profiles.
            ProfileControlling_ = ProfileControllingOptions.None;
        }

        public TroubleShoot_Feature(TroubleShoot_Feature cousin, out Secured<Usability, Value_Usability> usability, out Secured<TroubleShoot, Value_TroubleShoot> currentValue, out Secured<TroubleShoot, Value_TroubleShoot> defaultValue)
            : base(cousin, out usability)
        {
            Control = new TroubleShoot_Control(cousin.Control, out currentValue, out defaultValue);

            //Update the writeable control array
            Writeables = new IWriteable[] { Control };

            ProfileControlling_ = cousin.ProfileControlling_;
        }

        /// <summary>
        /// Copies another instance; no value handles are returned, and the profile option is kept
        /// from the source.
        /// </summary>
        public TroubleShoot_Feature(TroubleShoot_Feature old)
            : base(old)
        {
            Control = new TroubleShoot_Control(old.Control);

            //Update the writeable control array
            Writeables = new IWriteable[] { Control };

            ProfileControlling_ = old.ProfileControlling_;
        }
    }
}
