using System;
using System.Windows.Forms;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Foundation
{
	/// <summary>
	/// Determines whether an IObserveCasteValueChanges object is to be so updated.
	/// </summary>
	public sealed class CasteValueChanges : SMBRO
	{
		IObserveCasteValueChanges _client;
		Control _threadSwitch = null;	///<value> The Control that is used to switch among program threads.</value>
        NotifyCaste myNotifyCasteValueChanges = null;
        //_____________________________________________________________________________________
        // The delegate used to communicate with ADV from an asynchronous AC object that may be triggered by data coming in from the filteredDevice.
        //---=============================================================================================---
        NotifyCaste casteValueChangesDelegate = null;


        /// <summary>
        /// Constructor that creates a CasteValueChanges with the specified IObserveCasteValueChanges object.
        /// Inherits the delegate for notifying.
        /// </summary>
        /// <param name="client">The IObserveCasteValueChanges object.</param>
        public CasteValueChanges(IObserveCasteValueChanges client)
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
			casteValueChangesDelegate = new NotifyCaste(this.notifyCasteValueChanges);
		}

        /// <summary>
        /// Constructor that creates a CasteValueChanges with the specified IObserveCasteValueChanges object and a
        /// Control instance to constrain the thread of the notification triggered by the delegate.
        /// Inherits the delegate for notifying.
        /// </summary>
        /// <param name="client">The IObserveCasteValueChanges object.</param>
        /// <param name="threadSwitch">The Windows form used to switch thread context.</param>
        public CasteValueChanges(IObserveCasteValueChanges client, Control threadSwitch)
			: this(client)
		{
			// This constructor runs after the single-argument constructor, so the client is
			// already checked before the control is tested.
			if (threadSwitch == null)
			{
				Services.LogError("Null Parameters: ");
				throw new Exception("Null Parameters: ");
			}

			// A non-null control turns on thread switching in NotifyCasteValueChanges. Without it,
			// notifications run on the caller's thread.
			_threadSwitch = threadSwitch;
			myNotifyCasteValueChanges = new NotifyCaste(this.NotifyCasteValueChanges);
		}


		/// <summary>
		/// Determines whether changes for the specified SCaste should be updated with the
        /// client of the current instance.
        /// Switches among threads as needed to accomplish the communication.
		/// </summary>
        /// <param name="newSCaste">The new SCaste.</param>
		public void NotifyCasteValueChanges(SCaste newSCaste)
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
						_threadSwitch.Invoke(casteValueChangesDelegate, new object[] { newSCaste });
					}
				}
				else
				{
					// The caller is already on the control's thread, so the client is called
					// directly.
					notifyCasteValueChanges(newSCaste);
				}
			}
			else
			{
				notifyCasteValueChanges(newSCaste);
			}

		}

        /// <summary>
        /// Determines whether changes for the specified SCaste should be updated with the
        /// client of the current instance.
        /// </summary>
        /// <param name="newSCaste">The new SCaste.</param>
		private void notifyCasteValueChanges(SCaste newSCaste)
        {
            // Runs on the control's UI thread when a control was supplied, otherwise on the
            // caller's thread.
            _client.NotifyeeCasteValueChanges(newSCaste);
        }

    }
}
