/*
 * Registers a configurable launch hotkey with the AEM event manager, saves its key, modifier and
 * enabled state to settings whenever its binding changes, and launches a program when the hotkey
 * fires. The constructor subscribes to binding events and then calls SetLaunchHotKeys, which leads
 * to MakeLaunchHotKey. MakeLaunchHotKey restores the saved hotkey through CheckLaunchHotKey and
 * registers the event, sink, action and binding. hotkeyToActionMap_, keyed by hotkey event name,
 * is the state these paths share: MakeLaunchHotKey and HandleBindingChanged write it, and
 * HandleHotkey reads it to decide what to launch.
 */
using VELVIVEX.AEM.Actions.CCAA.Shared;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.LOG.Foundation.Private;
using VELVIVEX.NEWAEM.Foundation;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;

namespace VELVIVEX.CLI.Component.Runtime
{
	public class ApplicationLauncher
	{

		static readonly string Core_Static_Name = "Core-Static";
		static readonly string CLI_EXE_Name = "CLI.EXE";
		static readonly string REMOVE_CCC_LAUNCH_HOTKEY = "RemoveCCCLaunchHotkey";
		/// <summary>
		/// Used only to read the RemoveCCCLaunchHotkey flag. Saved hotkeys use the
		/// Runtime/LaunchKeys prefixes below.
		/// </summary>
		readonly string[] HK_Prefixes = { "HotkeysManager" };
		/// <summary>
		/// Saved hotkeys live under Runtime, LaunchKeys, action or application name, with values
		/// Modifier, Key and State.
		/// </summary>
		static readonly string HKComponentPrefix = "Runtime";
		static readonly string HKLaunchPrefix = "LaunchKeys";
		static readonly string HKModifier = "Modifier";
		private const string HKKey = "Key";
		private const string HKState = "State";

		public static readonly string HKLaunchDB = "HKLaunchDB";
		public static readonly string HKLaunchWZ = "HKLaunchWZ";

		private VELVIVEX.NEWAEM.Foundation.IEventManager EventManager_ = null;
		private IEventManager EventManager
		{
			// Connects lazily. If ConnectToObject gives null or an object that is not an
			// IEventManager, the field stays null and the next access tries again.
			get
			{
				if (EventManager_ == null)
				{
					EventManager_ = LOG.Foundation.Communications.ConnectToObject("AEM") as VELVIVEX.NEWAEM.Foundation.IEventManager;
				}
				return EventManager_;
			}
		}

		/// <summary>
		/// Maps a hotkey event name to the launch action it triggers.
		/// </summary>
		Dictionary<string, LaunchActionDescriptor> hotkeyToActionMap_;

		object HotkeySavingLock = new object();

		/// <summary>
		/// Constructs and instance of the ApplicationLauncher class
		/// </summary>
		public ApplicationLauncher()
		{
			hotkeyToActionMap_ = new Dictionary<string, LaunchActionDescriptor>();

			// With no event manager, no handlers are subscribed, and SetLaunchHotKeys also returns
			// without registering anything.
			if (EventManager != null)
			{
				EventManager.OnBindingCreated += HandleBindingChanged;
				EventManager.OnBindingRemoved += HandleBindingChanged;
				EventManager.OnBindingStatusChanged += HandleBindingChanged;
			}

			SetLaunchHotKeys();
		}

		private void SetLaunchHotKeys()
		{
			// When this flag is true, no hotkey event, sink, action or binding is created at all.
			bool removeKey = Services.TRUE(Settings.ReadSetting(HK_Prefixes, REMOVE_CCC_LAUNCH_HOTKEY));
			if (removeKey || EventManager == null)
			{
				return;
			}

			MakeLaunchHotKey();
		}

		private void MakeLaunchHotKey()
		{
			try
			{
				bool defaultHotKeyState = false;
				Keys keys = Keys.None;
				global::AEM.Plugin.HotKeys.Shared.HotKeyModifiers modifiers = 0;
				bool sinkAdded = true;
				// The return value is ignored. If nothing was saved, the hotkey is Keys.None with
				// no modifiers and is disabled.
				CheckLaunchHotKey(HKLaunchDB, out keys, out modifiers, out defaultHotKeyState);

				LaunchActionDescriptor action = new LaunchActionDescriptor(CLI_EXE_Name, "Start CCC", HKLaunchDB);
				var evt = new global::AEM.Plugin.HotKeys.Shared.HotKeyEventDescriptor(keys, modifiers);

				// GetEvent and see if it already exists
				// only call startfiringevent if the event doesn't exist yet
				if (EventManager.TryGetEvent(evt) == null)
				{
					try
					{
						// If firing the event fails, the sink and action are still registered
						// below, but no binding or map entry is made, so the hotkey never launches
						// anything.
						EventManager.StartFiringEvent(evt, VisibilityLevel.Advanced);
					}
					catch
					{
						sinkAdded = false;
					}
				}
				EventManager.RegisterSink(new SinkDescriptor(action.SinkName));
				// HandleHotkey is the callback AEM invokes when an event bound to this action
				// fires.
				EventManager.AddAction(action, VisibilityLevel.Advanced, new RemoteActionAdapter(HandleHotkey));


				if (sinkAdded)
				{
					BindingDescriptor binding = new BindingDescriptor(action, evt, true);
					// The binding starts enabled only if the saved State setting says so.
					binding.Enabled = defaultHotKeyState;
					EventManager.Bind(binding);
					// Keyed by event name because HandleHotkey looks actions up by the fired
					// event's name.
					hotkeyToActionMap_[evt.Name] = action;
				}
			}
			catch (Exception ex)
			{
				// Any failure, including an unparsable saved key, is logged here so the
				// constructor does not throw.
				VELVIVEX.LOG.Foundation.LogMessages.Exception(ex, " : " + HKLaunchDB);
			}
		}

		/// <summary>
		/// Gets the hotkey that is associated with the action.
		/// </summary>
		/// <param name="action">The action.</param>
		/// <param name="enabled">true if the key sequence is enabled for the action; otherwise false.</param>
		/// <returns>When multiple hotkeys are defined for a single TransformMenuItem there is no guarantee that the first one returned is the same every time</returns>
		private global::AEM.Plugin.HotKeys.Shared.HotKeyEventDescriptor GetActionHotkey(ActionDescriptor action, out bool enabled)
		{
			// Reads the EventManager_ field directly, so it relies on the caller having already
			// gone through the EventManager property. Only the first binding found is used.
			enabled = false;

			SourceDescriptor source = new SourceDescriptor("HotKey Source");
			global::AEM.Plugin.HotKeys.Shared.HotKeyEventDescriptor retVal = null;

			BindingDescriptor[] bindings = EventManager_.GetBoundEventsBySource(action, source);
			if (bindings.Length > 0)
			{
				// using GetSourceEvents because there is no other way to get the event from the bound event
				EventDescriptor[] events = EventManager_.GetSourceEvents(source);
				foreach (EventDescriptor evt in events)
				{
					if (evt.Name == bindings[0].EventName)
					{
						retVal = evt as global::AEM.Plugin.HotKeys.Shared.HotKeyEventDescriptor;
						if (retVal == null)
						{
							// Throws if the bound event is not a hotkey. HandleBindingChanged
							// catches and logs it.
							LogMessages.ReportErrorAndThrowException(string.Format("{0} is expected to be hotkey event.", evt.Name));
						}
						enabled = bindings[0].Enabled;
						break;
					}
				}
			}

			return retVal;
		}

		/// <summary>
		/// Handles binding changed events.
		/// </summary>
		/// <param name="source">The source.</param>
		/// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
		private void HandleBindingChanged(object source, EventArgs e)
		{
			BindingDataChangedEventArgs args = e as BindingDataChangedEventArgs;
			// lock, since we are updating our list and writing it to the settings
			lock (HotkeySavingLock)
			{

				if (e != null)
				{
					ActionDescriptor action = EventManager.TryGetAction(args.Binding.SinkName, args.Binding.ActionName);
					// Only launch actions are saved. Binding changes for any other action are
					// ignored.
					if (action != null && action is LaunchActionDescriptor)
					{
						try // we don't want exceptions here causing problems.
						{
							// These defaults are what gets written when no hotkey is bound, so
							// removing the binding saves Key "None", an empty modifier and State
							// False.
							string modifier = "";
							string key = "None";
							bool actionEnabled = false;
							EventDescriptor actionHotkey = GetActionHotkey(action, out actionEnabled);

							if (actionHotkey != null && actionHotkey is global::AEM.Plugin.HotKeys.Shared.HotKeyEventDescriptor)
							{
								global::AEM.Plugin.HotKeys.Shared.HotKeyEventDescriptor hkAction = actionHotkey as global::AEM.Plugin.HotKeys.Shared.HotKeyEventDescriptor;
								key = hkAction.Key.ToString();
								modifier = global::AEM.Plugin.HotKeys.Shared.HotKeyHelper.ModifiersToString(hkAction.Modifier);
							}

							// Same path CheckLaunchHotKey reads, so the new hotkey is restored on
							// the next start.
							string[] prefixes = { HKComponentPrefix, HKLaunchPrefix, action.Name };
							Settings.WriteSetting(prefixes, HKModifier, modifier);
							Settings.WriteSetting(prefixes, HKKey, key);
							Settings.WriteSetting(prefixes, HKState, actionEnabled ? Boolean.TrueString : Boolean.FalseString);

                            //remove old stuff
						    foreach (KeyValuePair<string, LaunchActionDescriptor> map in hotkeyToActionMap_)
						    {
                                if (map.Value.Name == action.Name)
                                {
                                    // Breaking right after Remove is needed: continuing to
                                    // enumerate a dictionary after modifying it throws. At most
                                    // one old entry is removed.
                                    hotkeyToActionMap_.Remove(map.Key);
                                    break;
                                }
						    }

                            //add new stuff
						    if (actionHotkey != null)
						    {
						        // Re-added under the new event name so HandleHotkey finds it when
						        // the new key fires.
						        hotkeyToActionMap_[actionHotkey.Name] = action as LaunchActionDescriptor;
                            }
						}
						catch (Exception bbb)
						{
							LogMessages.Exception(bbb, "Profile Manager threw an exception");
						}
					}
				}
			}
		}

		private void HandleHotkey(object sender, EventArgs eventArgs)
		{
			// This is the accompanying fire and forget function to the API that handles the hot key.
			// That means sending back the results it gets here is off limits... an exception or log error are the two things that can effectively happen here.
			EventsCollection events = eventArgs as EventsCollection;

			if (events == null)
			{
				LogMessages.LogError("Failed to cast eventsArgs to EventsCollection");
				return;
			}

			List<EventsCollectionItem> hotkeyEvents = events.Events;

			// A collection can hold several events. Each hotkey event is handled independently,
			// and names not in the map are ignored.
			foreach (EventsCollectionItem eventItem in hotkeyEvents)
			{
				global::AEM.Plugin.HotKeys.Shared.HotkeyEvent hkEvent = eventItem.EventArgs as global::AEM.Plugin.HotKeys.Shared.HotkeyEvent;
				if (hkEvent != null)
				{
					LaunchActionDescriptor action = null;
					if (hotkeyToActionMap_.TryGetValue(hkEvent.Name, out action))
					{
						try
						{
							if (action.ProgramName.Equals(CLI_EXE_Name, StringComparison.InvariantCultureIgnoreCase))
							{
								// Parameters are split on single spaces with empty pieces dropped,
								// so "a  b" becomes ["a", "b"].
								string[] arguments = action.Parameters.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
								LOG.Foundation.Communications.CallMOM(arguments);
							}
							else
							{
								// Any other program is started from the Core-Static package
								// folder.
								PackageInfo core_static = Settings.ReadPackage(Core_Static_Name);
								if(core_static.Location != null && core_static.Location != String.Empty)
								{
									Process p = new Process();
									string location = core_static.Location.Replace("\\", "/");
									// The program name is appended with no separator, so "C:\Pkg\"
									// becomes "C:/Pkg/" and "tool.exe" gives "C:/Pkg/tool.exe".
									p.StartInfo.FileName = location + action.ProgramName;
									p.StartInfo.WorkingDirectory = location;
									p.StartInfo.Arguments = action.Parameters;
									p.StartInfo.UseShellExecute = true;
									p.Start();
								}
								else
								{
									LogMessages.LogError("Profile cannot find the Core-Static path");
								}
							}
						}
						catch (Exception excp)
						{
							// Launch failures are only logged. The callback has no way to return a
							// result.
							LogMessages.Exception(excp, "Exception thrown trying to launch program[" + action.ProgramName + "]");
						}
					}
				}
			}
		}

		/// <summary>
		/// Returns true only when a Modifier setting exists. Key and State are read only in that
		/// case, otherwise all outputs keep their None, zero or false defaults.
		/// </summary>
		private bool CheckLaunchHotKey(string applicationName, out Keys keys, out global::AEM.Plugin.HotKeys.Shared.HotKeyModifiers modifiers, out bool state)
		{
			bool retval = false;
			state = false;
			modifiers = 0;
			keys = Keys.None;

			KeysConverter conv = new KeysConverter();
            string[] prefixes = { HKComponentPrefix, HKLaunchPrefix, applicationName };

			string value = null;
			value = Settings.ReadSetting(prefixes, HKModifier);
			if (value != null)
			{
				modifiers = global::AEM.Plugin.HotKeys.Shared.HotKeyHelper.StringToModifiers(value);
				value = Settings.ReadSetting(prefixes, HKKey);
				if (value != null)
				{
					// KeysConverter parses names such as "F5" into Keys.F5. An unrecognised string
					// throws, and MakeLaunchHotKey catches it.
					keys = (Keys)conv.ConvertFromString(value);
				}
				retval = true;
				value = Settings.ReadSetting(prefixes, HKState);
				if (value != null)
				{
					// Any value Services.TRUE rejects leaves the hotkey disabled.
					state = Services.TRUE(value);
				}
			}

			return retval;
		}
	}
}
