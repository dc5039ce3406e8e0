using System;

namespace VELVIVEX.APM.Foundation 
{
	#region IPM Interface Define
	/// <summary>
	/// Contract for the profile manager; profiles are addressed by name everywhere except
	/// AddProfile and SaveProfile, which take a Profile object.
	/// </summary>
	public interface IPM
	{
		#region IPM Profile Management API
		/// <summary>
		/// Retrieve what profile to be applied from registry
		/// </summary>
		/// <param name="profileName">out the profile name if profile is enabled</param>
		POption GetProfileOption(out string profileName);

		/// <summary>
		/// get the profile list by EventType
		/// </summary>
		/// <param name="type">EventType.All will get all profiles</param>
		/// <returns></returns>
		Profile[] GetProfileList(EventType type);

		/// <summary>
		/// Add a profile 
		/// </summary>
		/// <param name="profile">Profile Object</param>
		void AddProfile(Profile profile);

		/// <summary>
		/// Delete a profile 
		/// </summary>
		/// <param name="profileName"></param>
		void DeleteProfile(string profileName);

		/// <summary>
		/// Load profile 
		/// </summary>
		/// <param name="profileName"></param>
		void LoadProfile(string profileName);

		/// <summary>
		/// Apply profile 
		/// </summary>
		/// <param name="profileName"></param>
		void ApplyProfile(string profileName);

		/// <summary>
		/// Register Callback on ADM
		/// </summary>
		/// <returns></returns>
		bool RegisterDelegate();

		/// <summary>
		/// Unregister Callback on ADM
		/// </summary>
		void UnregisterDelegate();

		/// <summary>
		/// Import the proflle from outer file
		/// </summary>
		/// <param name="fileName">profile file with "amp" as extension</param>
		void ImportProfile(string fileName);

		/// <summary>
		/// Export the profile to outer file
		/// </summary>
		/// <param name="fileName">profile file with "amp" as extension</param>
		void ExportProfile(string fileName);

		/// <summary>
		/// Validate the profile if it can be applied to system
		/// </summary>
		/// <param name="profileName"></param>
		/// <returns></returns>
		bool ValidateProfile(string profileName);

		/// <summary>
		/// Get the Aspects which the system can support
		/// </summary>
		/// <returns></returns>
		PAspect[] GetSupportedAspects(); 
		
		/// <summary>
		/// Save profile to registry
		/// </summary>
		/// <param name="profile">Profile to write registry, null if save logon profile</param>
		/// <param name="checkedAspects">Aspects to be written to registry</param>
		/// <param name="option">POption</param>
		void SaveProfile(bool all,Profile profile, PAspect[] checkedAspects,POption option); 

		/// <summary>
		/// Change the modifier and key of the profile
		/// </summary>
		/// <param name="profileName"></param>
		/// <param name="modifier"></param>
		/// <param name="key"></param>
		void ModifyHotkey(string profileName,string modifier,string key);
		#endregion
	
	}
	#endregion
}
