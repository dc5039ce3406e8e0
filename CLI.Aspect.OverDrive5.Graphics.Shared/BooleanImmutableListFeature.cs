using System;
using System.Security.Permissions;

using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.OverDrive5.Graphics.Shared
{
	/// <summary> Booleanimmutablelist Feature is suitable for an Immutable Feature with
	/// a Focus on List readings of boolean type. </summary>
	[Serializable]
	public sealed class BooleanImmutableListFeature : Feature
	{
	    /// <summary> Readonly Property that holds the Number of GPUs from the Re-Scan. </summary>
        public readonly int NumberOfGPUs;

		/// <summary> private Field that holds BooleanImmutableList Values. </summary>
        private readonly BooleanImmutableProperty[] ValueList;

		/// <summary> Internal Constructor to customize Feature by name.
        /// use this Constructor for Read only lists per character
        /// of Type Boolean, holding the List of the number of GPUs. </summary>
        /// <param name="hasUpdated"> warn Property when Feature Values change. </param>
        /// <param name="usability"> hide Property when Feature is not usable. </param>
        /// <param name="numberOfGPUs"> Integer value for Number Of GPUs.</param>
        /// <param name="currentValues"> Boolean values by non-valid character. </param>
        /// <param name="myName"> Feature identification. </param>
        /// <param name="persistenceName"> Profile persistent ID. </param>
        /// <throws> AdlException Thrown if encapsulated API fails. </throws>
		internal BooleanImmutableListFeature
            (
                Tracking                     hasUpdated,
                out Secured<Usability,Value_Usability> usability, 
                int numberOfGPUs,
                out Secured<Boolean, Value_bool>[] currentValues, 
                string myName, 
                string persistenceName
            )
		 : base (myName, SOverDrive5.AspectName, hasUpdated, out usability)
		{
		    // The persistent ID is set before any per-GPU property is built, so the profile key is
		    // in place before the loop runs.
		    this.PersistentID = persistenceName;
		    // The GPU count fixes the length of every array built below; a count of zero leaves
		    // all of them empty, and a negative count makes the array allocation throw.
		    this.NumberOfGPUs = numberOfGPUs;
	        // The out array is allocated here so the caller always gets one slot per GPU, in the
	        // same order as ValueList.
	        currentValues = new Secured<bool, Value_bool>[this.NumberOfGPUs];
            this.ValueList = new BooleanImmutableProperty[this.NumberOfGPUs];
		    // Index k is the GPU index, so currentValues[k] and ValueList[k] always describe the
		    // same GPU.
		    for (int k = 0 ; k < this.NumberOfGPUs ; k++)
            {
                Secured<Boolean, Value_bool> currentValue;
                // Each property gets the name "Value_" + myName + "_" + k, so a feature named
                // "Fan" on two GPUs yields "Value_Fan_0" and "Value_Fan_1".
                this.ValueList[k] = new BooleanImmutableProperty
                    (hasUpdated, out currentValue, "Value_" + myName + "_" + k.ToString());
                // The caller keeps this handle to push the live reading for GPU k into the
                // matching property.
                currentValues[k] = currentValue;
            }
		    // The base class sees the per-GPU properties through Immutables, so this array must
		    // have the same length as ValueList.
		    base.Immutables = new IImmutable[this.NumberOfGPUs];
		    // CopyTo copies the references, so base.Immutables and ValueList point at the same
		    // property objects.
		    this.ValueList.CopyTo(base.Immutables, 0);
            // Profiles query this feature's values live rather than storing them.
            ProfileControlling_ = ProfileControllingOptions.DoNotSaveOrRestore;
		}

		/// <summary> Internal Cloning constructor given another
        /// BooleanImmutableListFeature. </summary>
        /// <param name="cousin"> another BooleanImmutableListFeature. </param>
        /// <param name="usability"> hide Property when Feature is not usable. </param>
        /// <param name="currentValues"> Boolean values by non-valid character. </param>
        /// <throws> AdlException Thrown if encapsulated API fails. </throws>
        internal BooleanImmutableListFeature
            (
                BooleanImmutableListFeature      cousin,
                out Secured<Usability,Value_Usability> usability, 
                out Secured<Boolean, Value_bool>[] currentValues
            )
		 : base (cousin, out usability)
		{
		    // The clone takes its GPU count from the source, so the two stay index-aligned.
		    this.NumberOfGPUs = cousin.NumberOfGPUs;
		    currentValues = new Secured<bool, Value_bool>[this.NumberOfGPUs];
		    this.ValueList = new BooleanImmutableProperty[this.NumberOfGPUs];
		    for (int k = 0 ; k < this.NumberOfGPUs ; k++)
            {
                Secured<Boolean, Value_bool> currentValue;
                // Each property is cloned from the source GPU at the same index, and this hands
                // back a fresh handle for that GPU's value.
                this.ValueList[k] = new BooleanImmutableProperty(cousin.ValueList[k], out currentValue);
                currentValues[k] = currentValue;
            }
		    // This rebuilds the base view over the cloned properties, not over the source's
		    // properties.
		    base.Immutables = new IImmutable[this.NumberOfGPUs];
		    this.ValueList.CopyTo(base.Immutables, 0);
            ProfileControlling_ = ProfileControllingOptions.DoNotSaveOrRestore;
		}

		/// <summary> Internal Copy constructor given another BooleanImmutableListFeature. </summary>
        /// <param name="old"> another BooleanImmutableListFeature. </param>
        /// <throws> AdlException Thrown if encapsulated API fails. </throws>
		internal BooleanImmutableListFeature (BooleanImmutableListFeature old) : base (old)
		{
            // The copy constructor returns no value handles, so the copied properties have no
            // handle held by any caller.
            this.NumberOfGPUs = old.NumberOfGPUs;
            this.ValueList = new BooleanImmutableProperty[this.NumberOfGPUs];
            for (int k = 0 ; k < this.NumberOfGPUs ; k++)
            {
                // Each GPU's property is copied one by one, so the copy shares no property object
                // with the source.
                this.ValueList[k] = new BooleanImmutableProperty(old.ValueList[k]);
            }
            base.Immutables = new IImmutable[this.NumberOfGPUs];
            this.ValueList.CopyTo(base.Immutables, 0);
			ProfileControlling_ = ProfileControllingOptions.DoNotSaveOrRestore;
		}

        /// <summary> Indexer to support the convenient acccess to the Property
        /// by the Feature itself. Therefore programmer can use the Feature to
        /// access the Property without the need of reconstructing a new property
        /// while further examining the property's state as revelead by the 
        /// dispatched accessor. </summary>
        /// <param name="gpu">gpu index of the array of getters to be dispatched.</param>
        /// <returns>A reference to the corresponding getter.</returns>
        public BooleanImmutableProperty GetValue(int gpu)
        {
            // Valid indexes run from 0 to NumberOfGPUs - 1; with 2 GPUs, 2 and -1 are both
            // rejected.
            if (gpu < 0 || gpu >= this.NumberOfGPUs)
            {
                // This call reports the bad index and throws, so the return below is only reached
                // with a valid index.
                LogMessages.ReportNullArgumentAndThrowException
                    ("Index 'i' [" + gpu + "] out of range [" + this.NumberOfGPUs + "]");
            }
            return this.ValueList[gpu];
        }

	}
}
