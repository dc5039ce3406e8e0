using System;
using System.Security.Permissions;

using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.OverDrive5.Graphics.Shared
{
	/// <summary> IntegerImmutableFeature is suitable for an Immutable Feature with
	/// a read only Property of type integer for values e.g. MinId, MaxId, Now.
    /// The simplest immutable feature in this family of CCC features. </summary>
    /// <seealso cref="IntegerImmutableProperty"/>
	[Serializable]
	public sealed class IntegerImmutableFeature : Feature
	{
	    /// <summary> Readonly Property that holds the current Integer value. </summary>
        public readonly IntegerImmutableProperty Value;

		/// <summary> Internal Constructor to customize Feature by name.
        /// use this Constructor for Integer Immutable only, the most simple Feature
        /// of Category Immutable with Integer Type and a single Working Character. </summary>
        /// <param name="hasUpdated"> warn Property when Feature Values change. </param>
        /// <param name="usability"> hide Property when Feature is not usable. </param>
        /// <param name="currentValue"> Integer value by non-valid character. </param>
        /// <param name="myName"> Feature identification. </param>
        /// <param name="persistenceName"> Profile persistent ID. </param>
        /// <throws> AdlException Thrown if encapsulated API fails. </throws>
		internal IntegerImmutableFeature
			(
				Tracking                       hasUpdated,
				out Secured<Usability,Value_Usability> usability, 
				out Secured<Int32,Value_int>           currentValue, 
				string                         myName,
                string                         persistenceName
			)
		 : base (myName, SOverDrive5.AspectName, hasUpdated, out usability)
		{
	        // The persistent ID is set before the property is built, so the profile key is in
	        // place first.
	        this.PersistentID = persistenceName;
			// The property takes the feature's own name, because this feature holds only one
			// value.
			this.Value = new IntegerImmutableProperty(hasUpdated, out currentValue, myName);
		    // The base class sees this single integer as its one immutable property.
		    base.Immutables = new IImmutable[1] { this.Value };
            // Profiles query the integer live rather than storing it.
            ProfileControlling_ = ProfileControllingOptions.DoNotSaveOrRestore;
		}

		/// <summary> Internal Cloning constructor given another IntegerImmutableFeature. </summary>
        /// <param name="cousin"> another IntegerImmutableFeature. </param>
        /// <param name="usability"> hide Property when Feature is not usable. </param>
        /// <param name="currentValue"> current current Integer value. </param>
        /// <throws> AdlException Thrown if encapsulated API fails. </throws>
        internal IntegerImmutableFeature
			(
				IntegerImmutableFeature                        cousin,
				out Secured<Usability,Value_Usability> usability, 
				out Secured<Int32,Value_int>           currentValue
			)
		 : base (cousin, out usability)
		{
			// The clone gets a fresh handle for the integer value, while the property keeps the
			// cousin's setup.
			this.Value = new IntegerImmutableProperty(cousin.Value, out currentValue);
		    // The base view is pointed at the cloned property.
		    base.Immutables = new IImmutable[1]{this.Value};
            // The clone keeps the same live-query profile setting as a freshly built feature.
            ProfileControlling_ = ProfileControllingOptions.DoNotSaveOrRestore;
		}

		/// <summary> Internal Copy constructor given another IntegerImmutableFeature. </summary>
        /// <param name="old"> another IntegerImmutableFeature. </param>
        /// <throws> AdlException Thrown if encapsulated API fails. </throws>
		internal IntegerImmutableFeature (IntegerImmutableFeature old) : base (old)
		{
			// This copies the integer property without giving out a value handle.
			this.Value = new IntegerImmutableProperty(old.Value);
		    // The base view is rebuilt so the copy exposes its own property.
		    base.Immutables = new IImmutable[1]{this.Value};
			// The copy keeps the same live-query profile setting as a freshly built feature.
			ProfileControlling_ = ProfileControllingOptions.DoNotSaveOrRestore;
		}
	}
}
