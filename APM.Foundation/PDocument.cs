/*
 * Holds the persisted state: the selected POption with its profile name, the logon profile in its
 * own field, and the named profiles in a table keyed by profile name. Named profiles are looked
 * up, added, replaced and removed by name, and NamedProfiles returns a fresh array of the table's
 * values.
 */
using System;
using System.Collections;
using System.Globalization;

namespace VELVIVEX.APM.Foundation 
{
	#region PDocument : Document for Persistence
	[Serializable()]
	public sealed class PDocument
	{
		public const string DocumentVersion="1.1";
		public const string LogonProfileName="Logon";
		
		public POption ProfileOption=POption.UsingLogonProfile;
		/// <summary>
		/// These initial values are overwritten by both constructors, which assign ProfileOption
		/// and ProfileName from their arguments.
		/// </summary>
		public string ProfileName=LogonProfileName;
		public Profile LogonProfile;
		public readonly EventType LogonProfileEvent=EventType.SystemEvent;
		private Hashtable namedProfiles;

		public Profile[] NamedProfiles
		{
			get
			{
				Profile[] profiles=new Profile[namedProfiles.Values.Count];
				namedProfiles.Values.CopyTo(profiles,0);
				return profiles;
			}
		}
		
		public PDocument(POption option,string optionPName,Profile logonProfile)
		{
			ProfileOption=option;
			ProfileName=optionPName;
			LogonProfile=logonProfile;
			namedProfiles=new Hashtable();
		}

		/// <summary>
		/// Chains to the first constructor so namedProfiles exists before the loop; a duplicate
		/// name in the array makes Hashtable.Add throw ArgumentException.
		/// </summary>
		public PDocument(POption option,string optionPName,Profile logonProfile,Profile[] namedProfiles):this(option,optionPName,logonProfile)
		{
			foreach(Profile profile in namedProfiles)
				this.namedProfiles.Add(profile.Name,profile);
		}

		public bool ProfileExist(string profileName)
		{
			return namedProfiles.ContainsKey(profileName);
		}

		/// <summary>
		/// Returns null for an unknown name, unlike AddProfile, UpdateProfile and RemoveProfile,
		/// which throw ApplicationException.
		/// </summary>
		public Profile GetProfile(string profileName)
		{
			if(!ProfileExist(profileName))
				return null;
			return (Profile)namedProfiles[profileName];
		}
	
		public void AddProfile(Profile namedProfile)
		{
			if(ProfileExist(namedProfile.Name))
				throw new ApplicationException("The profile already exists - "+namedProfile.Name);
			namedProfiles.Add(namedProfile.Name,namedProfile);
		}

		public void UpdateProfile(Profile existProfile)
		{
			if(!ProfileExist(existProfile.Name))
				throw new ApplicationException("The profile does not exist - "+existProfile.Name);
			namedProfiles[existProfile.Name]=existProfile;
		}
		
		public void RemoveProfile(Profile existProfile)
		{
			if(!ProfileExist(existProfile.Name))
				throw new ApplicationException("The profile does not exist - "+existProfile.Name);
			namedProfiles.Remove(existProfile.Name);
		}

		public static bool IsLogonProfile(Profile profile)
		{
			// Lower-cases both names with the same culture so case is ignored: "LOGON" and "logon"
			// both match "Logon".
			return profile.Name.ToLower(new CultureInfo("")).Equals(LogonProfileName.ToLower(new CultureInfo("")));
		}
	}
	#endregion

	
}
