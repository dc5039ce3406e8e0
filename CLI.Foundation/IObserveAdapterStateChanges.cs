/*
 * AdapterStateChanges relays each adapter state change to this callback.
 */
namespace VELVIVEX.CLI.Foundation {
   public interface IObserveAdapterStateChanges {
      void NotifyeeAdapterStateChanges(SAdapter newSAdapter);

   }//end IObserveAdapterStateChanges
}
