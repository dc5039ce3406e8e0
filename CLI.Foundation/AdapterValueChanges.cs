using System;
using System.Windows.Forms;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Foundation
{
	/// <summary>
	/// Determines whether an IObserveAdapterValueChanges object is to be so updated.
	/// </summary>
	public sealed class AdapterValueChanges : SMBRO
	{
		IObserveAdapterValueChanges _client;
        Control _threadSwitch = null;	///<value> The Control that is used to switch among program threads.</value>
		NotifyAdapter myNotifyAdapterValueChanges = null;
        //_____________________________________________________________________________________
        // The delegate used to communicate with ADV from an asynchronous AC object that may be triggered by data coming in from the filteredDevice.
        //---=============================================================================================---
        NotifyAdapter adapterValueChangesDelegate = null;

        /// <summary>
        /// Constructor that creates an AdapterValueChanges with the specified IObserveAdapterValueChanges object.
        /// Inherits the delegate for notifying.
        /// </summary>
        /// <param name="client">The IObserveAdapterValueChanges object.</param>
        public AdapterValueChanges(IObserveAdapterValueChanges client)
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
			// This delegate targets the private method. When it is marshalled to the UI thread, it
			// calls the client directly and does not go through the thread check a second time.
			adapterValueChangesDelegate = new NotifyAdapter(this.notifyAdapterValueChanges);
		}

        /// <summary>
        /// Constructor that creates an AdapterValueChanges with the specified IObserveAdapterValueChanges object and a
        /// Control instance to constrain the thread of the notification triggered by the delegate.
        /// Inherits the delegate for notifying.
        /// </summary>
        /// <param name="client">The IObserveAdapterValueChanges object.</param>
        /// <param name="threadSwitch">The Windows form used to switch thread context.</param>
        public AdapterValueChanges(IObserveAdapterValueChanges client, Control threadSwitch)
			: this(client)
		{
			// This constructor runs after the single-argument constructor, so the client is
			// already checked before the control is tested.
			if (threadSwitch == null)
			{
				Services.LogError("Null Parameters: " + "<threadSwitch>");
				throw new ArgumentNullException("<threadSwitch>");
			}

			// A non-null control turns on thread switching in NotifyAdapterValueChanges. Without
			// it, notifications run on the caller's thread.
			_threadSwitch = threadSwitch;
			myNotifyAdapterValueChanges = new NotifyAdapter(this.NotifyAdapterValueChanges);
		}


        /// <summary>
        /// Determines whether changes for the specified SAdapter should be updated with the client
        /// of the current instance.
        /// Switches among threads as needed to accomplish the communication.
        /// </summary>
        /// <param name="newSAdapter">The new SADapter.</param>
        public void NotifyAdapterValueChanges(SAdapter newSAdapter)
		{
			// With no control, the client is always notified synchronously on whatever thread
			// raised the change.
			if (_threadSwitch != null)
			{
				// can't do anything if window form is closed.
				if (_threadSwitch.IsDisposed || _threadSwitch.Disposing) return;

				// Invoke blocks the calling thread until the UI thread has run the client's
				// handler. The shared SMBRO.ClientLock lets only one cross-thread notification
				// from these notifier classes wait at a time.
				if (_threadSwitch.InvokeRequired)
				{
					// switch thread context
					lock (SMBRO.ClientLock)
					{
						_threadSwitch.Invoke(adapterValueChangesDelegate, new object[] { newSAdapter });
					}
				}
				else
				{
					// The caller is already on the control's thread, so no marshalling is needed.
					notifyAdapterValueChanges(newSAdapter);
				}
			}
			else
			{
				notifyAdapterValueChanges(newSAdapter);
			}

		}

        /// <summary>
        /// Determines whether changes for the specified SAdapter should be updated with the client
        /// of the current instance.
        /// </summary>
        /// <param name="newSAdapter">The new SADapter.</param>
		private void notifyAdapterValueChanges(SAdapter newSAdapter)
		{
			// Runs on the control's UI thread when a control was supplied, otherwise on the
			// caller's thread.
			_client.NotifyeeAdapterValueChanges(newSAdapter);
        }
    }
}
