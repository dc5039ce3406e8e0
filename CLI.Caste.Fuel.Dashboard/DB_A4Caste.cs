using VELVIVEX.CLI.Caste.A4.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Caste.Fuel.Dashboard
{
    /// <summary>
    /// The dashboard A4 caste (absent): the runtime A4 caste's adapters, on which the A4 page's aspect is found.
    /// </summary>
    internal sealed class DB_A4Caste : DBCaste
    {
        public DB_A4Caste(HComponent comp)
            : base(SA4Caste.CasteName, comp)
        {
        }

        /// <summary>
        /// False when the Runtime has no A4 caste or it has no adapter.
        /// </summary>
        public override bool Initialize()
        {
            SCaste = _IDB.IRuntime.GetSCaste(InstanceName);
            if (SCaste == null || SCaste.ICaste == null)
            {
                LogMessages.LogError("Failed to retrieve the A4 runtime caste");
                return false;
            }
            foreach (SAdapter sAdapter in SCaste.ICaste.GetSAdapters())
            {
                AdapterList.Add(new DB_A4Adapter(sAdapter, this));
            }
            return 0 < AdapterList.Count;
        }

        public override void Cleanup()
        {
        }
    }

    internal sealed class DB_A4Adapter : DBAdapter
    {
        internal DB_A4Adapter(SAdapter sAdapter, HCaste caste)
            : base(sAdapter.InstanceName, caste)
        {
            SAdapter = sAdapter;
        }

        public override bool Supports(string aspectName)
        {
            return true;
        }

        public override void Destroy()
        {
        }

        public override void Destroy_Client()
        {
        }
    }
}
