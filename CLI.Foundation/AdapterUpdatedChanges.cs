/*
 * Does the same job as AdapterStateChanges, but for adapter update notifications sent to an
 * IObserveAdapterUpdatedChanges client. The optional Control fixes which thread the client
 * callback runs on. Calls made off that thread are sent back through this same method with
 * Control.Invoke. The client is never called once the control is disposed or disposing.
 */
using System;
using System.Windows.Forms;

namespace VELVIVEX.CLI.Foundation {

   public sealed class AdapterUpdatedChanges : LOG.Foundation.MBRO{

      IObserveAdapterUpdatedChanges _client;

      Control _threadSwitch = null;
      NotifyAdapterUpdatedChanges myNotifyAdapterUpdatedChanges = null;

      public AdapterUpdatedChanges(IObserveAdapterUpdatedChanges client) {

         if(client==null) {
            string _parameter = "<client>";
            LOG.Foundation.Services.LogError("Null Parameters: " + _parameter);
            throw new ArgumentNullException(_parameter);
         } // end if

         this._client = client;
      } // end public AdapterUpdatedChanges(

      /// <summary>
      /// This constructor chains to the single-argument one, so the client null check runs before
      /// the control check.
      /// </summary>
      public AdapterUpdatedChanges(IObserveAdapterUpdatedChanges client, Control threadSwitch) : this(client) {
         if(threadSwitch == null) {
            string _parameter = "<threadSwitch>";
            LOG.Foundation.Services.LogError("Null Parameters: " + _parameter);
            throw new ArgumentNullException(_parameter);
         } // end if
            this._threadSwitch = threadSwitch;
            // This cached delegate re-enters NotifyAdapterUpdatedChanges and is used only when
            // marshalling through Invoke.
            myNotifyAdapterUpdatedChanges = new NotifyAdapterUpdatedChanges(this.NotifyAdapterUpdatedChanges);


      } // end public AdapterUpdatedChanges

      public void NotifyAdapterUpdatedChanges(SAdapter newSAdapter) {
         if (_threadSwitch != null) {
            // A disposed or disposing control cannot accept Invoke, so the update is lost without
            // an error.
            if (_threadSwitch.IsDisposed || _threadSwitch.Disposing) {
               return;
            }//end if thread switch is disposed or disposing
            if (_threadSwitch.InvokeRequired) {
               // The caller waits here until the control's thread has finished handling the
               // update.
               _threadSwitch.Invoke(myNotifyAdapterUpdatedChanges, new object[] { newSAdapter });
               return;
            } //end if invoke required
         }//end if not null
         _client.NotifyeeAdapterUpdatedChanges(newSAdapter);
      }//end NotifyAdapterUpdatedChanges


   }//end AdapterUpdatedChanges
}
