namespace VELVIVEX.CLI.Foundation
{
	/// <summary>
	/// IComponents is the main interface for all ACE Components.
	/// </summary>
	/// <remarks>Typically, a Component is designed as the main point of integration for multiple
	/// targets. Seldom does an object of this type need more than one instance of a Cast class to
	/// provide the maximum value.  Note that extensions may be provided for collections of IIdeaObjects,
	/// caste object references.</remarks>
	public interface ComponentsI : CCAAI
	{
		/// <summary>
		/// Accessor to allow interrogation of the loaded configuration to launch everything.
		/// </summary>
		XCastes casteList { get; }

		// Containing members:
		IShell shellReference { get; }

		/// <summary>
		/// Returns true when at least one caste initializes or the list is empty, and false when
		/// the list is null.
		/// </summary>
		bool Initialize(XCastes castes);
		bool Run();
		void Destroy();
		void Cleanup();
		string[] GetSCasteNames();
		/// <summary>
		/// Returns the negated argument.
		/// </summary>
		int Ping(int nPingCnt);
        void PleaseExit();
	}
}
