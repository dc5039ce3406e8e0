/*
 * Applies and switches visual skins through a wrapped skinning control, running skin changes and
 * per-window skinning calls on the thread that called Initialize. Public methods take SyncObj_,
 * check Initialized_ and hand work to InvokeOnMainThread. That method stores the arguments in
 * Args_, bumps OperationSeq_, posts a thread message carrying the sequence number and waits up to
 * two seconds for OperationDoneEvent_. On the main thread SkinnerMessageFilter intercepts the
 * message, runs the registered callback only if the sequence still matches, and signals the event.
 * Skin changes go through RequestedSkin_ and CurrentSkin_, which Reskin reconciles.
 */
namespace VELVIVEX.Skin
{
  using System;
  using System.Collections.Generic;
  using System.Drawing;
  using System.Runtime.InteropServices;
  using System.Threading;
  using System.Windows.Forms;
  using CLI.Foundation;
  using LOG.Foundation;
  using LOG.Foundation.Private;
  using Win32;

  public static class Skinner
  {
    /// <summary>
    /// Private message ids posted to the main thread; Initialize maps each one to its callback.
    /// </summary>
    private static readonly uint WM_CUSTOM_MSG_RESKIN = 0x6EE;
    private static readonly uint WM_CUSTOM_MSG_SKIN_TOOLBAR = 0x6EF;
    private static readonly uint WM_CUSTOM_MSG_SKIN_PICTURE = 0x6F0;
    private static readonly uint WM_CUSTOM_MSG_SKIN_PFONT = 0x6F1;
    private static readonly uint WM_CUSTOM_MSG_SKIN_PICTURES = 0x6F2;
    private static readonly uint WM_CUSTOM_MSG_SKIN_PREVIEW = 0x6F3;
    /// <summary>
    /// Milliseconds a caller waits for the main thread before logging a timeout and returning.
    /// </summary>
    private static readonly int OPERATION_WAIT_MLSC = 2000;
    private static readonly string Runtime_Name = "Runtime";
    private static readonly string[] RuntimeLocation = { Runtime_Name };
    /// <summary>
    /// Starting value of CurrentSkin_; Initialize reskins only when the stored choice is some other
    /// skin, and GetCurrentSkin falls back to this one.
    /// </summary>
    private static readonly Flesh DefaultSkin = new Flesh(string.Empty, "System Skin", @"System Skin\System Skin.uis", true);

    /// <summary>
    /// Owns the skinning control; set by Initialize, cleared by Close, and used by the main-thread
    /// callbacks.
    /// </summary>
    internal static DirectSkinWrapper Skinner_ = null;

    /// <summary>
    /// Guards Initialized_ and serialises the public methods, including their wait for the main
    /// thread.
    /// </summary>
    private static object SyncObj_ = new object();
    private static bool Initialized_ = false;
    /// <summary>
    /// Thread that ran Initialize; every posted operation targets its message queue, so that thread
    /// must keep pumping messages.
    /// </summary>
    private static uint MainThreadId_;

    private static Flesh CurrentSkin_ = DefaultSkin;
    /// <summary>
    /// Skin waiting to be applied by Reskin; set to null once a change completes.
    /// </summary>
    private static Flesh RequestedSkin_ = null;

    private static ManualResetEvent OperationDoneEvent_ = new ManualResetEvent(false);
    private static SkinnerMessageFilter SkinnerMessageFilter_ = new SkinnerMessageFilter();
    /// <summary>
    /// Arguments of the latest posted operation, read by the filter only when the message's
    /// sequence number matches.
    /// </summary>
    private static object[] Args_ = null;
    /// <summary>
    /// Guards Args_, OperationSeq_ and the done event between posting callers and the main thread.
    /// </summary>
    private static object OperationSyncObj_ = new object();
    /// <summary>
    /// Incremented for each posted operation and carried in wParam, so a late message from a
    /// timed-out call finds a newer number and is skipped.
    /// </summary>
    private static uint OperationSeq_ = 0;

    [DllImport("user32.dll", EntryPoint = "GetSysColor")]
    private static extern uint GetSysColor(int nIndex);

    [DllImport("kernel32.dll", EntryPoint = "GetCurrentThreadId")]
    private static extern int GetCurrentThreadId();

    [DllImport("user32.dll", EntryPoint = "PostThreadMessage")]
    private static extern bool PostThreadMessage(uint idThread, uint Msg, UIntPtr wParam, IntPtr lParam);

    public static bool Initialized
    {
      get
      {
        bool result;
        lock (SyncObj_)
        {
          result = Initialized_;
        }

        return result;
      }
    }

    public static void Initialize()
    {
      lock (SyncObj_)
      {
        try
        {
          if (!Initialized_)
          {
            Skinner_ = new DirectSkinWrapper();
            // Captured before any callback can run, since ApplyRequestedFlesh compares against
            // this id and InvokeOnMainThread posts to it.
            MainThreadId_ = (uint)GetCurrentThreadId();

            // register window message callbacks executed in the MainThread
            SkinnerMessageFilter_.RegisterCallBack((int)WM_CUSTOM_MSG_RESKIN, Reskin);
            SkinnerMessageFilter_.RegisterCallBack((int)WM_CUSTOM_MSG_SKIN_TOOLBAR, ApplySkin2ToolbarImpl);
            SkinnerMessageFilter_.RegisterCallBack((int)WM_CUSTOM_MSG_SKIN_PICTURE, PassPictureBoxForSkinningImpl);
            SkinnerMessageFilter_.RegisterCallBack((int)WM_CUSTOM_MSG_SKIN_PFONT, PreventFontOverrideImpl);
            SkinnerMessageFilter_.RegisterCallBack((int)WM_CUSTOM_MSG_SKIN_PICTURES, PassPictureBoxesForSkinningImpl);
            SkinnerMessageFilter_.RegisterCallBack((int)WM_CUSTOM_MSG_SKIN_PREVIEW, PreviewSkinImpl);

            // add message filter
            Application.AddMessageFilter(SkinnerMessageFilter_);

            // read CCC\current skin
            Flesh skin = GetCurrentSkin();

            // apply 'current' skin using 'SkinDispatcher'
            if (skin != DefaultSkin)
            {
              // This thread is the main thread, so Reskin runs directly; Initialized_ is set only
              // after this succeeds, and any exception leaves it false.
              ApplyRequestedFlesh(skin);
            }

            Initialized_ = true;
          }
          else
          {
            // A second call does not reinitialise; whatever this raises is caught and logged
            // below.
            LogMessages.ReportErrorAndThrowException("Skinner is already initialized.");
          }
        }
        catch (Exception ex)
        {
          LogMessages.Exception(ex);
        }
      }
    }

    public static void ApplySkin(Flesh skin)
    {
      lock (SyncObj_)
      {
        if (!Initialized_)
        {
          LogMessages.LogError("Skinner is not initialized.");
          return;
        }

        // Comparing with CurrentSkin_ here and again in ApplyRequestedFlesh avoids posting a
        // reskin for the skin already shown.
        if (skin != CurrentSkin_)
        {
          ApplyRequestedFlesh(skin);
        }
      }
    }

    public static void ApplySkin2Toolbar(ToolBar toolbar)
    {
      lock (SyncObj_)
      {
        if (!Initialized_)
        {
          LogMessages.LogError("Skinner is not initialized.");
          return;
        }

        try
        {
          // The window handle travels as an int in the argument array, which is exactly the type
          // ApplySkin2ToolbarImpl checks for.
          InvokeOnMainThread(WM_CUSTOM_MSG_SKIN_TOOLBAR, (int)toolbar.Handle);
        }
        catch (Exception ex)
        {
          LogMessages.Exception(ex);
        }
      }
    }

    public static void PassPictureBoxForSkinning(PictureBox pictureBox)
    {
      lock (SyncObj_)
      {
        if (!Initialized_)
        {
          LogMessages.LogError("Skinner is not initialized.");
          return;
        }

        try
        {
          InvokeOnMainThread(WM_CUSTOM_MSG_SKIN_PICTURE, (int)pictureBox.Handle);
        }
        catch (Exception ex)
        {
          LogMessages.Exception(ex);
        }
      }
    }

    public static void PreventFontOverride(int wndHandle)
    {
      lock (SyncObj_)
      {
        if (!Initialized_)
        {
          LogMessages.LogError("Skinner is not initialized.");
          return;
        }

        try
        {
          // Unlike the other handle-based calls, the caller supplies the handle as an int
          // directly.
          InvokeOnMainThread(WM_CUSTOM_MSG_SKIN_PFONT, wndHandle);
        }
        catch (Exception ex)
        {
          LogMessages.Exception(ex);
        }
      }
    }

    public static System.Drawing.Color GetSystemColor(GetSysColorIndex colorIndex)
    {
      Color result;
      lock (SyncObj_)
      {
        if (!Initialized_)
        {
          LogMessages.LogError("Skinner is not initialized.");
        }
        else
        {
          try
          {
            // Only a loaded custom skin has its own colours; otherwise, or if the control call
            // fails, the Win32 system colour below is used.
            if ((CurrentSkin_ != null) && (!CurrentSkin_.IsSystemSkin))
            {
              result = ColorTranslator.FromWin32(Skinner_.axWbocx.GetSysColor((short)colorIndex));
              return result;
            }
          }
          catch (Exception ex)
          {
            LogMessages.Exception(ex);
          }
        }

        // Also reached when not initialised, so callers always get a colour.
        result = ColorTranslator.FromWin32((int)GetSysColor((int)colorIndex));
      }

      return result;
    }

    public static void PassPictureBoxesForSkinning(List<PictureBox> pbList)
    {
      lock (SyncObj_)
      {
        if (!Initialized_)
        {
          LogMessages.LogError("Skinner is not initialized.");
          return;
        }

        try
        {
          // The list is wrapped as the single params element, so the callback finds it at args[0].
          InvokeOnMainThread(WM_CUSTOM_MSG_SKIN_PICTURES, pbList);
        }
        catch (Exception ex)
        {
          LogMessages.Exception(ex);
        }
      }
    }

    public static Flesh ShowSkinSelectForm(Form mainForm, Flesh currentSkin, Flesh[] availableSkins)
    {
      lock (SyncObj_)
      {
        Flesh flesh = currentSkin;
        if (!Initialized_)
        {
          LogMessages.ReportErrorAndThrowException("Skinner is not initialized.");
        }
        else
        {
          try
          {
            SkinSelectForm form = new SkinSelectForm(mainForm, currentSkin, availableSkins);

            // The form is preselected with the skin actually applied, not with the currentSkin
            // argument.
            form.SelectedSkinName = CurrentSkin_;
            if (form.ShowDialog(mainForm) == DialogResult.OK)
            {
              // ApplySkin takes SyncObj_ again; Monitor locks are reentrant, so this nested lock
              // does not block.
              ApplySkin(form.SelectedSkinName);
              flesh = form.SelectedSkinName;
            }
          }
          catch (Exception ex)
          {
            LogMessages.Exception(ex);
          }
        }

        // The currentSkin argument comes back unchanged when the dialog is cancelled or fails.
        return flesh;
      }
    }

    public static void Close()
    {
      lock (SyncObj_)
      {
        if (Initialized_)
        {
          Skinner_.axWbocx.UndoWB();
          Skinner_.axWbocx.Dispose();
          Skinner_ = null;
          Initialized_ = false;

          // remove message filter
          Application.RemoveMessageFilter(SkinnerMessageFilter_);
          // Clearing the callbacks lets a later Initialize register them again, since
          // RegisterCallBack ignores duplicates.
          SkinnerMessageFilter_.Clean();
        }
      }
    }

    internal static void PreviewSkin(string skinRoot, string skinPath, int hDc, int width, int height)
    {
      lock (SyncObj_)
      {
        if (!Initialized_)
        {
          LogMessages.LogError("Skinner is not initialized.");
          return;
        }

        try
        {
          InvokeOnMainThread(WM_CUSTOM_MSG_SKIN_PREVIEW, skinRoot, skinPath, hDc, width, height);
        }
        catch (Exception ex)
        {
          LogMessages.Exception(ex);
        }
      }
    }

    private static void PreviewSkinImpl(object[] args)
    {
      try
      {
        if ((args == null) || (args.Length == 0))
        {
          LogMessages.LogError("No args");
          return;
        }

        // The types must match what PreviewSkin packs: two strings and then three ints, in that
        // order.
        if (args.Length != 5 ||
          !(args[0] is string) ||
          !(args[1] is string) ||
          !(args[2] is int) ||
          !(args[3] is int) ||
          !(args[4] is int))
        {
          LogMessages.LogError("Wrong args");
          return;
        }

        string skinRoot = args[0] as string;
        string skinPath = args[1] as string;
        int hDc = (int)args[2];
        int width = (int)args[3];
        int height = (int)args[4];

        Skinner_.axWbocx.SetRootPathStr(skinRoot);
        Skinner_.axWbocx.PreviewSkinToDC(skinPath, hDc, width, height);
      }
      catch (Exception ex)
      {
        LogMessages.Exception(ex);
      }
    }

    private static void PassPictureBoxesForSkinningImpl(object[] args)
    {
      try
      {
        if ((args == null) || (args.Length == 0))
        {
          LogMessages.LogError("No args");
          return;
        }

        if (!(args[0] is List<PictureBox>))
        {
          LogMessages.LogError("Wrong args");
          return;
        }

        List<PictureBox> pictureBoxList = args[0] as List<PictureBox>;

        // Each handle is passed in turn on the main thread, inside one posted operation.
        foreach (PictureBox pictureBox in pictureBoxList)
        {
          Skinner_.axWbocx.EnableSpecialBackgroundSupport((int)pictureBox.Handle);
        }
      }
      catch (Exception ex)
      {
        LogMessages.Exception(ex);
      }
    }

    private static void PreventFontOverrideImpl(object[] args)
    {
      try
      {
        if ((args == null) || (args.Length == 0))
        {
          LogMessages.LogError("No args");
          return;
        }

        if (!(args[0] is int))
        {
          LogMessages.LogError("Wrong args");
          return;
        }

        int windowHandle = (int)args[0];

        Skinner_.axWbocx.PreventFontOverride(windowHandle);
      }
      catch (Exception ex)
      {
        LogMessages.Exception(ex);
      }
    }

    private static void ApplySkin2ToolbarImpl(object[] args)
    {
      try
      {
        if ((args == null) || (args.Length == 0))
        {
          LogMessages.LogError("No args");
          return;
        }

        if (!(args[0] is int))
        {
          LogMessages.LogError("Wrong args");
          return;
        }

        int toolbarHandle = (int)args[0];
        Skinner_.axWbocx.UseToolbarBackground(toolbarHandle);
      }
      catch (Exception ex)
      {
        LogMessages.Exception(ex);
      }
    }

    private static void PassPictureBoxForSkinningImpl(object[] args)
    {
      try
      {
        if ((args == null) || (args.Length == 0))
        {
          LogMessages.LogError("No args");
          return;
        }

        if (!(args[0] is int))
        {
          LogMessages.LogError("Wrong args");
          return;
        }

        int pbWinHandle = (int)args[0];
        Skinner_.axWbocx.EnableSpecialBackgroundSupport(pbWinHandle);
      }
      catch (Exception ex)
      {
        LogMessages.Exception(ex);
      }
    }

    private static Flesh GetCurrentSkin()
    {
      Flesh flesh = DefaultSkin;

      string currentSkinName = Settings.ReadSetting(RuntimeLocation, "SkinName");
      // A missing setting or the default skin's name keeps DefaultSkin without scanning folders;
      // any other name triggers a full folder scan.
      if ((currentSkinName != null) && (!currentSkinName.Equals(DefaultSkin.SkinName, StringComparison.InvariantCulture)))
      {
        var installedSkins = CCCSkins.GetInstalledSkins();
        if (installedSkins.ContainsKey(currentSkinName))
        {
          flesh = installedSkins[currentSkinName];
        }
        else
        {
          // A name with no installed skin is logged and DefaultSkin is kept.
          LogMessages.LogError("Wrong skin name " + currentSkinName);
        }
      }

      return flesh;
    }

    private static void ApplyRequestedFlesh(Flesh skin)
    {
      if (skin != CurrentSkin_)
      {
        RequestedSkin_ = skin;
        // Calling InvokeOnMainThread from the main thread would wait for a message that only this
        // same thread can process, so Reskin runs directly instead.
        if (GetCurrentThreadId() == (long)MainThreadId_)
        {
          Reskin(null);
        }
        else
        {
          // An empty array is passed as the params array itself, so Args_ becomes empty rather
          // than null and the filter still runs Reskin.
          InvokeOnMainThread(WM_CUSTOM_MSG_RESKIN, new object[0]);
        }
      }
    }

    private static void InvokeOnMainThread(uint operationId, params object[] args)
    {
      uint seq;
      lock (OperationSyncObj_)
      {
        // Numbering and argument storage share one lock, so the filter never pairs a sequence
        // number with another call's arguments.
        seq = ++OperationSeq_;

        if ((args != null) && (args.Length > 0))
        {
          Args_ = new object[args.Length];
          // A copy of the array is stored, so later changes to the caller's array do not reach the
          // callback.
          args.CopyTo(Args_, 0);
        }
        else
        {
          Args_ = new object[0];
        }

        // Execute operation in 'main thread' and wait for it to finish; otherwise skinning wont work!!!
        OperationDoneEvent_.Reset();
      }

      // execute operation on the MainThread
      PostThreadMessage(MainThreadId_, operationId, new UIntPtr(seq), IntPtr.Zero);

      // wait for 'operation done' notification
      if (!OperationDoneEvent_.WaitOne(OPERATION_WAIT_MLSC, false))
      {
        // After a timeout the caller returns; the operation may still run later if no newer call
        // has replaced the sequence number.
        LogMessages.LogError("Failed to execute operation - timeout: " + operationId);
      }
    }

    private static void Reskin(object[] args)
    {
      if (CurrentSkin_ == null)
      {
        LogMessages.LogError("Skinner invalid state no current skin");
        return;
      }

      if (RequestedSkin_ == null)
      {
        LogMessages.LogError("Skinner invalid state no requested skin");
        return;
      }

      // A system target detaches skinning, leaving the system skin loads and applies the new one,
      // and a custom-to-custom change reloads with those same steps.
      if (CurrentSkin_ != RequestedSkin_)
      {
        if (RequestedSkin_.IsSystemSkin)
        {
          SetSystemSkin();
        }
        else if (CurrentSkin_.IsSystemSkin)
        {
          SetNotSystemSkin();
        }
        else
        {
          ReloadSkin();
        }

        // CurrentSkin_ is updated only after the control calls return, so an exception leaves the
        // old skin recorded.
        CurrentSkin_ = RequestedSkin_;
        RequestedSkin_ = null;
      }
    }

    private static void SetSystemSkin()
    {
      Skinner_.axWbocx.DetachWindow(0);
    }

    private static void SetNotSystemSkin()
    {
      // The root is set before LoadUIS because FileName holds the .uis path with the scanned root
      // folder removed.
      Skinner_.axWbocx.SetRootPathStr(RequestedSkin_.RootName);
      Skinner_.axWbocx.LoadUIS(RequestedSkin_.FileName);
      Skinner_.axWbocx.ReloadUIS();
      Skinner_.axWbocx.SetVersionExpected(183);
      Skinner_.axWbocx.SkinAllThreads();
      Skinner_.axWbocx.DoWindow(0);
    }

    private static void ReloadSkin()
    {
      SetNotSystemSkin();
    }

    /// <summary>
    /// Delegate for message callback
    /// </summary>
    /// <param name="args">argument list</param>
    private delegate void MainThreadOperation(object[] args);

    /// <summary>
    /// Installed on the main thread's message loop, it intercepts only messages that have a
    /// registered callback and lets all others pass.
    /// </summary>
    private class SkinnerMessageFilter : IMessageFilter
    {
      private Dictionary<int, MainThreadOperation> CallBacks_ = new Dictionary<int, MainThreadOperation>();

      public bool PreFilterMessage(ref Message m)
      {
        bool handled = false;
        if (CallBacks_.ContainsKey(m.Msg))
        {
          handled = true;
          // wParam carries the sequence number that InvokeOnMainThread posted.
          uint seq = (uint)m.WParam.ToInt64();
          object[] args = null;
          lock (OperationSyncObj_)
          {
            if (seq == OperationSeq_)
            {
              args = Args_;
            }
          }

          // Null means the message is stale; it is still reported as handled so it is not
          // dispatched further.
          if (args == null)
          {
            return handled;
          }

          try
          {
            MainThreadOperation operation = CallBacks_[m.Msg];
            operation(args);
          }
          catch (Exception ex)
          {
            LogMessages.Exception(ex);
          }
          finally
          {
            // signal operation done
            lock (OperationSyncObj_)
            {
              // Signalled only for the current sequence, so a stale completion cannot release a
              // newer caller's wait.
              if (seq == OperationSeq_)
              {
                OperationDoneEvent_.Set();
              }
            }
          }
        }

        return handled;
      }

      internal void RegisterCallBack(int messageId, MainThreadOperation callBack)
      {
        // The first callback for an id is kept; later registrations are logged and ignored.
        if (CallBacks_.ContainsKey(messageId))
        {
          LogMessages.LogError("CallBack is already registered");
          return;
        }

        CallBacks_[messageId] = callBack;
      }

      internal void Clean()
      {
        CallBacks_.Clear();
      }
    }
  }
}
