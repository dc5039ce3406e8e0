namespace VELVIVEX.APM.Foundation 
{
	#region Profile Option Define
	/// <summary>
	/// Unknown is -1 so it stays apart from NoProfile, which is zero and therefore the default
	/// value of a POption field.
	/// </summary>
	public enum POption{ Unknown=-1,NoProfile=0,UsingLogonProfile=1,NamedProfile=2,NamedProfileWithDDUnchanged=3,
		// The names the profile manager uses for the same options.
		noprofile=NoProfile,logonprofile=UsingLogonProfile,customprofile=NamedProfile };
	#endregion
}
