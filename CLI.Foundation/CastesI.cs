using System.Collections;

namespace VELVIVEX.CLI.Foundation
{
	/// <summary>
	/// The abstract description of the ICastes.
	/// </summary>
	/// <remarks>
	/// No default implementation of ICastes so will remain abstract.	
	/// Any class derived from ICastes should change the Type, not use the interface.
	/// </remarks>
	public interface CastesI : CCAAI
	{
		ComponentsI component { get; }
		ArrayList adapterList { get; }

		SCaste sCaste { get; set; }

		bool Initialize();
		/// <summary>
		/// Resolves the aspect types, then builds them on each active adapter and registers their
		/// hotkey actions.
		/// </summary>
		void Create(XAspects aspectNodes);
		/// <summary>
		/// Destroys aspect instances on every adapter, then calls each aspect type's static
		/// Cleanup.
		/// </summary>
		void Destroy();
		void Cleanup();
		int GetSAdapterCount();
	}
}
