/*
 * Runtime side of one adapter under the caste, owning one boolean setting plus display index,
 * active and present values. The constructor builds S and receives writable handles through out
 * parameters, and Initialize syncs state and takes the first snapshot. Cancel, Factory, Apply and
 * Refresh act on the adapter's own setting first and then on each entry of AspectList, casting
 * each entry to RTAspect. DoPut stages a client's requested value, which only DoApply moves into
 * Current.
 */
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Component.Runtime.Shared.Private;
using VELVIVEX.CLI.Caste.HydraVision.Shared;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Caste.HydraVision.Runtime
{
internal sealed class RT_SampleAdapter : RTAdapter, ISampleAdapter
{

    /// <summary>
    /// Static, so all adapter instances share this lock.
    /// </summary>
    private static readonly object MyAdapterLock = new object();

    #region HARNESS PRIVATE READ INTERFACE

    private readonly Secured<Usability,  Value_Usability>                UsabilitySamplefeature2;
    private readonly Secured<bool,       Value_bool>                     Samplefeature2_Current;
    private readonly Secured<bool,       Value_bool>                     Samplefeature2_Default;

    private readonly SSampleAdapter                                      S;
    private readonly Secured<int,        Value_int>                      DisplayIndex;
    private readonly Secured<bool,       Value_bool>                     Active;
    /// <summary>
    /// Internal rather than private, so other code in the assembly can reach the Present handle.
    /// </summary>
    internal readonly Secured<bool,      Value_bool>                     Present;
    private readonly Secured<Usability,  Value_Usability>                UsabilitySampleAdapter;
    #endregion

    public RT_SampleAdapter(string name, string udid, int index, HCaste hCaste) : base(udid, hCaste, MyAdapterLock)
    {
        lock (LockCCAA)
        {
            #region HARNESS INITIALIZATION
            S = new SSampleAdapter(
                name, udid, index, false, out DisplayIndex, out Active, out Present,
                this, out HasChanges, out HasUpdated,
                out Samplefeature2_Current, out Samplefeature2_Default, out UsabilitySamplefeature2, out UsabilitySampleAdapter
                );
            if (null == S)
            {
                LogMessages.ReportErrorAndThrowException("Constructor failed to create an SSample instance");
                }
            // Active and usability are set to true at construction, before Initialize runs.
            Active.SetValue (true);

            UsabilitySampleAdapter.SetValue (new Usability (true));
            #endregion
        }
    }

    public bool Initialize()
    {
        // Result is never changed, so Initialize always returns true.
        bool Result = true;
        DoRefresh();
        DoCancel();
        // Flags are cleared after the startup refresh and cancel, so that sync is not reported as
        // a change.
        HasChanges.Dirty = false;
        HasUpdated.Dirty = false;
        SAdapter = new SSampleAdapter(this.S);
        return Result;
    }

    /// <summary>
    /// Cleanup any resources cached by this object - including Children.
    /// </summary>
    public sealed override void Cleanup()
    {
    }

    /// <summary>
    /// Deletes the cached data associated with this instance completely and 
    /// permanently - including Children.
    /// </summary>
    public override void Destroy()
    {
    }

    private void InternalCancel()
    {
        // Drops a staged value by copying Current back into Requested whenever the two differ.
        if (S.Samplefeature2.Control.UnApplied())
        {
            S.Samplefeature2.Control.Requested = S.Samplefeature2.Control.Current;
        }
    }

    protected override void DoCancel()
    {
        InternalCancel();
        RTAspect RTA;
        foreach (HAspect A in AspectList)
        {
            // The cast throws InvalidCastException if the list holds an HAspect that is not an
            // RTAspect; the other loops below do the same.
            RTA = (RTAspect)A;
            RTA.Cancel();
        }
    }

    private void InternalFactory()
    {
        InternalCancel();


        // Cancel runs first, so a pending reset to Default is the only change that MadeChanges can
        // reflect here.
        if (!S.Samplefeature2.AtDefault())
        {
            S.Samplefeature2.Control.Requested = S.Samplefeature2.Control.Default;
        }
        if (MadeChanges)
        {
            InternalApply();
        }
    }

    protected override void DoFactory()
    {
        InternalFactory();
        RTAspect RTA;
        foreach (HAspect A in AspectList)
        {
            RTA = (RTAspect)A;
            RTA.Factory();
        }
    }

    private void InternalApply()
    {

        if (S.Samplefeature2.Control.UnApplied())
        {
                // Writes the staged value through the Current handle, then refreshes so Requested
                // matches again.
                Samplefeature2_Current.SetValue (S.Samplefeature2.Control.Requested);
        }
        InternalRefresh();
    }
    protected override void DoApply()
    {
        InternalApply();
        RTAspect RTA;
        foreach (HAspect A in AspectList)
        {
            RTA = (RTAspect)A;
            RTA.Apply();
        }
    }


    private void InternalRefresh()
    {
        // Refresh here only cancels staged requests; nothing is reread.
        InternalCancel();
    }
    protected override void DoRefresh()
    {
        InternalRefresh();
        RTAspect RTA;
        foreach (HAspect A in AspectList)
        {
            RTA = (RTAspect)A;
            RTA.Refresh();
        }
    }

    protected override void DoRefresh(string[] aspectNames)
    {
        // The aspect names are ignored, and a full refresh runs.
        DoRefresh();
    }


    protected override void PreNotify()
    {
        S.NoteChange();
        // Replaces SAdapter with a new copy taken after S.NoteChange.
        SAdapter = DoGet() as SAdapter;
    }
    protected override void PostNotify()
    {

    }

    protected override void DoPut(SCCAA clientSAdapter)
    {
        SSampleAdapter SSampleAdapter = clientSAdapter as SSampleAdapter;
        if (null == SSampleAdapter)
        {
            LogMessages.ReportNullArgumentAndThrowException("clientSAdapter as SSample");
        }
        // Only Samplefeature2's requested value is copied, and it takes effect on the next
        // DoApply.
        if(S.Samplefeature2.Control.Requested != SSampleAdapter.Samplefeature2.Control.Requested)
        {
            S.Samplefeature2.Control.Requested = SSampleAdapter.Samplefeature2.Control.Requested;
        }
    }

    protected override SCCAA DoGet()
    {
        // Returns a copy, so callers cannot change S through it.
        return new VELVIVEX.CLI.Caste.HydraVision.Shared.SSampleAdapter (S);
    }

    public override bool Supports(string aspectName)
    {
        // Returns true for any aspect name, including null.
        bool Result = true;
        return Result;
    }
    protected override SCCAA DoRealGet()
    {
        // Hands out the live S instance, not a copy.
        return S;
    }
}


}
