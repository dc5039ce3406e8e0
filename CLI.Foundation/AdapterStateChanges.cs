/*
 * Passes adapter state-change notifications on to an IObserveAdapterStateChanges client. If a
 * Control is supplied, notifications raised on other threads are moved onto that control's thread
 * before the client sees them. Without a Control, the client is called directly on the caller's
 * thread. Once the control is disposed or disposing, notifications are silently dropped.
 */
using System;
using System.Windows.Forms;

namespace VELVIVEX.CLI.Foundation {

   public sealed class AdapterStateChanges : LOG.Foundation.MBRO{

      IObserveAdapterStateChanges _client;

      Control _threadSwitch = null;
      NotifyAdapterStateChanges myNotifyAdapterStateChanges = null;

      public AdapterStateChanges(IObserveAdapterStateChanges client) {

         if(client==null) {
            string _parameter = "<client>";
            LOG.Foundation.Services.LogError("Null Parameters: " + _parameter);
            throw new ArgumentNullException(_parameter);
         } // end if

         this._client = client;
      } // end public AdapterStateChanges(

      public AdapterStateChanges(IObserveAdapterStateChanges client, Control threadSwitch) : this(client) {
         if(threadSwitch == null) {
            string _parameter = "<threadSwitch>";
            LOG.Foundation.Services.LogError("Null Parameters: " + _parameter);
            throw new ArgumentNullException(_parameter);
         } // end if
            this._threadSwitch = threadSwitch;
            // This delegate points back at NotifyAdapterStateChanges and is built once here. It
            // exists only for the Invoke call below.
            myNotifyAdapterStateChanges = new NotifyAdapterStateChanges(this.NotifyAdapterStateChanges);


      } // end public AdapterStateChanges

      public void NotifyAdapterStateChanges(SAdapter newSAdapter) {
         if (_threadSwitch != null) {
            // Calling Invoke on a disposed control would throw, so the notification is dropped
            // instead.
            if (_threadSwitch.IsDisposed || _threadSwitch.Disposing) {
               return;
            }//end if thread switch is disposed or disposing
            if (_threadSwitch.InvokeRequired) {
               // Invoke blocks until the control's thread re-enters this method. On that pass
               // InvokeRequired is false, so the client is called there.
               _threadSwitch.Invoke(myNotifyAdapterStateChanges, new object[] { newSAdapter });
               return;
            } //end if invoke required
         }//end if not null
         _client.NotifyeeAdapterStateChanges(newSAdapter);
      }//end NotifyAdapterStateChanges


   }//end AdapterStateChanges
}
