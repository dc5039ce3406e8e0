using System;
using System.Security.Permissions;

using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.OverDrive5.Graphics.Shared
{
	/// <summary> Unlocked feature is suitable for a Feature with
	/// a writeable property to be <see cref="UnlockedProperty"/>. </summary>
	[Serializable]
	public sealed class UnlockedFeature : Feature
	{
	    /// <summary> Readonly Property that may be examined with 
		/// regards to its capability to accept a write. </summary>
	    public readonly UnlockedProperty Want;
		/// <summary> Internal Constructor to customize Feature by name.
        /// use this Constructor for Unlocked Status returning a value of type
        /// true if unlocked, else locked. </summary>
        /// <param name="hasChanges"> warn Property when Feature Values are changed. </param>
        /// <param name="hasUpdated"> warn Property when Feature Values change. </param>
        /// <param name="usability"> hide Property when Feature is not usable. </param>
        /// <param name="currentValue"> current Boolean value. </param>
        /// <param name="defaultValue"> default Boolean value. </param>
        /// <param name="myName"> Feature identification. </param>
        /// <throws> AdlException Thrown if encapsulated API fails. </throws>
		internal UnlockedFeature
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
		    // The property is wired to both tracking hooks, and the current and default handles go
		    // back to the caller.
		    this.Want = new UnlockedProperty
			     (hasChanges, hasUpdated, out currentValue, out defaultValue);
            // This single unlock property is the only writeable that the base class exposes.
            base.Writeables = new IWriteable[1]{ this.Want };
            // Profiles query the unlock state live rather than storing it.
            ProfileControlling_ = ProfileControllingOptions.DoNotSaveOrRestore;
		}

		/// <summary> Internal Cloning constructor given another UnlockedFeature. </summary>
        /// <param name="cousin"> another UnlockedFeature. </param>
        /// <param name="usability"> hide Property when Feature is not usable. </param>
        /// <param name="currentValue"> current current Boolean value. </param>
        /// <param name="defaultValue"> current default Boolean value. </param>
        /// <throws> AdlException Thrown if encapsulated API fails. </throws>
        internal UnlockedFeature
            (
                UnlockedFeature                        cousin,
                out Secured<Usability,Value_Usability> usability, 
                out Secured<Boolean, Value_bool>       currentValue, 
                out Secured<Boolean, Value_bool>       defaultValue
            )
		 : base (cousin, out usability)
		{
		    // The clone gets fresh current and default handles, while the property keeps the
		    // cousin's setup.
		    this.Want = new UnlockedProperty(cousin.Want, out currentValue, out defaultValue);
            // The base writeable list must point at this instance's own property, not the
            // cousin's.
            base.Writeables = new IWriteable[1]{this.Want};
            ProfileControlling_ = ProfileControllingOptions.DoNotSaveOrRestore;
		}

		/// <summary> Internal Copy constructor given another UnlockedFeature. </summary>
        /// <param name="old"> another UnlockedFeature. </param>
        /// <throws> AdlException Thrown if encapsulated API fails. </throws>
		internal UnlockedFeature (UnlockedFeature old) : base (old)
		{
			// This copies the unlock property without handing any value handle back to a caller.
			this.Want = new UnlockedProperty(old.Want);
            // The base writeable list is rebuilt so the copy exposes its own property.
            base.Writeables = new IWriteable[1]{this.Want};
			ProfileControlling_ = ProfileControllingOptions.DoNotSaveOrRestore;
		}
	}
}
