/*
 * Keeps the display-mapping value (MAPPINGINFO) for one graphics adapter and routes reads and
 * writes through an IAccess wrapper. V's getter returns what DoGet builds from _V, and V's setter
 * reaches DoSet, which hands the new value to SetAndDynamicUpdate. That method stores the value
 * and, on adapters flagged PRIRETIASpecific, rebuilds the off-connected display list. While
 * MappingAutoApply is false, it also asks the caste to refresh possible mappings and modes, and it
 * may push the value into the mapping stores of cousin adapters. Exceptions inside the update are
 * logged and swallowed.
 */
using System;
using System.Collections;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.DEM.Graphics.DisplaysManager.Shared;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Caste.Graphics.Shared
{
    public sealed class SProperty_MAPPINGINFO : MBRO
    {
        /// <summary>
        /// Bound once in the constructor and passed to iAccess.Access by the V property.
        /// </summary>
        private readonly AccessCallBack CallDoGet;
        private readonly AccessCallBack CallDoSet;

        /// <summary>
        /// SetAndDynamicUpdate runs its caste refresh and cousin propagation only while this is
        /// false. The constructor sets it to true.
        /// </summary>
        private Boolean MappingAutoApply;
        private readonly IAccess iAccess;
        private readonly IGraphicsAdapter iGraphicsAdapter;

        private MAPPINGINFO _V;


        public SProperty_MAPPINGINFO(IAccess inIAccess, IGraphicsAdapter inIGraphicsAdapter)
        {
            _V = new MAPPINGINFO();
            iAccess = inIAccess;
            iGraphicsAdapter = inIGraphicsAdapter;
            MappingAutoApply = true;
            CallDoGet = DoGet;
            CallDoSet = DoSet;
        }

        public Object DoSet(Object Value)
        {
            // The cast sits outside SetAndDynamicUpdate's try block. A value that is not a
            // MAPPINGINFO therefore throws to the caller instead of being logged.
            SetAndDynamicUpdate((MAPPINGINFO) Value);
            return null;
        }

        public Object DoGet(Object Value)
        {
            // Ignores its argument and returns a new MAPPINGINFO built from _V, not _V itself.
            return new MAPPINGINFO(_V);
        }

        private void SetAndDynamicUpdate(MAPPINGINFO Source)
        {
            // Each flag stays true only if that controller's display list is unchanged and
            // non-empty. False means the controller's possible mappings must be recomputed.
            Boolean bFirstControllerUpdate = true;
            Boolean bSecondControllerUpdate = true;
            Int32 i = 0;
            Int32 j = 0;
            // If the adapter, its DisplaysManagerInfo or the caste is missing, the method returns
            // without storing Source at all.
            SGraphicsAdapter sGraphicsAdapter = iGraphicsAdapter.GetSAdapter() as SGraphicsAdapter;
            if (sGraphicsAdapter != null)
            {
                DisplaysManagerInfo displaysManagerInfo = sGraphicsAdapter.displaysManagerInfo;
                if (displaysManagerInfo != null)
                {
                    IGraphicsCaste graphicsCaste = displaysManagerInfo.iGraphicsCaste;
                    if (graphicsCaste != null)
                    {
                        try
                        {
                            // Adapters without PRIRETIASpecific just take the new value. They skip
                            // the comparison, the off-display rebuild and the caste refresh.
                            if (!sGraphicsAdapter.PRIRETIASpecific)
                            {
                                _V.CloneInfo(Source);
                                return;
                            }

                            // Sorts the caller's list in place so the index-by-index comparison
                            // matches lists that hold the same IDs in a different order, provided
                            // _V's list is sorted too. Example: stored {1,3} and incoming {3,1}
                            // both sort to {1,3}, so the flag stays true and no recompute follows.
                            Source.firstController.Sort();
                            if (_V.firstController.Count == Source.firstController.Count)
                            {
                                if (Source.firstController.Count != 0)
                                {
                                    i = 0;
                                    for (; i < Source.firstController.Count; i++)
                                    {
                                        if ((Int32) _V.firstController[i] != (Int32) Source.firstController[i])
                                        {
                                            bFirstControllerUpdate = false;
                                        }
                                    }
                                }
                                else
                                {
                                    // An empty incoming list is treated as a change, even when the
                                    // stored list is empty as well.
                                    bFirstControllerUpdate = false;
                                }
                            }
                            else
                            {
                                bFirstControllerUpdate = false;
                            }


                            Source.secondController.Sort();
                            if (_V.secondController.Count == Source.secondController.Count)
                            {
                                if (Source.secondController.Count != 0)
                                {
                                    i = 0;
                                    for (; i < Source.secondController.Count; i++)
                                    {
                                        if ((Int32) _V.secondController[i] != (Int32) Source.secondController[i])
                                        {
                                            bSecondControllerUpdate = false;
                                        }
                                    }
                                }
                                else
                                {
                                    bSecondControllerUpdate = false;
                                }
                            }
                            else
                            {
                                bSecondControllerUpdate = false;
                            }

                            // Both flags were computed against the old _V, so this copy must come
                            // after the two comparisons.
                            _V.CloneInfo(Source);

                            // The off-connected list is rebuilt only when linkInfo.manner is not
                            // -1. Otherwise _V keeps offConnectedDisplays as CloneInfo left it.
                            if ((Int32) _V.linkInfo.manner != -1)
                            {
                                // Works on a copy of the adapter's mapped-and-off list and marks
                                // IDs found on either controller with -1. This relies on -1 never
                                // being a real display ID. Example: all {1,2,4,5}, first {1},
                                // second {4} and unconnected {5} leave {-1,2,-1,5}, and only 2
                                // ends up in offConnectedDisplays.
                                ArrayList OtherDisplays = new ArrayList();
                                i = 0;
                                for (; i < displaysManagerInfo.allMappedAndOffConnectedDisplays.Count; i++)
                                {
                                    OtherDisplays.Add((Int32) displaysManagerInfo.allMappedAndOffConnectedDisplays[i]);
                                }
                                if (_V.firstController.Count != 0)
                                {
                                    i = 0;
                                    for (; i < _V.firstController.Count; i++)
                                    {
                                        j = 0;
                                        for (; j < OtherDisplays.Count; j++)
                                        {
                                            if ((Int32) _V.firstController[i] == (Int32) OtherDisplays[j])
                                            {
                                                OtherDisplays[j] = -1;
                                                // Only the first matching entry is marked, so an ID
                                                // listed twice in the source list keeps one copy.
                                                break;
                                            }
                                        }
                                    }
                                }
                                if (_V.secondController.Count != 0)
                                {
                                    i = 0;
                                    for (; i < _V.secondController.Count; i++)
                                    {
                                        j = 0;
                                        for (; j < OtherDisplays.Count; j++)
                                        {
                                            if ((Int32) _V.secondController[i] == (Int32) OtherDisplays[j])
                                            {
                                                OtherDisplays[j] = -1;
                                                break;
                                            }
                                        }
                                    }
                                }
                                // Rebuilt from scratch, replacing what CloneInfo brought over from
                                // Source.
                                _V.offConnectedDisplays.Clear();
                                i = 0;
                                for (; i < OtherDisplays.Count; i++)
                                {
                                    if (-1 != (Int32) OtherDisplays[i])
                                    {
                                        Boolean IsMirrorDisplay = false;
                                        j = 0;
                                        for (; j < displaysManagerInfo.unconnectedDisplays.Count; j++)
                                        {
                                            if ((Int32) displaysManagerInfo.unconnectedDisplays[j] ==
                                                (Int32) OtherDisplays[i])
                                            {
                                                IsMirrorDisplay = true;
                                                break;
                                            }
                                        }
                                        // Displays that also appear in unconnectedDisplays are
                                        // left out of the off-connected list.
                                        if (!IsMirrorDisplay)
                                        {
                                            _V.offConnectedDisplays.Add((Int32) OtherDisplays[i]);
                                        }
                                    }
                                }
                                OtherDisplays.Clear();
                                OtherDisplays = null;
                                if (!MappingAutoApply)
                                {
                                    ArrayList CousinsInfo = null;
                                    // Num is the cousin count and CousinsInfo holds the cousins'
                                    // adapter indexes. Both choose the refresh scope here and
                                    // drive the propagation below.
                                    Int32 Num = graphicsCaste.GetCousins(displaysManagerInfo.adapterIndex,
                                                                         out CousinsInfo);
                                    // With cousins, the whole mapping set is recomputed. Without
                                    // cousins, only controllers whose list changed are recomputed,
                                    // followed by a swap-device status update.
                                    if (1 <= Num)
                                    {
                                        graphicsCaste.GetAllPossibleMappings(displaysManagerInfo.adapterIndex, true);
                                    }
                                    else
                                    {
                                        if (!bFirstControllerUpdate)
                                        {
                                            graphicsCaste.GetFirstControllerAllPossibleMappings(
                                                displaysManagerInfo.adapterIndex, true);
                                        }
                                        if (!bSecondControllerUpdate)
                                        {
                                            graphicsCaste.GetSecondControllerAllPossibleMappings(
                                                displaysManagerInfo.adapterIndex, true);
                                        }
                                        graphicsCaste.UpdateSwapDeviceStatus(displaysManagerInfo.adapterIndex);
                                    }

                                    // Modes are refreshed after the mapping refresh in both cases.
                                    graphicsCaste.GetAllPossibleModes(displaysManagerInfo.adapterIndex, true);


                                    if (displaysManagerInfo.autoUpdateOtherAdaptersList && (1 <= Num))
                                    {
                                        SGraphicsAdapter cousinSGraphicsAdapter = null;
                                        i = 0;
                                        for (; i < CousinsInfo.Count; i++)
                                        {
                                            cousinSGraphicsAdapter =
                                                    graphicsCaste.GetSAdapter((Int32) CousinsInfo[i]) as
                                                    SGraphicsAdapter;
                                            // The cousin's flag is cleared before its DoSet runs.
                                            // When the cousin's own update reads this flag from
                                            // the same DisplaysManagerInfo, it skips propagation,
                                            // so the value is not bounced back to this adapter.
                                            cousinSGraphicsAdapter.displaysManagerInfo.autoUpdateOtherAdaptersList =
                                                false;

                                            // L carries the pushed value only while the store
                                            // update runs, then is reset to the control's T.
                                            cousinSGraphicsAdapter.displaysManagerInfo.mapping.Control.L = _V;
                                            cousinSGraphicsAdapter.displaysManagerInfo.mapping.mapping_T.DoSet(_V);
                                            cousinSGraphicsAdapter.displaysManagerInfo.mapping.Control.L =
                                                    cousinSGraphicsAdapter.displaysManagerInfo.mapping.Control.T;

                                            // Set back to true regardless of its value before the
                                            // loop.
                                            cousinSGraphicsAdapter.displaysManagerInfo.autoUpdateOtherAdaptersList =
                                                true;
                                        }
                                    }
                                    CousinsInfo.Clear();
                                    CousinsInfo = null;
                                }
                            }
                        }
                        catch (Exception e)
                        {
                            // Not rethrown. If the failure comes after CloneInfo, _V already holds
                            // the new value even though the dependent updates did not finish.
                            LOG.Foundation.Services.Exception(e);
                        }
                    }
                }
            }
        }

        public MAPPINGINFO V
        {
            // Reads go through iAccess with DoGet. The as-cast gives null if Access returns
            // anything other than a MAPPINGINFO.
            get { return iAccess.Access(CallDoGet, null, false) as MAPPINGINFO; }
            // Writes go through iAccess to DoSet and so trigger the whole update.
            set { iAccess.Access(CallDoSet, value); }
        }
    }
}
