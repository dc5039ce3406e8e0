using System;
using System.Windows.Forms;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Foundation
{
	/// <summary>
	/// Determines whether an IObserveAspectValueChanges object is to be so updated.
	/// </summary>
	public sealed class AspectValueChanges : SMBRO
    {
        IObserveAspectValueChanges _client;
        Control _threadSwitch = null;	///<value> The Control that is used to switch among program threads.</value>
        NotifyAspect myNotifyAspectValueChanges = null;
        //_____________________________________________________________________________________
        // The delegate used to communicate with ADV from an asynchronous AC object that may be triggered by data coming in from the filteredDevice.
        //---=============================================================================================---
        NotifyAspect aspectValueChangesDelegate = null;

        /// <summary>
        /// Constructor that creates an AspectValueChanges with the specified IObserveAspectValueChanges object.
        /// Inherits the delegate for notifying.
        /// </summary>
        /// <param name="client">The IObserveAspectValueChanges object.</param>
		public AspectValueChanges(IObserveAspectValueChanges client)
		{
			// A null client is rejected here, so every later notification can call _client without
			// a check.
			if (client == null)
			{
				Services.LogError("Null Parameters: " + "<client>");
				throw new ArgumentNullException("<client>");
			}

			// The client is set before the delegate is built, so the delegate never reaches a null
			// client.
			_client = client;
			// This delegate targets the private method, so a marshalled call reaches the client
			// directly and skips the thread check.
			aspectValueChangesDelegate = new NotifyAspect(this.notifyAspectValueChanges);
		}

        /// <summary>
        /// Constructor that creates an AspectValueChanges with the specified IObserveAspectValueChanges object and a
        /// Control instance to constrain the thread of the notification triggered by the delegate.
        /// Inherits the delegate for notifying.
        /// </summary>
        /// <param name="client">The IObserveAspectValueChanges object.</param>
        /// <param name="threadSwitch">The Windows form used to switch thread context.</param>
        public AspectValueChanges(IObserveAspectValueChanges client, Control threadSwitch)
			: this(client)
		{
			// This constructor runs after the single-argument constructor, so the client is
			// already checked before the control is tested.
			if (threadSwitch == null)
			{
				Services.LogError("Null Parameters: " + "<threadSwitch>");
				throw new ArgumentNullException("<threadSwitch>");
			}

			// A non-null control turns on thread switching in NotifyAspectValueChanges. Without
			// it, notifications run on the caller's thread.
			_threadSwitch = threadSwitch;
			myNotifyAspectValueChanges = new NotifyAspect(this.NotifyAspectValueChanges);
		}


		/// <summary>
		/// Determines whether changes for the specified SAspect should be updated with the
        /// client of the current instance.
        /// Switches among threads as needed to accomplish the communication.
        /// </summary>
        /// <param name="newSAspect">The new SAspect.</param>
		public void NotifyAspectValueChanges(SAspect newSAspect)
		{
			// With no control, the client is always notified synchronously on whatever thread
			// raised the change.
			if (_threadSwitch != null)
			{
				// can't do anything if window form is closed.
				if (_threadSwitch.IsDisposed || _threadSwitch.Disposing) return;

				// Invoke blocks until the UI thread has run the handler. Holding SMBRO.ClientLock
				// keeps cross-thread notifications from all these notifier classes delivered one
				// at a time.
				if (_threadSwitch.InvokeRequired)
				{
					// switch thread context
					lock (SMBRO.ClientLock)
					{
						_threadSwitch.Invoke(aspectValueChangesDelegate, new object[] { newSAspect });
					}
				}
				else
				{
					// The caller is already on the control's thread, so the client is called
					// directly.
					notifyAspectValueChanges(newSAspect);
				}
			}
			else
			{
				notifyAspectValueChanges(newSAspect);
			}

		}

        /// <summary>
        /// Determines whether changes for the specified SAspect should be updated with the
        /// client of the current instance.
        /// </summary>
        /// <param name="newSAspect">The new SAspect.</param>
		private void notifyAspectValueChanges(SAspect newSAspect)
        {
            // Runs on the control's UI thread when a control was supplied, otherwise on the
            // caller's thread.
            _client.NotifyeeAspectValueChanges(newSAspect);
        }
    }
}
