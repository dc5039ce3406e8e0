/*
 * Defines three sealed features for graphics workstation settings. Each one wraps exactly one
 * writeable control: quad buffer stereo (DESTEREO values), dual screen mode (DE values) or the
 * workstation profile list. Every feature has three constructors that follow one pattern. A fresh
 * one gives the Tracking pair to both the base feature and a newly built control, and hands the
 * control's current and default Secured holders back through out parameters. A cousin one builds
 * its control from the cousin's control, and a copy one builds from an existing feature's control.
 * Each constructor ends by setting Writeables to a one-element array holding the new control.
 */
using System;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.WorkstationConfig.Graphics.Shared
{
    [Serializable]
    public sealed class QuadBufferStereo_Feature : Feature
    {
        /// <summary>
        /// Passed both as the base feature's name and as the control's name, so the feature and its
        /// control carry the same name.
        /// </summary>
        public static readonly string MyName = "Quad Buffer Stereo";
       
        /// <summary>
        /// Holder for the blue-line stereo connection flag; it lives outside the control and so is
        /// not among the Writeables.
        /// </summary>
        private Secured<bool, Value_bool> isStereoConnectionBlueline_;

        /// <summary>
        /// The getter reads through two levels: the Secured holder's Value, then that wrapper's
        /// bool Value.
        /// </summary>
        public bool  IsStereoConnectionBlueline
        {
            get { return isStereoConnectionBlueline_.Value.Value;}
            set {}
        }
        public QuadBufferStereo_Control Control;

        /// <summary>
        /// The caller receives five holders through out parameters: the control's current and
        /// default DESTEREO values, the base feature's usability, and the new blue-line flag
        /// holder.
        /// </summary>
        public QuadBufferStereo_Feature(out Secured<DESTEREO, Value_DESTEREO> currentValue, out Secured<DESTEREO, Value_DESTEREO> defaultValue, out Secured<Usability, Value_Usability> usability,out Secured<bool, Value_bool> isStereoConnectionBlueline,Tracking hasChanges,Tracking hasUpdated)
            : base(MyName, hasChanges,hasUpdated, out usability)
        {
            Control = new QuadBufferStereo_Control(out currentValue, out defaultValue, hasChanges,hasUpdated,MyName);
            // The chained assignment stores the same new holder in the field and in the out
            // parameter, so the holder the caller gets is the one this feature reads.
            isStereoConnectionBlueline_ = isStereoConnectionBlueline = new Secured<bool, Value_bool>();
            // Must come after the Control assignment, because the array is built from Control's
            // value at this point; built earlier, it would hold null.
            Writeables = new IWriteable[] { Control };  // convert to same type
        }

        public QuadBufferStereo_Feature(out Secured<DESTEREO, Value_DESTEREO> currentValue, out Secured<DESTEREO, Value_DESTEREO> defaultValue, out Secured<Usability, Value_Usability> usability, out Secured<bool, Value_bool> isStereoConnectionBlueline, QuadBufferStereo_Feature cousin)
            :base(cousin, out usability)
        {
            Control = new QuadBufferStereo_Control(out currentValue, out defaultValue, cousin.Control);
            // Takes the cousin's flag holder instead of creating one, so both features read the
            // flag through the same holder.
            isStereoConnectionBlueline_ = isStereoConnectionBlueline = cousin.isStereoConnectionBlueline_;
            Writeables = new IWriteable[] { Control };  // convert to same type
        }

        public QuadBufferStereo_Feature(QuadBufferStereo_Feature old)
            :base(old)
        {
            Control = new QuadBufferStereo_Control(old.Control);
            // Reuses old's holder; nothing is handed out because this constructor has no out
            // parameters.
            isStereoConnectionBlueline_ = old.isStereoConnectionBlueline_;
            Writeables = new IWriteable[] { Control };  // convert to same type
        }
    }

    [Serializable]
    public sealed class DualScreenMode_Feature : Feature
    {
        public static readonly string MyName = "Dual Screen Mode";

        public DualScreenMode_Control Control;

        public DualScreenMode_Feature(out Secured<CLI.Foundation.DE, Value_DE> currentValue,out Secured<CLI.Foundation.DE, Value_DE> defaultValue, out Secured<Usability, Value_Usability> usability, Tracking hasChanges,Tracking hasUpdated)
            : base(MyName,hasChanges,hasUpdated, out usability)
        {
            // The control gets the same Tracking pair as the base feature, so the feature and its
            // control work with one pair of trackers.
            Control = new DualScreenMode_Control(out currentValue, out defaultValue, hasChanges,hasUpdated, MyName);
            Writeables = new IWriteable[] { Control };  // convert to same type
        }

        public DualScreenMode_Feature(out Secured<CLI.Foundation.DE, Value_DE> currentValue, out Secured<CLI.Foundation.DE, Value_DE> defaultValue, out Secured<Usability, Value_Usability> usability, DualScreenMode_Feature cousin)
            :base(cousin, out usability)
        {
            // Built from cousin.Control rather than from cousin itself, since the control
            // constructor takes its tracking from the cousin's control.
            Control = new DualScreenMode_Control(out currentValue, out defaultValue, cousin.Control);
            Writeables = new IWriteable[] { Control };  // convert to same type
        }

        public DualScreenMode_Feature(DualScreenMode_Feature old)
            :base(old)
        {
            Control = new DualScreenMode_Control(old.Control);
            Writeables = new IWriteable[] { Control };  // convert to same type
        }
    }

    [Serializable]
    public sealed class WorkStationProfileList_Feature : Feature
    {
        public static readonly string MyName = "WorkStation ProfileList";

        public WorkStationProfileList_Control Control;

        public WorkStationProfileList_Feature(out Secured<WorkStationProfile, Value_WorkStationProfile> currentValue, out Secured<WorkStationProfile, Value_WorkStationProfile> defaultValue, out Secured<Usability, Value_Usability> usability, Tracking hasChanges, Tracking hasUpdated)
            : base(MyName, hasChanges, hasUpdated, out usability)
        {
            Control = new WorkStationProfileList_Control(out currentValue, out defaultValue, hasChanges, hasUpdated, MyName);
            Writeables = new IWriteable[] { Control };  // convert to same type
        }

        public WorkStationProfileList_Feature(out Secured<WorkStationProfile, Value_WorkStationProfile> currentValue, out Secured<WorkStationProfile, Value_WorkStationProfile> defaultValue, out Secured<Usability, Value_Usability> usability, WorkStationProfileList_Feature cousin)
            : base(cousin, out usability)
        {
            Control = new WorkStationProfileList_Control(out currentValue, out defaultValue, cousin.Control);
            Writeables = new IWriteable[] { Control };  // convert to same type
        }

        public WorkStationProfileList_Feature(WorkStationProfileList_Feature old)
            : base(old)
        {
            // Copy construction has no out parameters; the new control is built entirely from
            // old.Control.
            Control = new WorkStationProfileList_Control(old.Control);
            Writeables = new IWriteable[] { Control };  // convert to same type
        }
    }

}
