using System;
using System.Security.Permissions;

using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.OverDrive5.Graphics.Shared
{
	/// <summary> Algorithm feature suitable for a Feature with
	/// a writeable property to be <see cref="FanSpeedAlgorithm"/>,
    /// and with minimal overhead. </summary>
	[Serializable]
	public sealed class FanSpeedAlgorithmFeature : Feature
	{
	    // Readonly Property that may be examined with regards to its capability to accept a write
	    public readonly FanSpeedAlgorithm Want;

		/// <summary>Constructor builds an Algorithm Feature.</summary> 
        /// <throws> The base class constructor makes for improper Exceptions. </throws>
        public FanSpeedAlgorithmFeature 
            (
              Tracking                    hasChanges, 
              Tracking                    hasUpdated,
              out Secured<Usability,Value_Usability> usability, 
              out Secured<Algorithm,Value_algorithm> currentValue,  
              out Secured<Algorithm,Value_algorithm> defaultValue,  
              string               myName,
              string               persistenceName
            )
		 : base (myName, SOverDrive5.AspectName, hasChanges, hasUpdated, out usability)
		{	
            // The persistent ID is set on the base class so that profiles can find this fan-speed
            // method by name.
            base.PersistentID = persistenceName;
		    // The current and default method handles go back to the caller, who fills them from
		    // live readings.
		    this.Want = new FanSpeedAlgorithm(hasChanges, hasUpdated, out currentValue, out defaultValue);
		    // This single fan-speed method property is the only writeable that the base class
		    // exposes.
		    base.Writeables = new IWriteable[1]{this.Want};
		}

        /// <summary>Cloning constructor makes a duplicate of given FanSpeedAlgorithmFeature as an
		/// uninitialized new sibling instance of specified type. </summary> 
        /// <param name="cousin"> FanSpeedAlgorithmFeature cousin.</param>
        /// <param name="currentValue"> current Algorithm Feature State value.</param>
        /// <param name="defaultValue"> default Algorithm Feature State value.</param>
        /// <throws> The base class constructor makes for improper Exceptions. </throws>
        public FanSpeedAlgorithmFeature 
            (
              FanSpeedAlgorithmFeature           cousin,
              out Secured<Usability,Value_Usability> usability, 
              out Secured<Algorithm,Value_algorithm> currentValue,  
              out Secured<Algorithm,Value_algorithm> defaultValue
            )
		 : base (cousin, out usability)
		{	
		    // The clone gets fresh current and default method handles, while the property keeps
		    // the cousin's setup.
		    this.Want = new FanSpeedAlgorithm(cousin.Want, out currentValue, out defaultValue);
		    // The base writeable list must point at this instance's own property.
		    base.Writeables = new IWriteable[1]{this.Want};
		}

		/// <summary>Copy constructor makes a full value instance of specified type of
		/// present instances current value. </summary> 
        /// <param name="old"> FanSpeedAlgorithmFeature source. </param>
		public FanSpeedAlgorithmFeature (FanSpeedAlgorithmFeature old) : base (old)
		{	
		    // This copies the method property without giving out any value handle.
		    this.Want = new FanSpeedAlgorithm(old.Want);
		    // The base writeable list is rebuilt so the copy exposes its own property.
		    base.Writeables = new IWriteable[1]{this.Want};
		}
	}
}
