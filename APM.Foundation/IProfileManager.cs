namespace VELVIVEX.APM.Foundation
{
	/// <summary>
	/// The profile manager as the Load component and the hotkeys reach it: a named profile is applied to the
	/// desktop; an unknown name changes nothing.
	/// </summary>
	public interface IProfileManager
	{
		void ApplyNamedProfile(string profileName);
	}
}
