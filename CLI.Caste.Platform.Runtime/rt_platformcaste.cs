using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Caste.Platform.Shared;
using VELVIVEX.CLI.Component.Runtime.Shared.Private;
using VELVIVEX.LOG.Foundation;

//==============================================================================
// RT_PlatformCaste
//
// The platform runtime caste class.
//==============================================================================

namespace VELVIVEX.CLI.Caste.Platform.Runtime
{
  /// <summary>
  /// Platform RT_Caste class.
  /// </summary>
  internal sealed class RT_PlatformCaste : RTCaste, 
                                           IPlatformCaste
  {
    /// <summary>
    /// These handles are bound by the SPlatformCaste constructor through out parameters and are the
    /// only way this class writes the caste feature's current value.
    /// </summary>
    private readonly Secured<Usability, Value_Usability> UsabilityPlatformFeature1;
    private readonly Secured<bool, Value_bool> PlatformFeature1_Current;
    private readonly Secured<bool, Value_bool> PlatformFeature1_Default;
    private readonly SPlatformCaste S;

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="comp"> The parent component.</param>
    public RT_PlatformCaste(HComponent comp) : 
        base(SPlatformCaste.CasteName, comp, MyCasteLock)
    {
      // This must be set before S is built, because SPlatformCaste receives it.
      ProfileControlling_ = ProfileControllingOptions.PlatformFeature1;
      bool lockTaken = false;
      try
      {
        // S is built under LockCCAA; lockTaken lets the finally block release the lock only if it
        // was acquired.
        System.Threading.Monitor.Enter(LockCCAA, ref lockTaken);

        S = new SPlatformCaste(this, comp as IComponent,
          out HasChanges, out HasUpdated,
          ProfileControlling_, out PlatformFeature1_Current,
          out PlatformFeature1_Default, out UsabilityPlatformFeature1, false);

        if (S == null)
        {
          LogMessages.ReportErrorAndThrowException(
            "Constructor failed to create an SPlatform instance");
        }

      }
      finally
      {
        if (lockTaken)
          System.Threading.Monitor.Exit(LockCCAA);
      }
    }
    /// <summary>
    /// Can be called after the constructor is called, but before the caste
    /// is actually used.
    /// returns true on success.
    /// Can be called multiple times - idempotent.
    /// </summary>
    /// <remarks>Invokes DoRefresh and DoCancel.</remarks>
    public override bool Initialize()
    {
      // This stays false unless the single adapter initializes; the caste's own refresh and cancel
      // still run either way.
      bool ret = false;

      // always initialize this way...
      {
        string adapterName = "Platform";
        string adapterUdid = "PlatformAdapterUDID";
        int index = 0;

        // A new adapter is created on every call, so calling this again adds another adapter to
        // AdapterList.
        RT_PlatformAdapter rt_platformAdapter =
          new RT_PlatformAdapter(
            adapterName, adapterUdid, index, this);
        if (rt_platformAdapter.Initialize())
        {
          AdapterList.Add(rt_platformAdapter);
          ret = true;
        }
        else
        {
          // An adapter that fails is logged and left out of AdapterList, so later commands skip
          // it.
          LogMessages.LogError("RT_PlatformCaste : Could not " +
                               "initialize adapter " + index +
                               " named " + rt_platformAdapter.InstanceName);
        }
      }

      // Refresh the Caste with the present hardware content.
      DoRefresh();

      // Update the object with the actual hardware values.
      DoRefresh();

      // Set the requested values to the actual values.
      DoCancel();

      // Reset changes.
      HasChanges.Dirty = false;
      // Clearing both flags after refresh and cancel makes the starting state look unchanged.
      HasUpdated.Dirty = false;
      // SCaste is given a copy of S.
      SCaste = new SPlatformCaste(S);

      return ret;
    }

    /// <summary>
    /// Cleanup the child adapters.
    /// </summary>
    public sealed override void Cleanup()
    {
      // Empty
    }

    //
    // Command Implementation
    //

    #region Cancel
    private void InternalCancel()
    {
      // Modified?
      if (S.PlatformFeature1.Control.UnApplied())
      {
        S.PlatformFeature1.Control.Requested = S.PlatformFeature1.Control.Current; // reset requested to the current value
      }
    }

    /// <summary>
    /// Cancels every element.
    /// </summary>
    protected override void DoCancel()
    {
      InternalCancel();

      // Cancel all of our adapters.
      foreach (RTAdapter rtAd in AdapterList)
      {
        rtAd.Cancel();
      }
    }
    #endregion Cancel

    #region Factory
    private void InternalFactory()
    {
      // The caste is cancelled before its default is requested, so any pending request is
      // discarded first.
      InternalCancel();

      // Modified?
      if (!S.PlatformFeature1.AtDefault())
      {
        S.PlatformFeature1.Control.Requested =
          S.PlatformFeature1.Control.Default; // reset requested to the default value
      }

      // This applies only when MadeChanges is set.
      if (MadeChanges)
        InternalApply();
    }

    /// <summary>
    /// Factories every element.
    /// </summary>
    protected override void DoFactory()
    {
      InternalFactory();

      // Factory all of our adapters.
      foreach (RTAdapter rtAd in AdapterList)
      {
        rtAd.Factory();
      }
    }
    #endregion Factory

    #region Apply
    private void InternalApply()
    {

      // Modified?
      if (S.PlatformFeature1.Control.UnApplied())
      {
        PlatformFeature1_Current.SetValue(
                S.PlatformFeature1.Control.Requested); // set current to the requested
      }

      // If changes were made then the caller will do a
      // refresh too..
      InternalRefresh();
    }

    /// <summary>
    /// Apply for every element.
    /// </summary>
    /// <remarks>No implementation doesn't touch hardware.</remarks>
    protected override void DoApply()
    {
      InternalApply();

      // Adapters are applied only while the caste still reports unapplied changes; InternalApply
      // has just cancelled the caste's own feature, so this depends on what UnApplied covers
      // beyond that feature.
      if (UnApplied())
      {
        // Apply just our robot.
        foreach (RTAdapter rtAd in AdapterList)
        {
          rtAd.Apply();
        }
      }
    }
    #endregion Apply

    #region Refresh
    private void InternalRefresh()
    {
      // A refresh does not read hardware; it only sets requested back to current.
      InternalCancel();
    }

    /// <summary>
    /// Refreshes every element.
    /// </summary>
    protected override void DoRefresh()
    {
      InternalRefresh();

      // Refresh all of our adapters.
      foreach (RTAdapter rtAd in AdapterList)
      {
        rtAd.Refresh();
      }
    }

    /// <summary>
    /// Refreshes every element; the given names are not used.
    /// </summary>
    /// <param name="adapterNames"> The names of the present adapters.</param>
    /// <param name="aspectNames"> The names of the present aspects.</param>
    protected override void DoRefresh(string[] adapterNames, string[] aspectNames)
    {
      // Both name arrays are ignored.
      DoRefresh();
    }
    #endregion Refresh

    #region Notifications
    /// <summary>
    /// This method is called prior to the notification of the parent
    /// profile.  The purpose of this method is to update the platform modes.
    /// </summary>
    protected override void PreNotify()
    {
      S.NoteChange();
      // The snapshot is taken after NoteChange so that it includes the change mark.
      SCaste = DoGet() as SPlatformCaste;
    }

    /// <summary>  
    /// This method is called after the notification of the parent
    /// </summary>
    protected override void PostNotify()
    {
    }
    #endregion Notifications

    #region Access

    /// <summary>
    /// Puts the given caste structure into this caste, synces the caste with
    /// it.
    /// </summary>
    /// <param name="clientSCaste"> The client's caste structure.</param>
    protected override void DoPut(SCCAA clientSCaste)
    {
      SPlatformCaste incomingCaste = clientSCaste as SPlatformCaste;
      if (incomingCaste == null)
      {
        LogMessages.ReportNullArgumentAndThrowException(
          "clientSCaste as SPlatform");
      }

      // Only the requested value is taken from the client; current and default stay under this
      // caste's control.
      if (S.PlatformFeature1.Control.Requested != 
            incomingCaste.PlatformFeature1.Control.Requested)
      { // platform modes have changed
        S.PlatformFeature1.Control.Requested =
          incomingCaste.PlatformFeature1.Control.Requested;
      }
    }

    /// <summary>
    /// Caste GET is handled lower in the stack.
    /// </summary>
    /// <returns>SCCAA the cloned structure.</returns>
    protected override SCCAA DoGet()
    {
      // A copy is returned so that callers cannot change S.
      return new SPlatformCaste(S);
    }
    #endregion Access

    #region Get/Put
    /// <summary>
    /// Used by the base runtime class Real* methods
    /// </summary>
    protected override SCCAA DoRealGet()
    {
        // This returns the live structure, not a copy.
        return S;
    }
    #endregion Get/Put

    private static readonly object MyCasteLock = new object();
  }
}
