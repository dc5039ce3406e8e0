using System;

namespace VELVIVEX.APM.Foundation 
{
	#region EventType : Profile Trigger Types
	[Serializable()]
	public enum EventType
	{
		Hotkey=1,
		SystemEvent=2,
		ApplicationLaunch=4,
		SystemTray=8,
		ProfilesMenu=16,
		DesktopShortcut=32,
		DesktopMenu=64,
		StartMenu=128,
		QuickLaunch=256,
		Other=512,
		All=1023,
		// The names the profile manager uses: the logon profile is triggered by the logon system event.
		EventTypeUnknown=0,
		logon=SystemEvent
	}
	#endregion
}
