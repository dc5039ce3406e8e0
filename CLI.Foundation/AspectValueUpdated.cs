using System;
using System.Windows.Forms;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Foundation
{
    /// <summary>
    /// Determines whether an IObserveAspectValueUpdated object is to be so updated.
	/// </summary>
	public sealed class AspectValueUpdated : SMBRO
	{
        IObserveAspectValueUpdated _client;
        Control _threadSwitch = null;	///<value> The Control that is used to switch among program threads.</value>
		NotifyAspect myNotifyAspectValueUpdated = null;
		//_____________________________________________________________________________________
		// The delegate used to communicate with ADV from an asynchronous AC object that may be triggered by data coming in from the filteredDevice.
		//---=============================================================================================---
		NotifyAspect aspectValueUpdatedDelegate = null;

        /// <summary>
        /// Constructor that creates an AspectValueUpdated with the specified IObserveAspectValueUpdated object.
        /// Inherits the delegate for notifying.
        /// </summary>
        /// <param name="client">The IObserveAspectValueUpdated object.</param>
        public AspectValueUpdated(IObserveAspectValueUpdated client)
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
			aspectValueUpdatedDelegate = new NotifyAspect(this.notifyAspectValueUpdated);
		}

        /// <summary>
        /// Constructor that creates an AspectValueUpdated with the specified IObserveAspectValueUpdated object and a
        /// Control instance to constrain the thread of the notification triggered by the delegate.
        /// Inherits the delegate for notifying.
        /// </summary>
        /// <param name="client">The IObserveAspectValueUpdated object.</param>
        /// <param name="threadSwitch">The Windows form used to switch thread context.</param>
		public AspectValueUpdated(IObserveAspectValueUpdated client, Control threadSwitch)
			: this(client)
		{
			// This constructor runs after the single-argument constructor, so the client is
			// already checked before the control is tested.
			if (threadSwitch == null)
			{
				Services.LogError("Null Parameters: " + "<threadSwitch>");
				throw new ArgumentNullException("<threadSwitch>");
			}

			_threadSwitch = threadSwitch;
			// This delegate targets the public method. When it is invoked on the UI thread, that
			// method finds InvokeRequired false and calls the client directly.
			myNotifyAspectValueUpdated = new NotifyAspect(this.NotifyAspectValueUpdated);
		}


        /// <summary>
        /// Determines whether changes for the specified SAspect should be updated with the
        /// client of the current instance.
        /// Switches among threads as needed to accomplish the communication.
        /// </summary>
        /// <param name="newSAspect">The new SAspect.</param>
		public void NotifyAspectValueUpdated(SAspect newSAspect)
		{
			// With no control, the client is always notified synchronously on whatever thread
			// raised the update.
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
						_threadSwitch.Invoke(myNotifyAspectValueUpdated, new object[] { newSAspect });
					}
				}
				else
				{
					// The caller is already on the control's thread, so the client is called
					// directly.
					notifyAspectValueUpdated(newSAspect);
				}
			}
			else
			{
				notifyAspectValueUpdated(newSAspect);
			}

		}

        /// <summary>
        /// Determines whether changes for the specified SAspect should be updated with the
        /// client of the current instance.
        /// </summary>
        /// <param name="newSAspect">The new SAspect.</param>
		private void notifyAspectValueUpdated(SAspect newSAspect)
        {
            // Runs on the control's UI thread when a control was supplied, otherwise on the
            // caller's thread.
            _client.NotifyeeAspectValueUpdated(newSAspect);
        }

    }
}
