using System;
using System.Security.Permissions;

using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.OverDrive5.Graphics.Shared
{
	/// <summary> Protocol feature suitable for a Feature with
	/// a writeable property to be <see cref="FanSpeedProtocol"/>,
    /// and with minimal overhead. </summary>
	[Serializable]
	public sealed class FanSpeedProtocolFeature : Feature
	{
	    // Readonly Property that may be examined with regards to its capability to accept a write
	    public readonly FanSpeedProtocol Want;

		/// <summary>Constructor builds an Protocol Feature.</summary> 
        /// <throws> The base class constructor makes for improper Exceptions. </throws>
        public FanSpeedProtocolFeature 
            (
              Tracking                    hasChanges, 
              Tracking                    hasUpdated,
              out Secured<Usability,Value_Usability> usability, 
              out Secured<Protocol,Value_protocol>   currentValue,  
              out Secured<Protocol,Value_protocol>   defaultValue,  
              string               myName,
              string               persistenceName
            )
		 : base (myName, SOverDrive5.AspectName, hasChanges, hasUpdated, out usability)
		{	
            // The persistent ID is set on the base class so that profiles can find this fan-speed
            // mode by name.
            base.PersistentID = persistenceName;
		    // The current and default mode handles go back to the caller, who fills them from live
		    // readings.
		    this.Want = new FanSpeedProtocol(hasChanges, hasUpdated, out currentValue, out defaultValue);
		    // This single fan-speed mode property is the only writeable that the base class
		    // exposes.
		    base.Writeables = new IWriteable[1]{this.Want};
		}

        /// <summary>Cloning constructor makes a duplicate of given FanSpeedProtocolFeature as an
		/// uninitialized new sibling instance of specified type. </summary> 
        /// <param name="cousin"> FanSpeedProtocolFeature cousin.</param>
        /// <param name="currentValue"> current Protocol Feature State value.</param>
        /// <param name="defaultValue"> default Protocol Feature State value.</param>
        /// <throws> The base class constructor makes for improper Exceptions. </throws>
        public FanSpeedProtocolFeature 
            (
              FanSpeedProtocolFeature                cousin,
              out Secured<Usability,Value_Usability> usability, 
              out Secured<Protocol,Value_protocol>   currentValue,  
              out Secured<Protocol,Value_protocol>   defaultValue
            )
		 : base (cousin, out usability)
		{	
		    // The clone gets fresh current and default mode handles, while the property keeps the
		    // cousin's setup.
		    this.Want = new FanSpeedProtocol(cousin.Want, out currentValue, out defaultValue);
		    // The base writeable list must point at this instance's own property.
		    base.Writeables = new IWriteable[1]{this.Want};
		}

		/// <summary>Copy constructor makes a full value instance of specified type of
		/// present instances current value. </summary> 
        /// <param name="old"> FanSpeedProtocolFeature source. </param>
		public FanSpeedProtocolFeature (FanSpeedProtocolFeature old) : base (old)
		{	
		    // This copies the mode property without giving out any value handle.
		    this.Want = new FanSpeedProtocol(old.Want);
		    // The base writeable list is rebuilt so the copy exposes its own property.
		    base.Writeables = new IWriteable[1]{this.Want};
		}
	}
}
