using System;

namespace VELVIVEX.CLI.Foundation
{
	/// <summary>
	/// The abstract description of the Aspects feature implemented by an Aspect.
	/// </summary>
	/// <remarks>
	/// No default implementation of IAspects so will remain abstract.
	/// Other aspects of the class can be provided however.
	/// Any class derived from IAspect  should change the Type, not use the interface.
	/// </remarks>
	public interface AspectsI : CCAAI
	{
		/// <summary>
		/// Pointer to parent Adapters
		/// </summary>
		AdaptersI adapter { get; }

		/// <summary>
		/// Supplies the name that adapters report in GetSAspectNames.
		/// </summary>
		SAspect sAspect { get; set; }

		/// <summary>
		/// Called by the caste during teardown, after the adapter's list has already been cleared.
		/// </summary>
		void Destroy();
	}
}
