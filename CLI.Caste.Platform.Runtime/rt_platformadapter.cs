using System;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Caste.Platform.Shared;
using VELVIVEX.CLI.Component.Runtime.Shared.Private;
using VELVIVEX.LOG.Foundation;

//==============================================================================
// RT_PlatformAdapter
//
// The platform runtime adapter class.
//==============================================================================

namespace VELVIVEX.CLI.Caste.Platform.Runtime
{
  /// <summary>
  /// Platform RT_Adapter class.
  /// </summary>
  internal sealed class RT_PlatformAdapter : RTAdapter, IPlatformAdapter
  {
    /// <summary>
    /// The usability, current and default handles are bound by the SPlatformAdapter constructor
    /// through out parameters; they are the only way this class writes the feature's current value.
    /// </summary>
    private readonly Secured<Usability, Value_Usability> UsabilityPlatformFeature2;
    private readonly Secured<bool, Value_bool> PlatformFeature2_Current;
    private readonly Secured<bool, Value_bool> PlatformFeature2_Default;
    /// <summary>
    /// S is the live structure owned by this adapter; DoGet hands out copies of it and only
    /// DoRealGet exposes it directly.
    /// </summary>
    private readonly SPlatformAdapter S;

    private readonly Secured<int, Value_int>  DisplayIndex;  //!< int value for the Display Index.
    private readonly Secured<bool, Value_bool> Active;  //!< bool value for the Active attribute.
    internal readonly Secured<bool, Value_bool> Present;  //!< bool value for the Present attribute.

    /// <summary>
    /// Constructor.
    /// </summary>
    /// <param name="name"> The PlatformAdapter's name.</param>
    /// <param name="udid"> The PlatformAdapter's udid.</param>
    /// <param name="index"> The PlatformAdapter's enumeration index.</param>
    /// <param name="hCaste"> The PlatformAdapter's hosting ICaste.</param>
    public RT_PlatformAdapter(
      string name, string udid, int index, HCaste hCaste) 
        : base(udid, hCaste, MyAdapterLock)
    {
      // This must be set before S is built, because the constructor passes it to SPlatformAdapter.
      ProfileControlling_ = ProfileControllingOptions.PlatformFeature2;
      bool lockTaken = false;
      try
      {
        // Holding LockCCAA while S is built keeps other users of the lock from seeing a half-built
        // structure; lockTaken makes sure the finally block releases it only if it was acquired.
        System.Threading.Monitor.Enter(LockCCAA, ref lockTaken);

        //
        // S copy
        // 
        S = new SPlatformAdapter(
          name, 
          udid, 
          index, false, out DisplayIndex, out Active, out Present, this,
          out HasChanges, out HasUpdated,
          ProfileControlling_, 
          out PlatformFeature2_Current,
          out PlatformFeature2_Default,
          out UsabilityPlatformFeature2);
        if (S == null)
        {
          LogMessages.ReportErrorAndThrowException(
            "Constructor failed to create an SPlatform instance");
        }

        // The adapter always starts out active and present; nothing in this class clears either
        // flag.
        Active.SetValue(true);
        Present.SetValue(true);

      }
      finally
      {
        if (lockTaken)
          System.Threading.Monitor.Exit(LockCCAA);
      }
    }  

    /// <summary>
    /// Can be called after the constructor is called, but before the adapter
    /// is actually used.  On failure it indicates that this instance of the 
    /// robot RuntimeAdapter is not a member of this validCaste (this).
    /// </summary>
    /// <returns> <c>true</c> on success.</returns>
    public bool Initialize()
    {
      bool ret = true;

      // Refresh the robot with the present hardware content.
      DoRefresh();

      // Update the object with the new configuration.
      DoCancel();

      // Refresh and cancel can mark the structure as changed or updated, so the flags are cleared
      // afterwards to make start-up look unchanged.
      HasChanges.Dirty = false;
      HasUpdated.Dirty = false;
      // SAdapter receives a copy of S rather than S itself.
      SAdapter = new SPlatformAdapter(
        S);

      // This always returns true, so the caste never takes its failure branch for this adapter.
      return ret;
    }

    /// <summary>
    /// Cleanup the child adapters.
    /// </summary>
    public sealed override void Cleanup()
    {
    }

    /// <summary>
    /// Destructor.
    /// </summary>
    public override void Destroy()
    {
    }


    //
    // Runtime commands
    //
    private void InternalCancel()
    {
      // Modified?
      if (S.PlatformFeature2.Control.UnApplied())
      {
        // Cancel only ever moves requested back to current; current is left as it is.
        S.PlatformFeature2.Control.Requested = S.PlatformFeature2.Control.Current; // reset requested to the current value
      }

    }

    /// <summary>
    /// Reset's ALL requesteds to their current values.
    /// </summary>
    protected override void DoCancel()
    {
      InternalCancel();

      // Cancel all of our aspects.
      RTAspect rtAs;
      foreach (HAspect hAs in AspectList)
      {
        rtAs = (RTAspect) hAs;
        rtAs.Cancel();
      }
    }

    private void InternalFactory()
    {
      // Pending edits are dropped first, so the default is measured against the applied state and
      // not against an unapplied request.
      InternalCancel();

      // Modified?
      if (!S.PlatformFeature2.AtDefault())
      {
        S.PlatformFeature2.Control.Requested = 
          S.PlatformFeature2.Control.Default; // reset requested to the default value
      }

      // Apply runs only when MadeChanges is set; otherwise the default stays requested but is not
      // applied.
      if (MadeChanges)
        InternalApply();
    }

    /// <summary>
    /// Reset's ALL actual values to their default values.
    /// </summary>
    protected override void DoFactory()
    {
      InternalFactory();

      // Factory all of our aspects.
      RTAspect rtAs;
      foreach (HAspect hAs in AspectList)
      {
        rtAs = (RTAspect) hAs;
        rtAs.Factory();
      }
    }

    /// <summary>
    /// Apply copies requested into current and then refreshes, and the refresh cancels whatever
    /// remains unapplied.
    /// </summary>
    private void InternalApply()
    {

      // Modified?
      if (S.PlatformFeature2.Control.UnApplied())
      {
        PlatformFeature2_Current.SetValue(
                S.PlatformFeature2.Control.Requested); // set current to the requested
      }

      // Once current matches requested, this refresh changes nothing for the feature.
      InternalRefresh();
    }

    /// <summary>
    /// Applies ONLY modified requested values to the hardware.  This means no
    /// adapter command will be issued to the hardware if the current value is
    /// the same as the newly requested value.
    /// This implementation is kind of thin since we don't touch the hardware
    /// - it's up to the implemntor of the RTCaste to drive our
    ///  RT_PlatformRt booleans.
    /// </summary>
    protected override void DoApply()
    {
      InternalApply();

      // Apply all of our aspects.
      RTAspect rtAs;
      foreach (HAspect hAs in AspectList)
      {
        rtAs = (RTAspect) hAs;
        rtAs.Apply();
      }
    }

    /// <summary>
    /// No hardware is read, so refreshing here means throwing away unapplied requests.
    /// </summary>
    private void InternalRefresh()
    {
      InternalCancel();
    }

    /// <summary>
    /// Gets the presence of various adapters, slots, and aspects.  When the
    /// presence is found to have changed the graph is reinitialized a la the
    /// constructor, and the absent aspects' MakeAbsent() methods are invoked.
    /// It's up to the caller to get the new presences and invoke the appropriate
    /// present aspects' MakePresent() methods.
    /// </summary>
    protected override void DoRefresh()
    {
      InternalRefresh();

      // Refresh all of our aspects.
      RTAspect rtAs;
      foreach (HAspect hAs in AspectList)
      {
        rtAs = (RTAspect) hAs;
        rtAs.Refresh();
      }
    }

    /// <summary>
    /// Gets the actual values of all of its Aspects from hardware.
    /// All of our children's Refresh methods are invoked.
    /// </summary>
    /// <param name="aspectNames"> An array of char* containing the names of the
    /// present aspects - it doesn't include the names of any adapters' present
    /// aspects.  Used to resync profile and runtime.</param>
    protected override void DoRefresh(string[] aspectNames)
    {
      // The aspect names are ignored, so every aspect is refreshed.
      DoRefresh();
    }

    // Notifications

    /// <summary>
    /// This method is called prior to the notification of the parent
    /// profile.  The purpose of this method is to update the platform modes.
    /// </summary>
    protected override void PreNotify()
    {
      S.NoteChange();
      // The notified snapshot is taken after NoteChange, so it includes the change mark.
      SAdapter = DoGet() as SPlatformAdapter;
    }

    /// <summary>
    /// This method is called after the notification of the parent
    /// </summary>
    protected override void PostNotify()
    {
    }

    // Access
    /// <summary>
    /// Puts the given SValidCaste into this adapter, synces the adapter with
    /// it.
    /// </summary>
    /// <param name="clientSAdapter"> The client's adapter structure.</param>
    protected override void DoPut(SCCAA clientSAdapter)
    {
      SPlatformAdapter incomingAdapter = clientSAdapter as SPlatformAdapter;
      if (incomingAdapter == null)
      {
        LogMessages.ReportNullArgumentAndThrowException(
          "clientSAdapter as SPlatform");
      }

      // Only the requested value is copied in; the incoming current and default values are
      // ignored, so a client cannot set current directly.
      if (S.PlatformFeature2.Control.Requested != 
            incomingAdapter.PlatformFeature2.Control.Requested)
      { // platform modes have changed
        S.PlatformFeature2.Control.Requested =
          incomingAdapter.PlatformFeature2.Control.Requested;
      }
    }

    /// <summary>
    /// Get the adapter structure.
    /// </summary>
    /// <returns> SCCAA the cloned object.</returns>
    protected override SCCAA DoGet()
    {
        // A copy is returned so that callers cannot change S.
        return new SPlatformAdapter(S);
    }

    // Observers
    public override bool Supports(string aspectName)
    {
      // Every aspect name is reported as supported, whatever it is.
      return true;
    }

    /// <summary>
    /// Used by the base runtime class Real* methods
    /// </summary>
    protected override SCCAA DoRealGet()
    {
      // Unlike DoGet, this returns the live structure, so writes through it change the adapter's
      // state.
      return S;
    }

    private static readonly object MyAdapterLock = new object();
  }
}
