/*
 * Defines an adapter registered under a fixed name with its owning caste, whose Cleanup and
 * Destroy overrides do no work.
 */
namespace VELVIVEX.CLI.Caste.Local.Dashboard {
    class DB_LocalAdapter : VELVIVEX.CLI.Foundation.BAdapters {
        const string LocalAdapterName = "DB_LocalAdapter";

        public DB_LocalAdapter(VELVIVEX.CLI.Foundation.CastesI caste)
            : base(LocalAdapterName, caste) {
        }

        public override void Cleanup() {
        }

        public override void Destroy() {
        }
    }
}
