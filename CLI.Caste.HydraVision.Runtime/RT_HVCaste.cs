/*
 * Runtime side of a caste that owns one boolean setting and a list of adapters. The constructor
 * builds the shared state object S, and S hands back writable handles through out parameters.
 * Initialize probes an install registry key; if the key exists, it creates and registers one
 * adapter, syncs state and takes a snapshot. Cancel, Factory, Apply and Refresh each act on the
 * caste's own setting first and then forward the same call to every adapter in AdapterList. DoPut
 * only stages a client's requested value; nothing changes Current until DoApply runs.
 */
using System;

using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Component.Runtime.Shared.Private;
using VELVIVEX.CLI.Caste.HydraVision.Shared;
using VELVIVEX.LOG.Foundation;
using Microsoft.Win32;

namespace VELVIVEX.CLI.Caste.HydraVision.Runtime
{
internal sealed class RT_HVCaste : RTCaste, IHVCaste
{

    /// <summary>
    /// Static, so every instance of this class shares one lock object, which is passed to the base
    /// constructor.
    /// </summary>
    private static readonly object MyCasteLock = new object();

    #region HARNESS PRIVATE READ INTERFACE

    private readonly Secured<Usability, Value_Usability>        UsabilitySamplefeature1;
    private readonly Secured<bool, Value_bool>                  Samplefeature1_Current;
    private readonly Secured<bool, Value_bool>                  Samplefeature1_Default;

    private readonly SHVCaste                                   S;
    private readonly Secured<Usability, Value_Usability>        UsabilitySampleCaste;


    #endregion

    public RT_HVCaste(HComponent comp)
        : base(SHVCaste.CasteName, comp, MyCasteLock)
    {
        lock (LockCCAA)
        {
            #region HARNESS INITIALIZATION

            // The Current and Default handles for Samplefeature1 come back through out parameters,
            // and Apply later writes Current through that handle rather than through S.
            S = new SHVCaste(
                this, comp as IComponent, 
                out HasChanges, 
                out HasUpdated,
                out Samplefeature1_Current, out Samplefeature1_Default, out UsabilitySamplefeature1, false, out UsabilitySampleCaste
                );
            if (null == S)
            {
                LogMessages.ReportErrorAndThrowException("Constructor failed to create an SSample instance");
                }

            // The caste marks itself usable as soon as it is constructed, whatever Initialize
            // later finds.
            UsabilitySampleCaste.SetValue (new Usability (true));

            #endregion
        }
    }

    /// <summary>
    /// Cleanup any resources cached by this object - including Children.
    /// </summary>
    public override sealed void Cleanup()
    {
    }
    public override bool Initialize()
    {
        bool Result = false;
        bool IsHaveTest = false;

        RegistryKey PRIRETIATechRegKey = null;
        // In a 64-bit process (IntPtr.Size == 8) the path goes under Software\Wow6432Node, and in
        // a 32-bit process it goes straight under Software.
        string StrKey = string.Format(@"{0}\PRIRETIA Technologies\Install\HydraVision\",
            IntPtr.Size == 8 ? @"Software\Wow6432Node" : "Software");

        try
        {
            PRIRETIATechRegKey = Registry.LocalMachine.OpenSubKey(StrKey, false);
            // Whether the key exists is the only test: the key is opened read-only, no values are
            // read, and the finally block always closes it.
            IsHaveTest = (null != PRIRETIATechRegKey);
        }
        catch (Exception excp)
        {
            LogMessages.ReportExceptionAndThrowException(excp, "Checking if HydraVision is installed failed!");
        }
        finally
        {
            if (null != PRIRETIATechRegKey)
            {
                PRIRETIATechRegKey.Close();
            }
        }

        // If the key is missing, no adapter is created, SCaste is not replaced and the method
        // returns false.
        if (IsHaveTest)
        {
            string Name = "HydraVision";
            string Udid = "AdapterUDID";
            int Index = 0;
            // Exactly one adapter is made, at index 0, with a fixed name and UDID.
            RT_SampleAdapter HT_Adapt0 = new RT_SampleAdapter(Name, Udid, Index, this);
            if(HT_Adapt0.Initialize ())
            {
                AdapterList.Add(HT_Adapt0);
                Result = true;
            }
            else
            {
                // An adapter that fails to initialize is not added and Result stays false, yet the
                // refresh, cancel and snapshot below still run.
                LogMessages.LogError("RT_HVCaste : Cound not initialize adapter " + Index + " named " + HT_Adapt0.InstanceName);
             }
            DoRefresh();
            DoCancel();
            // Clearing both flags after the startup refresh and cancel means the initial sync is
            // not counted as a pending change.
            HasChanges.Dirty = false;
            HasUpdated.Dirty = false;
            SCaste = new VELVIVEX.CLI.Caste.HydraVision.Shared.SHVCaste(S);
        }

        return Result;
    }

    private void InternalCancel()
    {

        // This runs only when Requested differs from Current (UnApplied); it drops any staged
        // value by copying Current back into Requested.
        if (S.Samplefeature1.Control.UnApplied ())
        {
                S.Samplefeature1.Control.Requested = S.Samplefeature1.Control.Current;
        }
    }

    protected override void DoCancel()
    {
        InternalCancel();
        foreach (RTAdapter RTA in AdapterList)
        {
            RTA.Cancel();
        }
    }

    private void InternalFactory()
    {
        InternalCancel();


        // The cancel above runs first, so the only pending change left is the reset to Default;
        // when the base reports MadeChanges, that reset is applied at once.
        if (!S.Samplefeature1.AtDefault())
        {
            S.Samplefeature1.Control.Requested = S.Samplefeature1.Control.Default;
        }
        if (MadeChanges)
        {
            InternalApply();
        }
    }

    protected override void DoFactory()
    {
        InternalFactory();
        foreach (RTAdapter RTA in AdapterList)
        {
            RTA.Factory();
        }
    }

    private void InternalApply()
    {

        if (S.Samplefeature1.Control.UnApplied ())
        {
                // Current is written through the out-handle from the constructor; the refresh
                // after it then brings Requested back in line with Current.
                Samplefeature1_Current.SetValue (S.Samplefeature1.Control.Requested);
        }
        InternalRefresh();
    }
    protected override void DoApply()
    {
        InternalApply();
        foreach (RTAdapter RTA in AdapterList)
        {
            RTA.Apply();
        }
    }


    private void InternalRefresh()
    {
        // Refresh reads nothing from outside; it only discards staged requests.
        InternalCancel();
    }
    protected override void DoRefresh()
    {
        InternalRefresh();
        foreach (RTAdapter RTA in AdapterList)
        {
            RTA.Refresh();
        }
    }

    protected override void DoRefresh(string[] adapterNames, string[] aspectNames)
    {
        // The adapter and aspect names are ignored, and a full refresh runs every time.
        DoRefresh();
    }

    protected override void PreNotify()
    {
        S.NoteChange();
        // SCaste is swapped for a fresh copy, so a snapshot taken earlier does not change.
        SCaste = DoGet() as SCaste;
    }
    protected override void PostNotify()
    {

    }

    protected override void DoPut(SCCAA clientSCaste)
    {
        SHVCaste SHVCaste = clientSCaste as SHVCaste;
        if (null == SHVCaste)
        {
            LogMessages.ReportNullArgumentAndThrowException("clientSCaste as SSample");
        }
        // Only the requested value is copied, so a put stays pending until DoApply.
        if(S.Samplefeature1.Control.Requested != SHVCaste.Samplefeature1.Control.Requested)
        {
            S.Samplefeature1.Control.Requested = SHVCaste.Samplefeature1.Control.Requested;
        }
    }

    protected override SCCAA DoGet()
    {
        // A fresh copy each call, so callers cannot alter S directly.
        return new VELVIVEX.CLI.Caste.HydraVision.Shared.SHVCaste (S);
    }

    protected override SCCAA DoRealGet()
    {
        // Returns the live instance, not a copy.
        return S;
    }
}


}
