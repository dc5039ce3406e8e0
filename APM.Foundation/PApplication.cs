/*
 * Immutable value holders for an application setting, an action and a hotkey: each class takes all
 * of its values in the constructor and exposes them only through getters, so a change means
 * building a new instance (PAspect.UpdateAction, for example, replaces the stored PAction by its
 * name).
 */
using System;

namespace VELVIVEX.APM.Foundation 
{
	#region PApplication : Application Persistence
	[Serializable()]
	public class PApplication
	{
		private string name;
		private string friendlyname;
		private bool launch;
		private bool loadonstart;
		private bool restoreonexit;

		public string Name
		{
			get
			{
				return name;
			}
		}

		public string FriendlyName
		{
			get
			{
				return friendlyname;
			}
		}

		public bool Launch
		{
			get
			{
				return launch;
			}
		}

		public bool LoadOnstart
		{
			get
			{
				return loadonstart;
			}
		}

		public bool RestoreOnexit
		{
			get
			{
				return restoreonexit;
			}
		}

		/// <summary>
		/// Stores the arguments as given, with no checks, so a null name or friendly name is kept
		/// and callers reading Name must allow for null.
		/// </summary>
		public PApplication(string inName,string fn,bool inLaunch,bool load,bool restore)
		{
			name=inName;
			friendlyname=fn;
			launch=inLaunch;
			loadonstart=load;
			restoreonexit=restore;
		}
	}
	#endregion

	#region PAction : Action Persistence
	[Serializable()]
	public class PAction
	{
		private string name;
		private string friendlyname;
		private string eventName;
		private string modifier;
		private string key;
		private string state;

		public string Name
		{
			get
			{
				return name;
			}
		}

		public string FriendlyName
		{
			get
			{
				return friendlyname;
			}
		}

		public string Event
		{
			get
			{
				return eventName;
			}
		}

		public string Modifier
		{
			get
			{
				return modifier;
			}
		}

		public string Key
		{
			get
			{
				return key;
			}
		}

		public string State
		{
			get
			{
				return state;
			}
		}

		/// <summary>
		/// Arguments are positional strings in the order name, friendly name, event, modifier, key,
		/// state; the event, modifier, key and state are kept as raw text and not parsed here.
		/// </summary>
		public PAction(string inName,string inFName,string inEvent,string inModifier,string inKey,string inState)
		{
			name=inName;
			friendlyname=inFName;
			eventName=inEvent;
			modifier=inModifier;
			key=inKey;
			state=inState;
		}
	}
	#endregion

	#region PHotkey : Hotkey Persistence
	[Serializable()]
	public class PHotkey
	{
		private string modifier;
		private string key;

		public string Modifier
		{
			get
			{
				return modifier;
			}
		}

		public string Key
		{
			get
			{
				return key;
			}
		}

		public PHotkey(string inModifier,string inKey)
		{
			modifier=inModifier;
			key=inKey;
		}
	}
	#endregion
}
