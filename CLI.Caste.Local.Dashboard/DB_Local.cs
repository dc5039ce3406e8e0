/*
 * Builds a caste under a fixed name that, on initialization, creates one DB_LocalAdapter bound to
 * itself and adds it to the inherited adapterList, returning false on failure.
 */
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Caste.Local.Dashboard {
    public sealed class DB_Local : VELVIVEX.CLI.Foundation.BCastes {
        const string LocalCasteName = "DB_LocalCaste";

        public DB_Local(VELVIVEX.CLI.Foundation.ComponentsI comp)
            : base(LocalCasteName, comp) {
        }

        public override bool Initialize() {
            try {
                DB_LocalAdapter localAdapter = new DB_LocalAdapter(this);
                if (localAdapter != null) {
                    adapterList.Add(localAdapter);
                }
                else {
                    return false;
                }
            }
            catch {
                Services.LogError("Cannot initialize DB_Local Caste: Unable to create DB_LocalAdapter!");
                return false;
            }
            return true;
        }

        public override void Cleanup() {
        } //Cleanup()
    } // eof public sealed class DB_Local
}
