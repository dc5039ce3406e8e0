/*
 * Defines the nodes of WizardForm's caste, adapter and aspect tree. A CasteItem holds one IWZCaste
 * and its AdapterItems. An AdapterItem holds one IWZAdapter, the aspects whose clients were
 * created for it, and the last SAdapter state it saw. When its adapter raises ValueUpdated and
 * switches into a new active state, the AdapterItem rebuilds or tears down its aspect clients, may
 * close the form when no aspect exists anywhere, and reports to WizardForm.ValidateCurTask. Every
 * AdapterItem reaches the form through the static WZForm field, which WizardForm sets in its
 * constructor and clears on closing.
 */
using System;
using System.Collections.Generic;

using VELVIVEX.CLI.Component.Wizard.Shared;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Component.SingleTaskWizard
{
    // internal used classes

    partial class WizardForm
    {
        internal class CasteItem
        {
            internal readonly IWZCaste IWZCaste;
            internal readonly List<AdapterItem>    AdapterItems;

            /// <summary>
            /// A null caste goes to ReportNullArgumentAndThrowException; acount only presizes the
            /// adapter list.
            /// </summary>
            internal CasteItem(IWZCaste iWZCaste,int acount)
            {
                if (iWZCaste == null)
                    LogMessages.ReportNullArgumentAndThrowException("iWZCaste");

                IWZCaste        = iWZCaste;
                AdapterItems    = new List<AdapterItem>(acount);
            }
        }

        internal class AdapterItem
        {
            /// <summary>
            /// The notify delegate is created once, so BuildTreeRoots and DestroyTreeRoots add and
            /// remove the same instance on the adapter's ValueUpdated event. OldSAdapter_ stays
            /// null until Built is set or an update arrives.
            /// </summary>
            internal AdapterItem(IWZAdapter iWZAdapter, int count)
            {
                if (iWZAdapter == null)
                    LogMessages.ReportNullArgumentAndThrowException("iWZAdapter");

                MyNotifyAdapter = new NotifyCCAA(this.IWZAdapter_AdapterValueUpdated);

                IWZAdapter      = iWZAdapter;
                AspectItems     = new List<IWZAspect>(count);
                Built_          = false;
            }

            /// <summary>
            /// Setting true records the adapter's current state as the baseline for later update
            /// comparisons. Setting false clears the aspect list and, even if that throws, still
            /// refreshes the baseline and marks the item unbuilt. A failure while reading the state
            /// on true falls back to setting false.
            /// </summary>
            internal             bool   Built 
            {
                get {return Built_;}

                set
                {
                    if (value)
                    {
                        try
                        {
                            OldSAdapter_ = IWZAdapter.SAdapter;
                            Built_       = true;
                        }
                        catch
                        {
                            Built = false;
                        }
                    }
                    else
                    {
                        try
                        {
                            AspectItems.Clear();
                        }
                        finally
                        {
                            OldSAdapter_ = IWZAdapter.SAdapter;
                            Built_       = false;
                        }
                    }
                }
            }

            /// <summary>
            /// Scans the whole caste list of the form's component, not just this adapter, and
            /// returns true at the first non-null aspect it finds; visibility and activity are not
            /// checked. Per-level try blocks log failures and move on.
            /// </summary>
            private bool CheckAnyWZAspectAvailable()
            {
                bool found = false;
                int cCount = WZForm.IWZ_.CasteList.Count;

                for (int ci = 0; ci < cCount; ++ci)
                {
                    string casteName = "Unknown";

                    try
                    {
                        XCasteBase sc = WZForm.IWZ_.CasteList.Get(ci);

                        if (sc == null)
                            continue;

                        IWZCaste iWZCaste = sc.RefCaste as IWZCaste;

                        if (iWZCaste == null)
                            continue;

                        casteName = iWZCaste.PersistentID;
                        int aCount = iWZCaste.AdapterList.Count;

                        for (int ai = 0; ai < aCount; ++ai)
                        {
                            string adapterName = "UNKNOWN";

                            try
                            {
                                IWZAdapter iWZAdapter = (iWZCaste.AdapterList[ai]) as IWZAdapter;

                                if (iWZAdapter == null)
                                    continue;

                                int acount = iWZAdapter.AspectList.Count;

                                for (int asi = 0; asi < acount; ++asi)
                                {
                                    string aspectName = "UNKNOWN";

                                    try
                                    {
                                        IWZAspect iWZAspect = (iWZAdapter.AspectList[asi]) as IWZAspect;

                                        if (iWZAspect == null)
                                            continue;

                                        found = true;
                                        break;
                                    }
                                    catch (System.Exception e)
                                    {
                                        LogMessages.Exception(e, "Failed on " + aspectName);
                                    }
                                }

                                if (found)
                                    break; ;

                            }
                            catch (System.Exception e)
                            {
                                LogMessages.Exception(e, "Failed on " + adapterName);
                            }
                        }
                    }
                    catch (System.Exception e)
                    {
                        LogMessages.Exception(e, "Failed on " + casteName);
                    }
                    if (found)
                        break; ;
                }

                return found;
            }
            /// <summary>
            /// Ignored until the form has finished loading, and serialized per item. A non-present
            /// adapter only moves the baseline. A present one is handled only if it is newer than
            /// the baseline, and only a switch into a new active state rebuilds the aspects; any
            /// other newer state just becomes the baseline.
            /// </summary>
            void IWZAdapter_AdapterValueUpdated(INamed sender, SCCAA newSCCAA)
            {
                if (WZForm == null || (!WZForm.FormLoaded))
                    return;

                lock(AdapterUpdateObject)
                {
                    SAdapter newSAdapter = newSCCAA as SAdapter;

                    if (!newSAdapter.Present)
                    {
                        this.OldSAdapter_ = newSAdapter;
                        return;
                    }

                    VELVIVEX.CLI.Foundation.HCaste serverCaste = this.IWZAdapter.Caste;

                    if (newSAdapter.IsNewerThan(OldSAdapter_))
                    {
                        bool fullSwitch = newSAdapter.IsInNewActiveState(OldSAdapter_);
                        if (fullSwitch)
                        {
                            if (!CheckAnyWZAspectAvailable())
                            {
                                // ShowingBlockMsg_ keeps this item from closing the form more than
                                // once; processing continues after the Close call.
                                if (!ShowingBlockMsg_)
                                {
                                    ShowingBlockMsg_ = true;
                                    WZForm.Close();
                                }
                            }

                            Built_ = false;
                            // Aspects get clients again only if the adapter is both active and
                            // VisibleToPRIRETIA; otherwise each aspect client of the adapter is
                            // destroyed and the list stays empty.
                            bool useActive = newSAdapter.Active && newSAdapter.VisibleToPRIRETIA;
                            try
                            {
                                List<HAspect> aspectList = this.IWZAdapter.AspectList;
                                int   count    = aspectList.Count;
                                this.AspectItems.Clear();
                                for (int i = 0; i < count; ++i)
                                {
                                    IWZAspect aspect = aspectList[i] as IWZAspect;

                                    if (aspect != null)
                                    {
                                        try
                                        {
                                            if (useActive)
                                            {
                                                if ("InfoCentre" == aspect.InstanceName)
                                                {
                                                    // The InfoCentre client is re-created only when the
                                                    // task selection page exists, but the aspect is
                                                    // added to AspectItems either way.
                                                    if (WZForm.TaskSelPage_ != null)
                                                        aspect.Initialize_Client(WZForm.TaskSelPage_.plugInPanel);
                                                }
                                                else
                                                {
                                                    aspect.Initialize_Client(WZForm.panelPlugIn);
                                                }
                                                this.AspectItems.Add(aspect);
                                            }
                                            else
                                                aspect.Destroy_Client();

                                        }
                                        catch (System.Exception e)
                                        {
                                            LogMessages.Exception(e, aspect.InstanceName + "Initialize_Client method failed");
                                        }
                                    }
                                }
                                if (!useActive)
                                {
                                    // AnyAdapterIsValid also moves the form's current adapter and
                                    // aspect selection. When no adapter of the current caste has
                                    // an aspect left, all component clients are destroyed and the
                                    // selection page's plug-in panel is emptied.
                                    if ((WZForm != null) && (!WZForm.AnyAdapterIsValid()))
                                    {
                                        WZForm.CleanupWZForms();
                                        if (WZForm.TaskSelPage_ != null)
                                            WZForm.TaskSelPage_.plugInPanel.Controls.Clear();
                                    }
                                }
                            }
                            catch (System.Exception ex)
                            {
                                LogMessages.Exception(ex, "Handling IWZAdapter_AdapterValueUpdated event failed!");
                                Built_ = false;
                            }

                            // The new state becomes the baseline after the rebuild, whether or not
                            // the rebuild succeeded.
                            OldSAdapter_ = newSAdapter;

                            // Reading the volatile static once means the null check and the call
                            // use the same form, even if closing clears the field in between.
                            WizardForm form = WZForm;
                            if (form != null)
                                form.ValidateCurTask(newSAdapter);

                        }
                        else
                        {
                            OldSAdapter_ = newSAdapter;
                        }
                    }
                }
            }

            /// <summary>
            /// Lock per item, so updates for different adapters are not serialized against each
            /// other.
            /// </summary>
            private readonly object AdapterUpdateObject = new object();
           
            private SAdapter         OldSAdapter_;
            private bool             Built_;

            internal readonly IWZAdapter              IWZAdapter;
            internal readonly List<IWZAspect>         AspectItems;
            internal readonly  NotifyCCAA             MyNotifyAdapter;
            /// <summary>
            /// Shared by every AdapterItem; volatile, so each read sees the latest assignment
            /// across threads.
            /// </summary>
            internal volatile      static WizardForm WZForm;
            private bool             ShowingBlockMsg_;
        }
    }
}
