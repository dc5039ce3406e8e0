using System;
using System.Windows.Forms;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Foundation
{
	/// <summary>
	/// Determines whether an IObserveAdapterValueUpdated object is to be so updated.
	/// </summary>
	public sealed class AdapterValueUpdated : SMBRO
    {
        IObserveAdapterValueUpdated _client;
        Control _threadSwitch = null;	///<value> The Control that is used to switch among program threads.</value>
        NotifyAdapter myNotifyAdapterValueUpdated = null;
        //_____________________________________________________________________________________
        // The delegate used to communicate with ADV from an asynchronous AC object that may be triggered by data coming in from the filteredDevice.
        //---=============================================================================================---
        NotifyAdapter adapterValueUpdatedDelegate = null;

        /// <summary>
        /// Constructor that creates an AdapterValueUpdated with the specified IObserveAdapterValueUpdated object.
        /// Inherits the delegate for notifying.
        /// </summary>
        /// <param name="client">The IObserveAdapterValueUpdated object.</param>
        public AdapterValueUpdated(IObserveAdapterValueUpdated client)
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
			adapterValueUpdatedDelegate = new NotifyAdapter(this.notifyAdapterValueUpdated);
		}

        /// <summary>
        /// Constructor that creates an AdapterValueUpdated with the specified IObserveAdapterValueUpdated object and a
        /// Control instance to constrain the thread of the notification triggered by the delegate.
        /// Inherits the delegate for notifying.
        /// </summary>
        /// <param name="client">The IObserveAdapterValueUpdated object.</param>
        /// <param name="threadSwitch">The Windows form used to switch thread context.</param>
		public AdapterValueUpdated(IObserveAdapterValueUpdated client, Control threadSwitch)
			: this(client)
		{
			// This constructor runs after the single-argument constructor, so the client is
			// already checked before the control is tested.
			if (threadSwitch == null)
			{
				Services.LogError("Null Parameters: " + "<threadSwitch>");
				throw new ArgumentNullException("<threadSwitch>");
			}

			// A non-null control turns on thread switching in NotifyAdapterValueUpdated. Without
			// it, notifications run on the caller's thread.
			_threadSwitch = threadSwitch;
			myNotifyAdapterValueUpdated = new NotifyAdapter(this.NotifyAdapterValueUpdated);
		}


		/// <summary>
		/// Determines whether changes for the specified SAdapter should be updated with the
        /// client of the current instance.
        /// Switches among threads as needed to accomplish the communication.
		/// </summary>
		public void NotifyAdapterValueUpdated(SAdapter newSAdapter)
		{
			// With no control, the client is always notified synchronously on whatever thread
			// raised the update.
			if (_threadSwitch != null)
			{
				// can't do anything if window form is closed.
				if (_threadSwitch.IsDisposed || _threadSwitch.Disposing) return;

				// Invoke blocks until the UI thread has run the handler. Holding SMBRO.ClientLock
				// means cross-thread notifications from all these notifier classes are delivered
				// one at a time.
				if (_threadSwitch.InvokeRequired)
				{
					// switch thread context
					lock (SMBRO.ClientLock)
					{
						_threadSwitch.Invoke(adapterValueUpdatedDelegate, new object[] { newSAdapter });
					}
				}
				else
				{
					// The caller is already on the control's thread, so the client is called
					// directly.
					notifyAdapterValueUpdated(newSAdapter);
				}
			}
			else
			{
				notifyAdapterValueUpdated(newSAdapter);
			}

		}

        /// <summary>
        /// Determines whether changes for the specified SAdapter should be updated with the
        /// client of the current instance.
        /// </summary>
        /// <param name="newSAdapter">The new SADapter.</param>
		private void notifyAdapterValueUpdated(SAdapter newSAdapter)
        {
            // Runs on the control's UI thread when a control was supplied, otherwise on the
            // caller's thread.
            _client.NotifyeeAdapterValueUpdated(newSAdapter);
        }
    }
}
