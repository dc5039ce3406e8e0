/*
 * Shows a timed revert dialog for one graphics aspect named on the command line and reports the
 * user's choice to the Runtime component. Run first connects to Runtime and its Graphics caste. It
 * then subscribes to Runtime's component-exiting event and sets the thread's UI culture and skin
 * name. Next it scans args and hands the first recognised aspect to its reverting_ method, which
 * skips the dialog when that aspect's hide setting is on and otherwise asks Runtime to revert
 * unless the user chose Yes. PleaseExit and Run share a lock and flag so the exit notification and
 * the event subscription do not interleave.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using System.Globalization;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Component.Reverting
{
#region Public CLASSES
	/// <summary>
	/// Command-line component that shows one revert dialog for the first graphics aspect named in
	/// args. It tells Runtime to revert unless the user confirms, and to keep the change on Yes.
	/// </summary>
	public sealed class Reverting :
			BComponents,
			IObserveComponentExiting
	{
	#region Public Constants
		public const String MyName						= "Reverting";
	#endregion
	
	#region Private Constants
		private const String REVERTING_LOWER_NAME		= "reverting";
		private const String RUNTIME_NAME				= "Runtime";
		private const String GRAPHICS_NAME				= "Graphics";

		private const String DisplaysManager_AspectName = "DisplaysManager";
		private const String Overdrive3_AspectName		= "Overdrive3";
		private const String MultiVPU_AspectName		= "MultiVPU";
		private const String DisplaysManager_AspectName_Lower = "displaysmanager";
		private const String Overdrive3_AspectName_Lower		= "overdrive3";
		private const String MultiVPU_AspectName_Lower		= "multivpu";
		/// <summary>
		/// Countdown length, in seconds, given to every revert dialog.
		/// </summary>
		private const Int32 TIMER_SECONDS				= 15;

		/// <summary>
		/// Setting names read through Services.ReadDismissable under the Reverting location; when
		/// one reads true, that aspect's dialog is skipped.
		/// </summary>
		private const String HideDisplaysManagerReverting	= "HideDisplaysManagerReverting";
		private const String HideOverdrive3Reverting		= "HideOverdrive3Reverting";
		private const String HideMultiVPUReverting			= "HideMultiVPUReverting";
	#endregion
	
	#region Private Properties
		private NotifyComponentVoid		notifyComponentExiting	= null;
		private ComponentExiting		myComponentExiting		= null;

		private IComponent				iRuntime;
		private ICaste					icaste;
		private SCaste					sCaste;
		private String					currentSkinName;

		/// <summary>
		/// Lock and flag shared by Run and PleaseExit: once PleaseExit has set the flag, Run no
		/// longer subscribes to Runtime or reads its language and skin.
		/// </summary>
		private Object					PleaseExitWasCalledObject = new Object();
		private Boolean					PleaseExitWasCalled = false;
		private String[]				RevertingLocation = {MyName};
	#endregion

	#region Public Constructors
		public Reverting(IShell iShell, String[] args) :
			base(MyName, iShell, args)
		{
			iRuntime		= null;
			icaste			= null;
			sCaste			= null;
			currentSkinName = "";
		}
	#endregion

	#region Public Methods
		public override void Cleanup() {
			icaste			= null;
			sCaste			= null;
			iRuntime		= null;
			PleaseExitWasCalled = false;
		}

		public override Boolean Run() {
			Boolean success = false;

			try {
				if (Services.Debugging) {
					Services.LogDebug("Entered Reverting Run method!");
				}

				// The flag is checked again inside the lock because PleaseExit can run on another
				// thread between the first check and taking the lock.
				if (!PleaseExitWasCalled && ConnectToRuntime()) {
					lock (PleaseExitWasCalledObject) {
						if (!PleaseExitWasCalled && (iRuntime != null)) {
							// The handler is kept in a field so NotifyeeComponentExiting can later
							// unsubscribe the same delegate.
							notifyComponentExiting		= new NotifyComponentVoid(
											(myComponentExiting = new ComponentExiting(this))		.NotifyComponentExiting);
							iRuntime.ComponentExiting	+= notifyComponentExiting;

							String languageCode = iRuntime.Language.Code;
							// Set before any dialog is created, so the dialogs built later on this
							// thread use the Runtime's language.
							if (Thread.CurrentThread.CurrentUICulture.Name != languageCode) {
								Thread.CurrentThread.CurrentUICulture = new CultureInfo(languageCode, false);
							}

							currentSkinName		= iRuntime.Skin.SkinName;
						}
					}
				}

				// Each argument is lowercased and one leading dash is dropped, so "-Overdrive3"
				// matches overdrive3; the loop stops after the first aspect that is handled.
				for (Int32 i=0; i<args.Length; i++) {
					String arg = args[i].ToLower();
                    if (arg.StartsWith("-")) {
                        arg = arg.Substring(1);
                    }
					
					switch (arg) {
						case REVERTING_LOWER_NAME:
							break;
						case DisplaysManager_AspectName_Lower:
							reverting_dm();
							success = true;

							break;
						case Overdrive3_AspectName_Lower:
							// The rest of args after the aspect name is passed on: for
							// {"-reverting", "-overdrive3", "2"}, i is 1 and cloneArgs is {"2"}.
							// With nothing after it, an error is logged and the loop carries on.
							if (i+1 < args.Length) {
								String[] cloneArgs = new String[args.Length-(i+1)];
								Array.Copy(args, i+1, cloneArgs, 0, args.Length-(i+1));

								reverting_od3(cloneArgs);
								cloneArgs = null;
								success = true;
							} else {
								Services.LogError("Reverting Overdrive3 has no adapter parameters!");
							}

							break;
						case MultiVPU_AspectName_Lower:
							reverting_mvpu();
							success = true;

							break;
						default:
							break;
					}	// end of switch...
					
					if (success) {
						break;
					}
				}	// end of for loop ...
				notifyComponentExiting();
			} catch (Exception e) {
				Services.Exception(e);
			}

			// False is returned on every path; success only decides when the argument loop stops.
			return false;
		}

		/// <summary>
		/// Sets the exit flag and, if Run has already subscribed, raises the exit notification on a
		/// background thread so this call does not wait for it.
		/// </summary>
		public sealed override void PleaseExit()	{
			lock (PleaseExitWasCalledObject) {
	        	PleaseExitWasCalled = true;

				if (myComponentExiting != null) {
					ThreadStart		starter	= new ThreadStart(myComponentExiting.NotifyComponentExiting);
					Thread			thread	= new Thread(starter);
		
					thread.IsBackground		= true;
					thread.Name				= "PleaseExit";
					thread.Start();
				}
	        }
	    }
		/// <summary>
		/// Detaches the handler added in Run, then clears the references and the exit flag through
		/// Cleanup.
		/// </summary>
		public void NotifyeeComponentExiting() {
			if (iRuntime != null) {
				iRuntime.ComponentExiting -= notifyComponentExiting;
			}

			Cleanup();

			if (Services.Debugging) {
				Services.LogDebug("NotifyComponentExiting method was called successfully !");
			}
		}
	#endregion

	#region Private Methods
		/// <summary>
		/// Links with the Runtime component, if exists.
		/// </summary>
		public Boolean ConnectToRuntime() {
			// Returns true only when Runtime, its Graphics SCaste and that caste's ICaste are all
			// found; a missing SCaste is logged only in debug mode, and any failure also logs the
			// not-found error.
			Boolean	foundRuntime	= false;

			try {
				iRuntime	= Services.ConnectToObject(RUNTIME_NAME) as IComponent;

				if (iRuntime != null) {
					sCaste = iRuntime.GetSCaste(GRAPHICS_NAME);
					if (sCaste != null) {
						icaste = sCaste.ICaste;
						if (icaste != null) {
							foundRuntime = true;
						} else {
							Services.LogError("No SCaste.ICaste");
						}
					} else if (Services.Debugging) {
						Services.LogDebug("No SCaste");
					}
				} else {
					Services.LogError("Can't connect to Runtime");
				}
			} catch (Exception e) {
				Services.Exception(e);
			}

			if (!foundRuntime) {
				Services.LogError("PRIRETIA ACE Runtime not found!");
			}

			return foundRuntime;
		}

		private Boolean reverting_dm() {
			Boolean	success		= false;

			try {
				String[] location = {MyName};
				// When the hide setting reads true, no dialog is shown and the method returns
				// false without reverting or keeping.
				if (!Services.ReadDismissable(location, HideDisplaysManagerReverting)) {
					Revert_DisplaysManager	revert_dm	= new Revert_DisplaysManager(currentSkinName, TIMER_SECONDS);
					revert_dm.ShowDialog();
					// Any result other than Yes asks Runtime to revert the DisplaysManager aspect;
					// true is returned only when that request is made.
					if (revert_dm.DialogResult != DialogResult.Yes) {
						// Lets Runtime knows that the component is reverting to original
						// configuration...
                        if (iRuntime != null) {
						    iRuntime.Revert(GRAPHICS_NAME, DisplaysManager_AspectName, null);
						    success = true;
						}
					} else if (icaste != null) {
						// Yes keeps the change, so no later apply asks about it again.
						icaste.Keep();
					}
				}
			} catch (Exception e) {
				Services.Exception(e);
			}
			
			return success;
		}

		private Boolean reverting_od3(String[] args) {
			Boolean	success		= false;
			
			try {
				String[] location = {MyName};
				if (!Services.ReadDismissable(location, HideOverdrive3Reverting)) {
					Revert_Overdrive3	revert_od3	= new Revert_Overdrive3(currentSkinName, TIMER_SECONDS);
					revert_od3.ShowDialog();
					if (revert_od3.DialogResult != DialogResult.Yes) {
						// Lets Runtime knows that the component is reverting to original
						// configuration...
                        if (iRuntime != null) {
						    iRuntime.Revert(GRAPHICS_NAME, Overdrive3_AspectName, args);
						    success = true;
						}
					} else if (icaste != null) {
						// Yes keeps only the Overdrive3 aspect of the adapter whose index is the
						// first remaining argument; a non-numeric value throws and is logged by
						// the catch below.
						icaste.GetSAdapter(Int32.Parse(args[0])).IAdapter.GetSAspect(Overdrive3_AspectName).IAspect.Keep();
					}
				}
			} catch (Exception e) {
				Services.Exception(e);
			}
			
			return success;
		}

		private Boolean reverting_mvpu() {
			Boolean	success		= false;

			try {
				String[] location = {MyName};
				if (!Services.ReadDismissable(location, HideMultiVPUReverting)) {
					Revert_MultiVPU revert_mvpu		= new Revert_MultiVPU(currentSkinName, TIMER_SECONDS);
					revert_mvpu.ShowDialog();
                    // Unlike the other two aspects, Yes here calls no Keep; only a non-Yes result
                    // with Runtime connected does anything.
                    if ((revert_mvpu.DialogResult != DialogResult.Yes) && (iRuntime != null)) {
                        iRuntime.Revert(GRAPHICS_NAME, MultiVPU_AspectName, null);
    					success = true;
					}
				}
			} catch (Exception e) {
				Services.Exception(e);
			}

			return success;
		}
	#endregion
	}
#endregion
}
