/*
 * A named, serializable profile with its trigger EventType, a description, an optional application
 * and hotkey, and castes held as children through PObject's name-keyed list.
 */
using System;

namespace VELVIVEX.APM.Foundation 
{
	#region Profile : Profile Persistence 
	[Serializable()]
	public sealed class Profile : PObject 
	{
		public string Description=string.Empty;
		public EventType EventType;
		public PCaste[] Castes
		{
			get
			{
				return (PCaste[])ToArray(typeof(PCaste));
			}
		}
		public PApplication Application;
		public PHotkey HotKey;

		public Profile(string name,EventType type,string description):base(name)
		{
			EventType=type;
			Description=description;
		}

	}
	#endregion

}
