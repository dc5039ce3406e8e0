using System;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared
{
    /// <summary>
    /// Graphics Aspects need further abstraction for cousin check
    /// </summary>
    public abstract class DB_GraphicAspects : DBAspect
    {
        #region Constructors

        /// <summary>
        /// Base constructor
        /// </summary>
        /// <param name="name">Aspect Name</param>
        /// <param name="hAdapter">Adapter that this Aspect sits on</param>
        /// <param name="sCasteName">Parent Caste Name</param>
        protected DB_GraphicAspects(string name, HAdapter hAdapter, string sCasteName) : base(name, hAdapter, sCasteName)
        {
        }

        #endregion

        #region Methods

        /// <summary>
        /// Two aspects are cousins only when both sit on graphics adapters with the same BDF; a
        /// null aspect or a non-graphics adapter on either side gives false.
        /// </summary>
        public override bool IsCousin(IDBAspect withAspect)
        {
            // The cast to HAspect is not checked, so an IDBAspect of another type throws here
            // instead of returning false.
            var compAdapter = withAspect != null ? ((HAspect)withAspect).Adapter.SAdapter as SGraphicsAdapter : null;
            var graphicsAdapter = Adapter.SAdapter as SGraphicsAdapter;

            if (compAdapter != null && graphicsAdapter != null)
            {
                // BDF equality, not adapter object identity, decides the match, so separate
                // adapter handles for one device still count as cousins.
                return graphicsAdapter.BDF.Equals(compAdapter.BDF);
            }

            return false;
        }
    }

    #endregion
}
