using System;
using System.Collections;

namespace VELVIVEX.CLI.Foundation
{
	/// <summary>
	/// The abstract description of the IAdapters.
	/// </summary>
	/// <remarks>
	/// No default implementation of IAdapters so will remain abstract.
	/// Other aspects of the class can be provided however.
	/// Any class derived from IAdapters should change the Type, not use the interface.
	/// </remarks>
	public interface AdaptersI : CCAAI
	{
		/// <summary>
		/// Set at construction and fixed afterwards; BAspects compares its name with the expected
		/// caste.
		/// </summary>
		CastesI caste { get; }

		string friendlyName { get; set; }

		// This property is here for handling the Aspectscollection (to reduce casting):
		// To add or remove items from the collection:
		//		use IAspect.Create or IAspect.Destroy
		ArrayList aspectList { get; }

		/// <summary>
		/// BCastes only processes an adapter when this is non-null and active.
		/// </summary>
		SAdapter sAdapter { get; set; }

		void Cleanup();

        /// <summary>
        /// Retrieves the state data structure for all aspects
        /// </summary>
        /// <returns>string[] all state data structures</returns>
        string[] GetSAspectNames();
	}
}
