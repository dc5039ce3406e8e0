using System;
using System.Security.Permissions;

using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.OverDrive5.Graphics.Shared
{
	/// <summary> TimeUnlockedFeature is suitable for a Feature with
	/// an immutable property to be <see cref="TimeUnlockedProperty"/>. </summary>
	[Serializable]
	public sealed class TimeUnlockedFeature : Feature
	{
	    // Readonly Property that holds the current Unlocked State
	    public readonly TimeUnlockedProperty When;

		/// <summary> Internal Constructor to customize Feature by name.
        /// use this Constructor for Unlocked Status returning a value of type
        /// true if unlocked at sometime in the past, else locked. </summary>
        /// <param name="hasUpdated"> warn Property when Feature Values change. </param>
        /// <param name="usability"> hide Property when Feature is not usable. </param>
        /// <param name="currentValue"> current String value. </param>
        /// <param name="myName"> Feature identification. </param>
        /// <throws> AdlException Thrown if encapsulated API fails. </throws>
		internal TimeUnlockedFeature
			(
				Tracking                                hasUpdated,
				out Secured<Usability,Value_Usability>  usability, 
				out Secured<String,Value_string>        currentValue, 
				string myName
			)
		 : base (myName, SOverDrive5.AspectName, hasUpdated, out usability)
		{
		    // Only the update hook is passed here, because this property is read-only and so has
		    // no change tracking.
		    this.When = new TimeUnlockedProperty(hasUpdated, out currentValue);
            // The base class sees the unlock time as its one immutable property.
            base.Immutables = new IImmutable[1]{ this.When };
		}

		/// <summary> Internal Cloning constructor given another TimeUnlockedFeature. </summary>
        /// <param name="cousin"> another TimeUnlockedFeature. </param>
        /// <param name="usability"> hide Property when Feature is not usable. </param>
        /// <param name="currentValue"> current String value. </param>
        /// <throws> AdlException Thrown if encapsulated API fails. </throws>
        internal TimeUnlockedFeature
			(
				TimeUnlockedFeature                     cousin,
				out Secured<Usability,Value_Usability>  usability, 
				out Secured<String,Value_string>        currentValue
			)
		 : base (cousin, out usability)
		{
		    // The clone gets a fresh handle for the time string, while the property keeps the
		    // cousin's setup.
		    this.When = new TimeUnlockedProperty(cousin.When, out currentValue);
            // The base view is pointed at the cloned property.
            base.Immutables = new IImmutable[1]{this.When};
		}

		/// <summary> Internal Copy constructor given another TimeUnlockedFeature. </summary>
        /// <param name="old"> another TimeUnlockedFeature. </param>
        /// <throws> AdlException Thrown if encapsulated API fails. </throws>
		internal TimeUnlockedFeature (TimeUnlockedFeature old) : base (old)
		{
            // This copies the time property without giving out a value handle.
            this.When = new TimeUnlockedProperty(old.When);
            // The base view is rebuilt so the copy exposes its own property.
            base.Immutables = new IImmutable[1]{this.When};
		}
	}
}
