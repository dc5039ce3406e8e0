/*
 * Keeps a table of hotkeys and a table of Windows message handlers on a hidden form that runs its
 * own message loop on a background STA thread. The constructor starts that thread, waits for the
 * form to be shown, applies the stored global enable setting and publishes the object as
 * "HotKeyManager". Most methods that change hotkeys re-invoke themselves on the form's thread. Key
 * presses come back through the form's HotKeyPressed event and are sent, by hotkey type, to the
 * hotkey's handlers, to the profile manager or to a program launch. Windows messages are sent to
 * the combined handlers stored per message id. CleanUp detaches, saves the launch hotkeys, closes
 * the form and unpublishes, and must come last because it sets the shared form to null.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.ComponentModel;
using System.Windows.Forms;


using aem = VELVIVEX.AEM.Foundation;
using apm = VELVIVEX.APM.Foundation;
using atti = VELVIVEX.LOG.Foundation.Private;
using atic = VELVIVEX.LOG.Foundation;
using aclis = VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Component.Runtime.HotKeyManager
{
  /// <summary>
  /// The constructor publishes this object under the name "HotKeyManager", and CleanUp withdraws
  /// it.
  /// </summary>
  public class RT_HotKeyManager : atic.MBRO, aem.IHK
  {
    /// <summary>
    /// Together with a hotkey's name, these make the settings path Runtime / LaunchKeys /
    /// &lt;name&gt;, under which CheckLaunchHotKey reads and SaveHotKeyInRegistry writes the
    /// Modifier, Key and State values.
    /// </summary>
    private const string HKComponentPrefix = "Runtime";
    private const string HKLaunchPrefix = "LaunchKeys";
    private const string HKModifier = "Modifier";
    private const string HKKey = "Key";
    private const string HKState = "State";
    /// <summary>
    /// Read under the HotkeysManager prefix; when it reads as true, SetLaunchHotKeys creates no
    /// launch hotkey at all.
    /// </summary>
    private const string REMOVE_CCC_LAUNCH_HOTKEY = "RemoveCCCLaunchHotkey";
    /// <summary>
    /// This setting stores the inverse of the global enabled flag, so a stored "True" means hotkeys
    /// are off.
    /// </summary>
    private const string AEM_Disable = "Disable";

    /// <summary>
    /// Name of the package whose install location is used as the folder for launches that are not
    /// CLI.EXE.
    /// </summary>
    private static readonly string Core_Static_Name = "Core-Static";
    /// <summary>
    /// A launch whose ProgramName equals this, ignoring case, is passed to CallMOM instead of being
    /// started as a process.
    /// </summary>
    private static readonly string CLI_EXE_Name = "CLI.EXE";

    /// <summary>
    /// The thread and form are static, so every instance shares them and each new constructor
    /// replaces them.
    /// </summary>
    static Thread hkThread = null;
    private static HotKeyForm EventCaptureForm = null;
    aclis.IRTComponent iRunTime;
    /// <summary>
    /// Both flags are static and internal, so they hold one value for the whole process and other
    /// types in the assembly can read them.
    /// </summary>
    internal static bool fHotKeysDetected = true;
    internal static bool fHotKeysEnabled = false;

    /// <summary>
    /// DoAspectCall overwrites this with the pressed hotkey's handler on every press, so it holds
    /// no lasting subscription.
    /// </summary>
    private event aem.HotKeyActionHandler HotKeyEvent;
    /// <summary>
    /// True only while SetHotKeyList runs, so the Caste entries it recreates don't call
    /// iRunTime.UpdateNotice once per item.
    /// </summary>
    private bool fRestoringHotKeys;
    private readonly string[] HK_Prefixes = { "HotkeysManager" };
    private string[] AEM_Prefix = { "AEM" };
    /// <summary>
    /// Set by the form's Shown handler; the constructor waits on it before continuing.
    /// </summary>
    private ManualResetEvent EventCaptureFormShownEvent_ = new ManualResetEvent(false);
    /// <summary>
    /// Set only when PublishObject succeeds, so CleanUp unpublishes only what was published.
    /// </summary>
    private bool Published_;

    /// <summary>
    /// The order matters: the form must exist and run before the settings and publish steps,
    /// because later calls read EventCaptureForm and hkThread.
    /// </summary>
    public RT_HotKeyManager(aclis.IRTComponent iRT)
    {
      this.iRunTime = iRT;

      //Create the event capture form
      EventCaptureForm = new HotKeyForm();

      // Subscribed before the thread starts, so the Shown signal cannot fire before anyone listens
      // for it.
      EventCaptureForm.Shown += new EventHandler(EventCaptureForm_Shown);

      // Start the UI thread.
      hkThread = new Thread(new ThreadStart(this.RunHotKeyForm));
      // As a background thread it does not keep the process alive, and Windows Forms needs the
      // single-threaded apartment for its message loop.
      hkThread.IsBackground = true;
      hkThread.SetApartmentState(ApartmentState.STA);
      hkThread.Name = "HotKeyForm";
      hkThread.Start();

      // Returns after at most one second whether or not the form has been shown; the result is not
      // checked.
      EventCaptureFormShownEvent_.WaitOne(1000, false);

      try
      {
        // The stored value is a disable flag, so its negation is the enabled state; for example,
        // stored "True" gives status false. If reading throws, fHotKeysEnabled keeps its initial
        // false.
        bool status = ! atic.Services.TRUE(atti.Settings.ReadSetting(AEM_Prefix, AEM_Disable));
        SetGlobalHotKeysState(status);
      }
      catch (Exception ex)
      {
        atic.LogMessages.Exception(ex);
      }
      
      // Publish Object
      try
      {
        // If publishing fails, the error is only logged and Published_ stays false.
        atic.Communications.PublishObject(this, "HotKeyManager");
        Published_ = true;
      }
      catch (Exception ex)
      {
        atic.LogMessages.Exception(ex);
      }
    }

    /// <summary>
    /// Runs on hkThread: the handlers are attached there, and Application.Run then blocks that
    /// thread, pumping messages until the form closes.
    /// </summary>
    void RunHotKeyForm()
    {
      EventCaptureForm.iRuntime = this.iRunTime;
      EventCaptureForm.HotKeyPressed += new HotKeyPressedEventHandler(this.hotKey_Pressed);
      EventCaptureForm.WindowsMessage += new WindowsMessageEventHandler(this.winMsg_Dispatch);
      Application.Run(EventCaptureForm);
    }

    /// <summary>
    /// Handlers are detached first so no press is dispatched during teardown. The launch hotkeys
    /// are saved while the form still exists, because SaveHotKeys reads its HotKeys. No other
    /// member may be called afterwards, since each reads the now-null form.
    /// </summary>
    public void CleanUp()
    {

      EventCaptureForm.HotKeyPressed -= new HotKeyPressedEventHandler(this.hotKey_Pressed);
      EventCaptureForm.WindowsMessage -= new WindowsMessageEventHandler(this.winMsg_Dispatch);
      this.SaveHotKeys();

      EventCaptureForm.Close();
      EventCaptureForm = null;

      if (Published_)
      {
        atic.Communications.UnPublishObject("HotKeyManager");
      }
    }

    /// <summary>
    /// Matches on caste, adapter, aspect and name. On a match it swaps only the handler and leaves
    /// the keys and state alone; otherwise it adds a new HotKey. It runs on the caller's thread and
    /// returns false only when an exception is caught.
    /// </summary>
    public bool RegisterHotKeyAction(aem.HotKeyAction Action)
    {
      bool status = true;
      bool newAspect = true;

      try
      {
        // CreateHotKey matches on Type instead of CasteName, so the two methods can treat the same
        // action differently.
        foreach (aem.HotKey hk in EventCaptureForm.HotKeys)
        {
          if ((Action.CasteName == hk.CasteName) && (Action.AdapterName == hk.AdapterName) &&
              (Action.AspectName == hk.AspectName) && (Action.Name == hk.Name))
          {
            hk.ActionDef.Action = Action.Action;
            newAspect = false;
            break;
          }
        }

        if (newAspect)
        {
          aem.HotKey hk = new aem.HotKey(Action);
          EventCaptureForm.HotKeys.Add(hk);
        }
      }
      catch (Exception ex)
      {
        atic.LogMessages.Exception(ex);
        status = false;
      }
      return status;
    }

    /// <summary>
    /// Any entry with this exact key and modifier pair counts, enabled or not; IsHotKeyActive below
    /// also requires Enabled.
    /// </summary>
    public bool IsHotKeyDefined(aem.HotKeyConstants.HotKeyModifiers mod, Keys key)
    {
      bool status = false;

      foreach (aem.HotKey hk in EventCaptureForm.HotKeys)
      {
        if ((hk.Modifiers == mod) &&
            (hk.KeyCode == key))
        {
          status = true;
          break;
        }
      }
      return status;
    }

    public bool IsHotKeyActive(aem.HotKeyConstants.HotKeyModifiers mod, Keys key)
    {
      bool status = false;

      foreach (aem.HotKey hk in EventCaptureForm.HotKeys)
      {
        if ((hk.Modifiers == mod) &&
            (hk.KeyCode == key) &&
            hk.Enabled)
        {
          status = true;
          break;
        }
      }
      return status;
    }

    /// <summary>
    /// Returns a copy of the first entry with this key and modifier pair, or null; changing the
    /// copy does not change the hotkey.
    /// </summary>
    public aem.HotKeyListItem GetHotKeyAction(aem.HotKeyConstants.HotKeyModifiers Modifiers, Keys Key)
    {
      aem.HotKeyListItem hki = null;

      foreach (aem.HotKey hk in EventCaptureForm.HotKeys)
      {
        if ((hk.Modifiers == Modifiers) &&
            (hk.KeyCode == Key))
        {
          hki = new aem.HotKeyListItem(hk.CasteName, hk.AspectName, hk.Name, hk.AdapterName, hk.Type,
            hk.KeyCode, hk.Modifiers, hk.Enabled, hk.Visible);
          break;
        }
      }
      return hki;
    }

    /// <summary>
    /// Exact, case-sensitive name match only; if several adapters use the same name, the first in
    /// collection order is returned.
    /// </summary>
    public aem.HotKeyListItem GetHotKeyByName(string Name)
    {
      aem.HotKeyListItem hki = null;

      foreach (aem.HotKey hk in EventCaptureForm.HotKeys)
      {
        if (hk.Name == Name)
        {
          hki = new aem.HotKeyListItem(hk.CasteName, hk.AspectName, hk.Name, hk.AdapterName, hk.Type,
            hk.KeyCode, hk.Modifiers, hk.Enabled, hk.Visible);
          break;
        }
      }
      return hki;
    }

    // Cannot have hotkeys with same modifiers and key in EventCaptureForm
    public bool CreateHotKey(aem.HotKeyAction Action, bool ReplaceExisting)
    {
      bool status = true;

      // The work is marshaled only when called off the form thread and that thread is not waiting,
      // sleeping or joining. In that state the call runs on the caller's thread instead, so it
      // does not block on an Invoke the form thread cannot service. The invoked call then reaches
      // the else branch.
      if (EventCaptureForm.InvokeRequired && (0 == (hkThread.ThreadState & ThreadState.WaitSleepJoin)))
      {
        status = (bool)EventCaptureForm.Invoke(new CreateHotKeyDelegate(this.CreateHotKey),
          new object[] { Action, ReplaceExisting });
      }
      else
      {
        try
        {
          // See if we already have the action and type in our list

          aem.HotKeyActionHandler hkah = Action.Action;
          // -1 means no entry matched; otherwise it is the position of the first matching entry.
          int index = -1;
          bool wasEnabled = false;
          aem.HotKey hkitem = null;

          HotKeyCollection hkc = EventCaptureForm.HotKeys;
          for (int i = 0; i < hkc.Count; i++)
          {
            hkitem = hkc[i];
            // An entry is the same action when Type, adapter, aspect and name are all equal; the
            // keys may differ.
            if ((Action.Type == hkitem.Type) && (Action.AdapterName == hkitem.AdapterName) &&
                (Action.AspectName == hkitem.AspectName) && (Action.Name == hkitem.Name))
            {
              index = i;
              break;
            }
          }

          // The call fails only when an enabled match exists and ReplaceExisting is false. A new
          // action, a disabled match, or ReplaceExisting true all go ahead.
          if (-1 == index || (!hkc[index].Enabled) || ReplaceExisting)
          {
            // Remove the existing item
            if (-1 != index)
            {
              // A null handler in the request keeps the existing one; SetHotKeyList passes null
              // handlers, so restoring keeps the delegates already attached.
              if (null == hkah)
              {
                hkah = hkc[index].ActionDef.Action;
              }

              if (hkc[index].Enabled)
              {
                wasEnabled = true;
                // An enabled entry is deactivated before its keys change and reactivated
                // afterwards with the new pair.
                EventCaptureForm.HotKeys.DeactivateHotKey(hkc[index]);
              }
            }

            // Add the new item
            if (-1 == index)
            {
              // Add a new hotkey object
              hkitem = new aem.HotKey(Action);
              EventCaptureForm.HotKeys.Add(hkitem);
            }
            else
            {
              // Change an existing HotKey
              hkitem = hkc[index];
              // A disabled entry just takes the new keys and handler and stays disabled.
              hkitem.KeyCode = Action.HotKey;
              hkitem.Modifiers = Action.Modifiers;
              hkitem.ActionDef.Action = hkah;

              // Register again only if it was enabled; a disabled entry just takes the new keys.
              if (wasEnabled)
              {
                EventCaptureForm.HotKeys.ActivateHotKey(hkitem);
              }
            }

            // Caste entries notify the runtime (unless a restore is running), and Publish entries
            // persist their keys and state to settings.
            if (aem.HotKeyConstants.HotKeyActionType.Caste == hkitem.Type)
            {
              NotifyRunTime();
            }
            else if (aem.HotKeyConstants.HotKeyActionType.Publish == hkitem.Type)
            {
              SaveHotKey(hkitem.Name);
            }
          }
          else
          {
            // Reached when an enabled match exists and ReplaceExisting is false.
            atic.LogMessages.LogError("Unable to create HotKey '" + Action.Name + "'");
            status = false;
          }
        }
        catch (Exception ex)
        {
          status = false;
          atic.LogMessages.Exception(ex);
        }
      }
      return status;
    }

    /// <summary>
    /// Matches on name, modifiers and key together. When marshaled, the outer call leaves hkitem
    /// null and does nothing more; only the invoked call finds the entry and deletes it.
    /// </summary>
    public void DeleteHotKey(aem.HotKeyAction Action)
    {
      aem.HotKey hkitem = null;

      if (EventCaptureForm.InvokeRequired && (0 == (hkThread.ThreadState & ThreadState.WaitSleepJoin)))
      {
        EventCaptureForm.Invoke(new DeleteHotKeyDelegate(this.DeleteHotKey),
          new object[] { Action });
      }
      else
      {
        HotKeyCollection hkc = EventCaptureForm.HotKeys;
        for (int i = 0; i < hkc.Count; i++)
        {
          aem.HotKey hkn = hkc[i];
          if ((hkn.Name == Action.Name) &&
              hkn.Modifiers == Action.Modifiers &&
              hkn.KeyCode == Action.HotKey)
          {
            hkitem = hkn;
            break;
          }
        }
      }

      // Remove it from the list, unregister it just in case
      if (null != hkitem)
      {
        // Runs after the search on whichever thread found the entry; nothing happens when no entry
        // matched all three fields.
        EventCaptureForm.HotKeys.Delete(hkitem);
      }
    }

    /// <summary>
    /// Aspect-type entries are only deactivated and stay in the collection, so a later
    /// SetHotKeyState or CreateHotKey can bring them back.
    /// </summary>
    public void DeleteCCAAHotKeys()
    {
      if (EventCaptureForm.InvokeRequired && (0 == (hkThread.ThreadState & ThreadState.WaitSleepJoin)))
      {
        EventCaptureForm.Invoke(new DeleteCCAAHotKeysDelegate(this.DeleteCCAAHotKeys));
      }
      else
      {
        // The entries are gathered first and deactivated afterwards, so the collection is not
        // changed while it is being enumerated.
        List<aem.HotKey> list = new List<aem.HotKey>();

        foreach (aem.HotKey hk in EventCaptureForm.HotKeys)
        {
          if (aem.HotKeyConstants.HotKeyActionType.Aspect == hk.Type)
          {
            list.Add(hk);
          }
        }

        if (list.Count > 0)
        {
          foreach (aem.HotKey hk in list)
          {
            EventCaptureForm.HotKeys.DeactivateHotKey(hk);
          }
        }
      }
    }

    public void SetHotKeyState(string HotKeyName, bool fState)
    {
      if (EventCaptureForm.InvokeRequired && (0 == (hkThread.ThreadState & ThreadState.WaitSleepJoin)))
      {
        EventCaptureForm.Invoke(new SetHotKeyStateDelegate(this.SetHotKeyState),
          new object[] { HotKeyName, fState });
      }
      else
      {
        try
        {
          // The name is "Name" or "Name|Adapter". For example, "Mute|Audio" matches only an entry
          // named Mute whose adapter is Audio, while "Mute" matches the first entry named Mute.
          // Any further segments are ignored.
          string[] keywords = HotKeyName.Split('|');

          HotKeyCollection hkc = EventCaptureForm.HotKeys;
          foreach (aem.HotKey hk in hkc)
          {
            if (hk.Name == keywords[0])
            {
              // Each branch below breaks, so only the first matching entry changes state.
              if ((1 == keywords.Length) || (hk.AdapterName == keywords[1]))
              {
                if (fState)
                {
                  EventCaptureForm.HotKeys.ActivateHotKey(hk);
                }
                else
                {
                  EventCaptureForm.HotKeys.DeactivateHotKey(hk);
                }

                // After the state change, the same follow-ups run as in CreateHotKey: Caste
                // notifies the runtime and Publish saves to settings.
                if (aem.HotKeyConstants.HotKeyActionType.Caste == hk.Type)
                {
                  NotifyRunTime();
                  break;
                }
                else if (aem.HotKeyConstants.HotKeyActionType.Publish == hk.Type)
                {
                  SaveHotKey(hk.Name);
                  break;
                }
                else
                {
                  break;
                }
              }
            }
          }
        }
        catch (Exception ex)
        {
          atic.LogMessages.Exception(ex);
        }
      }
    }

    /// <summary>
    /// Takes the same "Name" or "Name|Adapter" form as SetHotKeyState, but it does not stop at the
    /// first match: every matching entry changes visibility.
    /// </summary>
    public void SetHotKeyVisibility(string HotKeyName, bool Visible)
    {
      if (EventCaptureForm.InvokeRequired && (0 == (hkThread.ThreadState & ThreadState.WaitSleepJoin)))
      {
        EventCaptureForm.Invoke(new SetHotKeyVisibilityDelegate(this.SetHotKeyVisibility),
          new object[] { HotKeyName, Visible });
      }
      else
      {
        try
        {
          string[] keywords = HotKeyName.Split('|');

          HotKeyCollection hkc = EventCaptureForm.HotKeys;
          foreach (aem.HotKey hk in hkc)
          {
            if (hk.Name == keywords[0])
            {
              if ((1 == keywords.Length) || (hk.AdapterName == keywords[1]))
              {
                hk.Visible = Visible;
              }
            }
          }
        }
        catch (Exception ex)
        {
          atic.LogMessages.Exception(ex);
        }
      }
    }

    /// <summary>
    /// Returns copies read on the caller's thread without marshaling; changing the list does not
    /// change the hotkeys.
    /// </summary>
    public List<aem.HotKeyListItem> GetHotKeyList()
    {
      List<aem.HotKeyListItem> list = new List<aem.HotKeyListItem>();

      HotKeyCollection hkc = EventCaptureForm.HotKeys;
      foreach (aem.HotKey hk in hkc)
      {
        aem.HotKeyListItem hki = new aem.HotKeyListItem(hk.CasteName, hk.AspectName, hk.Name, hk.AdapterName, hk.Type,
          hk.KeyCode, hk.Modifiers, hk.Enabled, hk.Visible);
        list.Add(hki);
      }

      return list;
    }

    /// <summary>
    /// Only Aspect, Adapter and Caste items are rebuilt; other types go to the default branch and
    /// are skipped silently. Each item is created with ReplaceExisting true and no handler, so
    /// existing delegates survive. Its saved state and visibility are then applied through the
    /// "Name|Adapter" key.
    /// </summary>
    public void SetHotKeyList(List<aem.HotKeyListItem> HotKeyList)
    {
      // Prevent Caste Rebuild
      fRestoringHotKeys = true;

      if ((null != HotKeyList) && (HotKeyList.Count > 0))
      {
        // Build the HotKeyActionXxx items from the HotKeyListItem items

        aem.HotKeyAction hka = null;
        foreach (aem.HotKeyListItem hki in HotKeyList)
        {
          if (null != hki)
          {
            switch (hki.Type)
            {
              // Aspect Actions
              case aem.HotKeyConstants.HotKeyActionType.Aspect:
                hka = new aem.HotKeyActionAspect(hki.CasteName, hki.AdapterName, hki.AspectName, hki.Name,
                  hki.HotKey, hki.Modifiers, null);
                break;

              // Adapter Action
              case aem.HotKeyConstants.HotKeyActionType.Adapter:
                hka = new aem.HotKeyActionAdapter(hki.CasteName, hki.AdapterName, hki.Name,
                  hki.HotKey, hki.Modifiers, null);
                break;

              // Caste Action
              case aem.HotKeyConstants.HotKeyActionType.Caste:
                hka = new aem.HotKeyActionCaste(hki.CasteName, hki.Name,
                  hki.HotKey, hki.Modifiers, null);
                break;

              default:
                hka = null;
                break;
            }

            // Create the HotKey and set its State
            if ((null != hka) && CreateHotKey(hka, true))
            {
              // The adapter part keeps same-named items on different adapters apart when the state
              // and visibility are applied.
              SetHotKeyState(hki.Name + "|" + hki.AdapterName, hki.State);
              SetHotKeyVisibility(hki.Name + "|" + hki.AdapterName, hki.Visible);
            }
          }
          else
          {
            // Reached only for null items in the list.
            atic.LogMessages.LogError("Object in HotKeyList not Type 'HotKeyListItem'");
          }
        }
      }

      // Allow checks for Caste Rebuild
      fRestoringHotKeys = false;
    }

    public IntPtr EventCaptureFormHandle
    {
      get { return EventCaptureForm.Handle; }
    }

    // Cannot have duplicate keys in the HotTable
    public bool RegisterWindowsMessageAction(aem.WindowsMessageAction Action)
    {
      // Throws ArgumentException when Action is null, MsgId is not positive, or the handler has no
      // Target; a handler on a static method has a null Target and so is rejected.
      if (IsValidWindowsMessageAction(Action))
      {
        bool status = true;

        try
        {
          int key = Action.MsgId;
          string sKey = Action.MsgId.ToString();

          // Locked because winMsg_Dispatch and UnRegisterWindowsMessageAction also change this
          // table.
          lock (EventCaptureForm.htWinMsg)
          {
            // Each MsgId keeps one entry. Later registrations are combined into the first action's
            // delegate, so two registrations for the same id run both handlers in registration
            // order, and only the first Action object is stored.
            if (null != EventCaptureForm.htWinMsg[key])
            {
              aem.WindowsMessageAction wma = (aem.WindowsMessageAction)EventCaptureForm.htWinMsg[key];
              wma.Action = (aem.WindowsMessageActionHandler)
                Delegate.Combine(wma.Action, Action.Action);
            }
            else
            {
              EventCaptureForm.htWinMsg.Add(key, Action);
            }
          }
        }
        catch (Exception ex)
        {
          status = false;
          atic.LogMessages.Exception(ex);
        }
        return status;
      }
      else
      {
        throw new ArgumentException("Invalid Action argument");
      }
    }

    /// <summary>
    /// Removes this handler from the combined delegate; once the last one is gone, Delegate.Remove
    /// gives null and the table entry is dropped.
    /// </summary>
    public void UnRegisterWindowsMessageAction(aem.WindowsMessageAction Action)
    {
      if (IsValidWindowsMessageAction(Action))
      {
        try
        {
          int key = Action.MsgId;
          string sKey = Action.MsgId.ToString();

          lock (EventCaptureForm.htWinMsg)
          {
            if (null != EventCaptureForm.htWinMsg[key])
            {
              aem.WindowsMessageAction wma = (aem.WindowsMessageAction)EventCaptureForm.htWinMsg[key];
              wma.Action = (aem.WindowsMessageActionHandler)
                Delegate.Remove(wma.Action, Action.Action);


              if ((null == ((aem.WindowsMessageAction)EventCaptureForm.htWinMsg[key]).Action) ||
                  (0 == ((aem.WindowsMessageAction)EventCaptureForm.htWinMsg[key]).Action.GetInvocationList().Length))
              {
                EventCaptureForm.htWinMsg.Remove(key);
              }
            }
            else
            {
              // An unknown id is only logged, not thrown.
              atic.LogMessages.LogError("No HashTable entry for[" + sKey + "]");
            }
          }
        }
        catch (Exception ex)
        {
          atic.LogMessages.Exception(ex);
        }
      }
      else
      {
        throw new ArgumentException("Invalid Action argument");
      }
    }

    public bool GetGlobalHotKeysState()
    {
      return fHotKeysEnabled;
    }

    /// <summary>
    /// Persists the inverse; for example, SetGlobalHotKeysState(false) writes "True" to the Disable
    /// setting.
    /// </summary>
    public void SetGlobalHotKeysState(bool fState)
    {
      fHotKeysEnabled = fState;
      atti.Settings.WriteSetting(AEM_Prefix, AEM_Disable, (!fState).ToString());
    }

    /// <summary>
    /// This only stores the flag; this class reads neither static flag when dispatching presses.
    /// </summary>
    public void SetHotKeyDetection(bool fDetect)
    {
      fHotKeysDetected = fDetect;
    }

    /// <summary>
    /// Builds a Ctrl+Alt+C launch of CLI.EXE with parameters "Start CCC" unless the remove setting
    /// is true; stored settings may still change its keys and state.
    /// </summary>
    private void SetLaunchHotKeys()
    {
      bool remove = atic.Services.TRUE(atti.Settings.ReadSetting(HK_Prefixes, REMOVE_CCC_LAUNCH_HOTKEY));
      if (remove) return;

      // When pressed, DoAppLaunch splits "Start CCC" into ["Start", "CCC"] and passes that array
      // to CallMOM.
      aem.HotKeyActionLaunch hkaST = new aem.HotKeyActionLaunch(aem.HotKey.HKLaunchDB,
        Keys.C,
        aem.HotKeyConstants.HotKeyModifiers.Ctrl | aem.HotKeyConstants.HotKeyModifiers.Alt,
        CLI_EXE_Name, "Start CCC");
      MakeLaunchHotKey(hkaST);
    }

    /// <summary>
    /// Stored keys replace the defaults before creation. With no stored state the hotkey is
    /// enabled; otherwise only the exact text "True" enables it, so a stored "true" leaves it
    /// disabled.
    /// </summary>
    private void MakeLaunchHotKey(aem.HotKeyActionLaunch hkl)
    {
      bool fyes = true;

      try
      {
        string strCheckState = CheckLaunchHotKey(hkl);

        // Create and Register the hotkey
        if (CreateHotKey(hkl, true))
        {
          if (null != strCheckState)
          {
            fyes = (bool.TrueString == strCheckState);
          }

          // Passes the name alone, so the first hotkey with this name gets the state.
          SetHotKeyState(hkl.Name, fyes);
        }
      }
      catch (Exception ex)
      {
        atic.LogMessages.Exception(ex, " : " + hkl.Name);
      }
    }

    /// <summary>
    /// Changes hkl in place: a stored Modifier or Key replaces its value, and an absent setting
    /// leaves it alone. It returns the stored State text, or null. An unparsable Key makes
    /// KeysConverter throw, which MakeLaunchHotKey catches and logs.
    /// </summary>
    private string CheckLaunchHotKey(aem.HotKeyActionLaunch hkl)
    {
      KeysConverter kc = new KeysConverter();
      string[] items = { HKComponentPrefix, HKLaunchPrefix, hkl.Name };
      string strCheckState;

      strCheckState = atti.Settings.ReadSetting(items, HKModifier);
      if (null != strCheckState)
      {
        hkl.Modifiers = aem.HotKeyConstants.StringToModifiers(strCheckState);
      }

      strCheckState = atti.Settings.ReadSetting(items, HKKey);
      if (null != strCheckState)
      {
        hkl.HotKey = (Keys)kc.ConvertFromString(strCheckState);
      }

      return atti.Settings.ReadSetting(items, HKState);
    }

    /// <summary>
    /// Saves only the two launch hotkeys with these fixed names; a name with no entry is skipped.
    /// </summary>
    private void SaveHotKeys()
    {
      aem.HotKeyListItem hki = null;

      hki = this.GetHotKeyByName(aem.HotKey.HKLaunchDB);
      if (null != hki)
      {
        SaveHotKeyInRegistry(hki);
      }
      hki = this.GetHotKeyByName(aem.HotKey.HKLaunchWZ);
      if (null != hki)
      {
        SaveHotKeyInRegistry(hki);
      }
    }

    private void SaveHotKey(string Name)
    {
      aem.HotKeyListItem hki = GetHotKeyByName(Name);
      if (null != hki)
      {
        SaveHotKeyInRegistry(hki);
      }
    }

    /// <summary>
    /// The key is written with Keys.ToString, which KeysConverter parses back in CheckLaunchHotKey.
    /// State is written as "True" or "False", the same text MakeLaunchHotKey compares against.
    /// </summary>
    private void SaveHotKeyInRegistry(aem.HotKeyListItem hki)
    {
      string[] items = { HKComponentPrefix, HKLaunchPrefix, hki.Name };

      try
      {
        string strModifiers = aem.HotKeyConstants.ModifiersToString(hki.Modifiers);
        atti.Settings.WriteSetting(items, HKModifier, strModifiers);
        atti.Settings.WriteSetting(items, HKKey, hki.HotKey.ToString());
        atti.Settings.WriteSetting(items, HKState, hki.State ? bool.TrueString : bool.FalseString);
      }
      catch (Exception ex)
      {
        atic.LogMessages.Exception(ex, " : Unable to save HotKey in Registry");
      }
    }

    /// <summary>
    /// Aspect, Adapter and Caste presses all run the hotkey's handlers. Profile applies the profile
    /// named after the hotkey, Publish launches a program, and any other type is ignored.
    /// </summary>
    private void hotKey_Pressed(object sender, HotKeyPressedEventArgs e)
    {
      switch (e.HotKey.Type)
      {
        case aem.HotKeyConstants.HotKeyActionType.Aspect:
          DoAspectCall(e.HotKey);
          break;
        case aem.HotKeyConstants.HotKeyActionType.Adapter:
          DoAspectCall(e.HotKey);
          break;
        case aem.HotKeyConstants.HotKeyActionType.Caste:
          DoAspectCall(e.HotKey);
          break;
        case aem.HotKeyConstants.HotKeyActionType.Profile:
          DoProfileSet(e.HotKey);
          break;
        case aem.HotKeyConstants.HotKeyActionType.Publish:
          // When ActionDef is not a launch action, the cast gives null and DoAppLaunch does
          // nothing.
          DoAppLaunch(e.HotKey.ActionDef as aem.HotKeyActionLaunch);
          break;
      }
    }

    /// <summary>
    /// Each handler in the list is called on its own, so one that throws does not stop the rest. A
    /// handler that throws, or whose Target is null, is removed from action.Action so later
    /// messages skip it. An action with no handlers left has its table entry removed under the
    /// lock.
    /// </summary>
    private void winMsg_Dispatch(aem.WindowsMessageAction action, WindowsMessageEventArgs evtArgs)
    {
      if (null != action.Action)
      {
        // Call the associated delegate
        // Must call each Delegate on List
        Delegate[] cblist = action.Action.GetInvocationList();
        
        foreach (Delegate wma in cblist)
        {
          aem.WindowsMessageActionHandler dTheDeligate = wma as aem.WindowsMessageActionHandler;

          bool fDelegateInstance = true;
          bool fDelegateMethod = true;
          string typeTarget = "[??]";
          string nameMethod = "[??]";

          try
          {
            // A null Target, as with a static method, throws here and sends control to the outer
            // catch, which marks the instance invalid.
            typeTarget = wma.Target.GetType().ToString();
            nameMethod = wma.Method.Name;
            if (fDelegateInstance)
            {
              try
              {
                if (-1 != typeTarget.IndexOf(HKComponentPrefix))
                {
                  typeTarget = "RT";
                }
                else if (-1 != typeTarget.IndexOf("Dashboard"))
                {
                  typeTarget = "DB";
                }
                else if (-1 != typeTarget.IndexOf("Systemtray"))
                {
                  typeTarget = "ST";
                }

                // Call the method
                dTheDeligate(evtArgs.WParam, evtArgs.LParam);

              }
              catch (Exception ex)
              {
                atic.LogMessages.Exception(ex, "Delegate Method threw exception");
                fDelegateMethod = false;
              }
            }
          }
          catch (Exception ex)
          {
            atic.LogMessages.Exception(ex, "Delegate Method Instance not valid");
            fDelegateInstance = false;
          }
          finally
          {
            // If die, let go of the dead
            if (!fDelegateInstance || !fDelegateMethod)
            {
              // Runs in finally, after the handler has been tried, so failure in either try marks
              // this one handler for removal.
              atic.LogMessages.LogError("Windows Message Action[" + nameMethod +
                "] for [" + ((object)action.MsgId).ToString() + "] removed!");
              action.Action = (aem.WindowsMessageActionHandler)
                Delegate.Remove(action.Action, wma as aem.WindowsMessageActionHandler);
            }
          }
        }
      }
      else
      {
        // Locked for the same reason as in RegisterWindowsMessageAction.
        lock (EventCaptureForm.htWinMsg)
        {
          EventCaptureForm.htWinMsg.Remove(action.MsgId);
        }
      }
    }

    /// <summary>
    /// Calls each handler on the hotkey's delegate separately; an exception is logged and the
    /// remaining handlers still run.
    /// </summary>
    void DoAspectCall(aem.HotKey hk)
    {
      HotKeyEvent = hk.ActionDef.Action;

      if (null != HotKeyEvent)
      {
        Delegate[] cblist = HotKeyEvent.GetInvocationList();

        foreach (Delegate dgt in cblist)
        {
          aem.HotKeyActionHandler dTheDeligate = dgt as aem.HotKeyActionHandler;
          try
          {
            // Call the method
            dTheDeligate.Invoke();
          }
          catch (Exception ex)
          {
            atic.LogMessages.Exception(ex, "Delegate Method threw exception");
          }
        }
      }
    }

    /// <summary>
    /// Connects to the profile manager on every press; if the connection returns null or another
    /// type, the press is ignored.
    /// </summary>
    void DoProfileSet(aem.HotKey hk)
    {
      apm.IProfileManager ipm = atic.Communications.ConnectToObject("ProfileManager") as apm.IProfileManager;
      if (null != ipm)
      {
        try
        {
          ipm.ApplyNamedProfile(hk.Name);
        }
        catch (Exception ex)
        {
          atic.LogMessages.Exception(ex, "Profile Manager threw an exception");
        }
      }
    }

    /// <summary>
    /// CLI.EXE launches pass the parameters, split on spaces, to CallMOM. Other programs start from
    /// the Core-Static package folder. The location is joined directly to ProgramName, so it must
    /// end with a separator: "C:\App\" becomes "C:/App/" and then "C:/App/tool.exe".
    /// </summary>
    void DoAppLaunch(aem.HotKeyActionLaunch hkl)
    {
      if (null != hkl)
      {
        try
        {
          //We always check if we want to call command line interface
          if (hkl.ProgramName.Equals(CLI_EXE_Name, StringComparison.InvariantCultureIgnoreCase))
          {
            string[] args = hkl.Params.Split(new[] { " " }, StringSplitOptions.RemoveEmptyEntries);

            atic.Communications.CallMOM(args);
          }
          else
          {
            atti.PackageInfo info = atti.Settings.ReadPackage(Core_Static_Name);
            // A null or empty location is logged, and nothing is started.
            if (info.Location != null && string.Empty != info.Location)
            {
              System.Diagnostics.Process process = new System.Diagnostics.Process();
              
              string location;
              
              location = info.Location.Replace("\\", "/");
              process.StartInfo.FileName = location + hkl.ProgramName;

              // set the working directory
              process.StartInfo.WorkingDirectory = location;
              process.StartInfo.Arguments = hkl.Params;
              // Shell execute opens the file through the Windows shell, using the same folder as
              // the working directory.
              process.StartInfo.UseShellExecute = true;
              process.Start();
            }
            else
            {
              atic.LogMessages.LogError("Profile cannot find the Core-Static path");
            }
          }
        }
        catch (Exception ex)
        {
          atic.LogMessages.Exception(ex, "Exception thrown trying to launch program[" + hkl.ProgramName + "]");
        }
      }
    }

    /// <summary>
    /// Skipped while SetHotKeyList restores entries, so the runtime is told at most through later
    /// changes, not once per restored item.
    /// </summary>
    private void NotifyRunTime()
    {
      if (!fRestoringHotKeys)
      {
        iRunTime.UpdateNotice();
      }
    }

    /// <summary>
    /// Any exception, such as a null Action.Action, is swallowed and reported as invalid.
    /// </summary>
    bool IsValidWindowsMessageAction(aem.WindowsMessageAction Action)
    {
      bool fvalid = false;

      try
      {
        if ((null != Action) && (Action.MsgId > 0) &&
            (null != Action.Action.Target) && (null != Action.Action.Method.Name))
        {
          fvalid = true;
        }
      }
      catch
      {
      }

      return fvalid;
    }

    /// <summary>
    /// Runs on the form thread once the form first appears, releasing the constructor's wait.
    /// </summary>
    private void EventCaptureForm_Shown(object sender, EventArgs e)
    {
      EventCaptureFormShownEvent_.Set();
    }
  }
}
