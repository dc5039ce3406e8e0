/*
 * Builds an SFeature that groups two enabled toggles with two overdrive controls, one for core
 * clock and one for memory clock. There are three constructors: one builds fresh labelled
 * controls, one builds them from a cousin feature, and one builds them from an old feature. Each
 * then lists the four controls in _SProperties in the same order. In the first two constructors,
 * every out argument is passed straight on to the base or to a control constructor, which must
 * assign it.
 */
using System;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.OverDrive3.Graphics.Shared
{
	[Serializable]
	public sealed partial class SOverDriveFeature : SFeature
	{
		public SEnabled_Control Enable3D;
		public SEnabled_Control EnableLogon;

		public SOverDrive_Control CoreClock;
		public SOverDrive_Control MemoryClock;

		/// <summary>
		/// The hasChanges_ and hasUpdated_ flags default to _boolean_.False, and the same values
		/// reach the base and each of the four controls.
		/// </summary>
		public SOverDriveFeature(
			string name_, 
			out _bool_ Enabled_3DOnly_C_, out _bool_ Enabled_3DOnly_D_, 
			out _bool_ Enabled_Logon_C_, out _bool_ Enabled_Logon_D_, 
			out _int_ CoreClock_C_, out _int_ CoreClock_D_, out _int_ MinCoreClock_, out _int_ MaxCoreClock_, out _int_ StepCoreClock_,
			out _int_ MemoryClock_C_, out _int_ MemoryClock_D_, out _int_ MinMemoryClock_, out _int_ MaxMemoryClock_, out _int_ StepMemoryClock_,
			out _bool_ available_, out _bool_ supported_, 
			_boolean_ hasChanges_ = _boolean_.False, _boolean_ hasUpdated_ = _boolean_.False)
			: base(name_, out available_, out supported_, hasChanges_, hasUpdated_)
		{
            // The last argument is the label text each control is given.
            Enable3D = new SEnabled_Control(out Enabled_3DOnly_C_, out Enabled_3DOnly_D_, hasChanges_, hasUpdated_, "Enable OD3 for 3D Only");
			EnableLogon = new SEnabled_Control(out Enabled_Logon_C_, out Enabled_Logon_D_, hasChanges_, hasUpdated_, "Enable new settings at logon");
            
			CoreClock = new SOverDrive_Control(out CoreClock_C_, out CoreClock_D_, out MinCoreClock_, out MaxCoreClock_, out StepCoreClock_, hasChanges_, hasUpdated_, "CoreClock");
			MemoryClock = new SOverDrive_Control(out MemoryClock_C_, out MemoryClock_D_, out MinMemoryClock_, out MaxMemoryClock_, out StepMemoryClock_, hasChanges_, hasUpdated_, "MemoryClock");

            // _SProperties holds the same four references as the fields, in the order Enable3D,
            // EnableLogon, CoreClock, MemoryClock, and that order is repeated in every
            // constructor.
            _SProperties = new SProperty[] { Enable3D, EnableLogon, CoreClock, MemoryClock };
		}

        /// <summary>
        /// Takes no name; each control is built from cousin_'s matching control while still
        /// returning its out values, and cousin_ is dereferenced for every control, so it must not
        /// be null.
        /// </summary>
        public SOverDriveFeature(
            out _bool_ Enabled_3DOnly_C_, out _bool_ Enabled_3DOnly_D_,
			out _bool_ Enabled_Logon_C_, out _bool_ Enabled_Logon_D_, 
			out _int_ CoreClock_C_, out _int_ CoreClock_D_, out _int_ MinCoreClock_, out _int_ MaxCoreClock_, out _int_ StepCoreClock_,
			out _int_ MemoryClock_C_, out _int_ MemoryClock_D_, out _int_ MinMemoryClock_, out _int_ MaxMemoryClock_, out _int_ StepMemoryClock_,
			out _bool_ available_, out _bool_ supported_,
            SOverDriveFeature cousin_)
            : base(out available_, out supported_, cousin_)
        {
            Enable3D = new SEnabled_Control(out Enabled_3DOnly_C_, out Enabled_3DOnly_D_, cousin_.Enable3D);
            EnableLogon = new SEnabled_Control(out Enabled_Logon_C_, out Enabled_Logon_D_, cousin_.EnableLogon);

            CoreClock = new SOverDrive_Control(out CoreClock_C_, out CoreClock_D_, out MinCoreClock_, out MaxCoreClock_, out StepCoreClock_, cousin_.CoreClock);
            MemoryClock = new SOverDrive_Control(out MemoryClock_C_, out MemoryClock_D_, out MinMemoryClock_, out MaxMemoryClock_, out StepMemoryClock_, cousin_.MemoryClock);

            _SProperties = new SProperty[] { Enable3D, EnableLogon, CoreClock, MemoryClock };
        }

		/// <summary>
		/// Passes old_ to the base and builds each control from old_'s matching control; this
		/// constructor produces no out values.
		/// </summary>
		public SOverDriveFeature(SOverDriveFeature old_)
            : base(old_)
		{
            Enable3D = new SEnabled_Control(old_.Enable3D);
			EnableLogon = new SEnabled_Control(old_.EnableLogon);

			CoreClock = new SOverDrive_Control(old_.CoreClock);
			MemoryClock = new SOverDrive_Control(old_.MemoryClock);

            _SProperties = new SProperty[] { Enable3D, EnableLogon, CoreClock, MemoryClock };
		}
	}
}
