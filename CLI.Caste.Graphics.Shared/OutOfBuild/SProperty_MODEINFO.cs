/*
 * Holds a display-mode value (MODEINFO) for one adapter behind an IAccess wrapper. Writing V runs
 * DoSet, which copies the new value into _V. It then asks the caste to recompute possible modes on
 * every cousin adapter, provided this adapter's DisplaysManagerInfo has
 * autoUpdateOtherAdaptersList set. Reading V returns a new MODEINFO built from _V.
 */
using System;
using System.Collections;
using System.Security.Permissions;
using System.Windows.Forms;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.DEM.Graphics.DisplaysManager.Shared;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Caste.Graphics.Shared
{
    public sealed class SProperty_MODEINFO : MBRO
    {
        private readonly AccessCallBack CallDoGet;
        private readonly AccessCallBack CallDoSet;

        private readonly IAccess iAccess;
        private readonly IGraphicsAdapter iGraphicsAdapter;
        private MODEINFO _V;

        public SProperty_MODEINFO(IAccess inIAccess, IGraphicsAdapter inIGraphicsAdapter)
        {
            _V = new MODEINFO();
            iAccess = inIAccess;
            iGraphicsAdapter = inIGraphicsAdapter;
            CallDoGet = DoGet;
            CallDoSet = DoSet;
        }

        public Object DoSet(Object Value)
        {
            // The value is stored before DynamicUpdate runs. It is kept even when the adapter, its
            // info or the caste is missing and no cousin refresh happens.
            _V.CloneInfo((MODEINFO) Value, true);
            DynamicUpdate();
            return null;
        }

        public Object DoGet(Object Value)
        {
            return new MODEINFO(_V);
        }

        private void DynamicUpdate()
        {
            SGraphicsAdapter sGraphicsAdapter = iGraphicsAdapter.GetSAdapter() as SGraphicsAdapter;
            if (sGraphicsAdapter != null)
            {
                DisplaysManagerInfo displaysManagerInfo = sGraphicsAdapter.displaysManagerInfo;
                // While the flag is false, no cousin refresh happens. SProperty_MAPPINGINFO clears
                // this flag on a cousin's info while it pushes a mapping into that cousin.
                if (displaysManagerInfo != null && displaysManagerInfo.autoUpdateOtherAdaptersList)
                {
                    IGraphicsCaste graphicsCaste = displaysManagerInfo.iGraphicsCaste;
                    if (graphicsCaste != null)
                    {
                        try
                        {
                            ArrayList CousinsInfo = null;
                            Int32 Num = graphicsCaste.GetCousins(displaysManagerInfo.adapterIndex, out CousinsInfo);
                            if (1 <= Num)
                            {
                                for (int i = 0; i < CousinsInfo.Count; i++)
                                {
                                    graphicsCaste.GetAllPossibleModes((Int32) CousinsInfo[i], false);
                                }
                            }
                            CousinsInfo.Clear();
                            CousinsInfo = null;
                        }
                        catch (Exception e)
                        {
                            // Logged and not rethrown. By this point _V has already been updated.
                            LOG.Foundation.Services.Exception(e);
                        }
                    }
                }
            }
        }

        public MODEINFO V
        {
            get { return iAccess.Access(CallDoGet, null, false) as MODEINFO; }
            set { iAccess.Access(CallDoSet, value); }
        }
    }
}
