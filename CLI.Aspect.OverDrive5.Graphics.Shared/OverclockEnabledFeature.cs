using System;
using System.Security.Permissions;

using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.OverDrive5.Graphics.Shared
{
	/// <summary> OverclockEnabled feature is suitable for a Feature with
	/// a writeable property to be <see cref="OverclockEnabledProperty"/>. </summary>
	[Serializable]
	public sealed class OverclockEnabledFeature : Feature
	{
		/// <summary>
		/// The base class reaches this property through Writeables, which is filled in by each
		/// constructor.
		/// </summary>
		public OverclockEnabledProperty Want;
		/// <summary> Internal Constructor to customize Feature by name.
        /// use this Constructor for Overclock Enabled State returning a value of type
        /// true if enabled, else disabled. </summary>
        /// <param name="hasChanges"> warn Property when Feature Values are changed. </param>
        /// <param name="hasUpdated"> warn Property when Feature Values change. </param>
        /// <param name="usability"> hide Property when Feature is not usable. </param>
        /// <param name="currentValue"> current Boolean value. </param>
        /// <param name="defaultValue"> default Boolean value. </param>
        /// <param name="myName"> Feature identification. </param>
        /// <throws> AdlException Thrown if encapsulated API fails. </throws>
		internal OverclockEnabledFeature
            (
                Tracking                  hasChanges,
                Tracking                  hasUpdated, 
                out Secured<Usability,Value_Usability> usability, 
                out Secured<Boolean, Value_bool> currentValue, 
                out Secured<Boolean, Value_bool> defaultValue, 
                string myName
            )
		 : base (myName, SOverDrive5.AspectName, hasChanges, hasUpdated, out usability)
		{
		    // Both tracking hooks are passed, because this value can be written as well as
		    // refreshed.
		    this.Want = new OverclockEnabledProperty
			     (hasChanges, hasUpdated, out currentValue, out defaultValue);
            // This single overclock switch is the only writeable that the base class exposes.
            base.Writeables = new IWriteable[1]{ this.Want };
		}

		/// <summary> Internal Cloning constructor given another OverclockEnabledFeature. </summary>
        /// <param name="cousin"> another OverclockEnabledFeature. </param>
        /// <param name="usability"> hide Property when Feature is not usable. </param>
        /// <param name="currentValue"> current current Boolean value. </param>
        /// <param name="defaultValue"> current default Boolean value. </param>
        /// <throws> AdlException Thrown if encapsulated API fails. </throws>
        internal OverclockEnabledFeature
            (
                OverclockEnabledFeature                        cousin,
                out Secured<Usability,Value_Usability> usability, 
                out Secured<Boolean, Value_bool>       currentValue, 
                out Secured<Boolean, Value_bool>       defaultValue
            )
		 : base (cousin, out usability)
		{
		    // The clone gets fresh current and default handles, while the property keeps the
		    // cousin's setup.
		    this.Want = new OverclockEnabledProperty
                (cousin.Want, out currentValue, out defaultValue);
            // The base writeable list must point at this instance's own property.
            base.Writeables = new IWriteable[1]{this.Want};
		}

		/// <summary> Internal Copy constructor given another OverclockEnabledFeature. </summary>
        /// <param name="old"> another OverclockEnabledFeature. </param>
        /// <throws> AdlException Thrown if encapsulated API fails. </throws>
		internal OverclockEnabledFeature (OverclockEnabledFeature old) : base (old)
		{
			// This copies the switch property without giving out any value handle.
			this.Want = new OverclockEnabledProperty (old.Want);
            // The base writeable list is rebuilt so the copy exposes its own property.
            base.Writeables = new IWriteable[1]{this.Want};
		}
	}
}
