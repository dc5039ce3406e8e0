/*
 * Wraps one sample adapter of a HydraVision caste on the dashboard, found by its index in the
 * owning caste's shared adapter list. Initialize fetches that shared adapter again through the
 * caste and succeeds only if it is an SSampleAdapter. The other lifecycle overrides do nothing.
 */
using System;

using VELVIVEX.LOG.Foundation;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.CLI.Component.Client.Shared;
using VELVIVEX.CLI.Component.Client.Shared.Private;
using VELVIVEX.CLI.Component.Dashboard.Shared;

using VELVIVEX.CLI.Caste.HydraVision.Shared;

namespace VELVIVEX.CLI.Caste.HydraVision.Dashboard
{
    internal sealed class DB_SampleAdapter : DBAdapter
    {
        #region Constructing
        //-----------------------------------------------------------------
        private int AdapterIndex = 0;
        internal DB_SampleAdapter(string name, int index, HCaste caste) : base(name, caste)
        //-----------------------------------------------------------------
        {
            this.AdapterIndex = index;
        }
        #endregion Constructing

        #region Management
        //-----------------------------------------------------------------
        internal bool Initialize()
        //-----------------------------------------------------------------
        {
            bool result = false;
            try
            {
                // Needs Caste.SCaste and its ICaste to be set already, as DB_HVCaste.Initialize
                // ensures before it constructs this adapter. An adapter of another type becomes
                // null through the cast, so result stays false. An exception is logged and also
                // returns false.
                this.SAdapter = this.Caste.SCaste.ICaste.GetSAdapter(this.AdapterIndex) as SSampleAdapter;
                if (null != this.SAdapter)
                {
                    result = true;
                }
            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex);
            }
            return result;
        }
        public override void Destroy() {}
        public sealed override void Cleanup() {}
        #endregion Management

        /// <summary>
        /// Reports support for any aspect name, null included.
        /// </summary>
        public override bool Supports(string aspectName) { return true; }

        public sealed override void Initialize_Client() {}
        public sealed override void Destroy_Client() {}
    }
}
