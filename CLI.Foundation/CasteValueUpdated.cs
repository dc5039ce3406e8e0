using System;
using System.Windows.Forms;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Foundation
{
	/// <summary>
	/// Determines whether an IObserveCasteValueUpdated object is to be so updated.
	/// </summary>
	public sealed class CasteValueUpdated : SMBRO
	{
		IObserveCasteValueUpdated _client;
		Control _threadSwitch = null;	///<value> The Control that is used to switch among program threads.</value>
        NotifyCaste myNotifyCasteValueUpdated = null;
        //_____________________________________________________________________________________
        // The delegate used to communicate with ADV from an asynchronous AC object that may be triggered by data coming in from the filteredDevice.
        //---=============================================================================================---
        NotifyCaste casteValueUpdatedDelegate = null;

        /// <summary>
        /// Constructor that creates a CasteValueUpdated with the specified IObserveCasteValueUpdated object.
        /// Inherits the delegate for notifying.
        /// </summary>
        /// <param name="client">The IObserveCasteValueUpdated object.</param>
        public CasteValueUpdated(IObserveCasteValueUpdated client)
		{
			// A null client is rejected here, so every later notification can call _client without
			// a check. This class throws a plain Exception rather than ArgumentNullException.
			if (client == null)
			{
				Services.LogError("Null Parameters: ");
				throw new Exception("Null Parameters: ");
			}

			// The client is set before the delegate is built, so the delegate never reaches a null
			// client.
			_client = client;
			// This delegate targets the private method, so a marshalled call reaches the client
			// directly and skips the thread check.
			casteValueUpdatedDelegate = new NotifyCaste(this.notifyCasteValueUpdated);
		}

        /// <summary>
        /// Constructor that creates a CasteValueUpdated with the specified IObserveCasteValueUpdated object and a
        /// Control instance to constrain the thread of the notification triggered by the delegate.
        /// Inherits the delegate for notifying.
        /// </summary>
        /// <param name="client">The IObserveCasteValueUpdated object.</param>
        /// <param name="threadSwitch">The Windows form used to switch thread context.</param>
		public CasteValueUpdated(IObserveCasteValueUpdated client, Control threadSwitch)
			: this(client)
		{
			// This constructor runs after the single-argument constructor, so the client is
			// already checked before the control is tested.
			if (threadSwitch == null)
			{
				Services.LogError("Null Parameters: ");
				throw new Exception("Null Parameters: ");
			}

			// A non-null control turns on thread switching in NotifyCasteValueUpdated. Without it,
			// notifications run on the caller's thread.
			_threadSwitch = threadSwitch;
			myNotifyCasteValueUpdated = new NotifyCaste(this.NotifyCasteValueUpdated);
		}


        /// <summary>
        /// Determines whether changes for the specified SCaste should be updated with the
        /// client of the current instance.
        /// Switches among threads as needed to accomplish the communication.
        /// </summary>
        /// <param name="newSCaste">The new SCaste.</param>
		public void NotifyCasteValueUpdated(SCaste newSCaste)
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
						_threadSwitch.Invoke(casteValueUpdatedDelegate, new object[] { newSCaste });
					}
				}
				else
				{
					// The caller is already on the control's thread, so the client is called
					// directly.
					notifyCasteValueUpdated(newSCaste);
				}
			}
			else
			{
				notifyCasteValueUpdated(newSCaste);
			}

		}

        /// <summary>
        /// Determines whether changes for the specified SCaste should be updated with the
        /// client of the current instance.
        /// </summary>
        /// <param name="newSCaste">The new SCaste.</param>
		private void notifyCasteValueUpdated(SCaste newSCaste)
        {
            // Runs on the control's UI thread when a control was supplied, otherwise on the
            // caller's thread.
            _client.NotifyeeCasteValueUpdated(newSCaste);
        }
    }
}
