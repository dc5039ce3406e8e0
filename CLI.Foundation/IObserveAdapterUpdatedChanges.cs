/*
 * AdapterUpdatedChanges relays each adapter update to this callback.
 */
namespace VELVIVEX.CLI.Foundation {
   public interface IObserveAdapterUpdatedChanges {
      void NotifyeeAdapterUpdatedChanges(SAdapter newSAdapter);

   }//end IObserveAdapterUpdatedChanges
}
