/*
 * Declares the delegate types that the hotkey manager wraps its own methods in when it marshals
 * calls onto the hidden form's thread through Control.Invoke.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using aem = VELVIVEX.AEM.Foundation;

namespace VELVIVEX.CLI.Component.Runtime.HotKeyManager
{
  public delegate bool CreateHotKeyDelegate(aem.HotKeyAction Action, bool ReplaceExisting);
  public delegate void DeleteHotKeyDelegate(aem.HotKeyAction Action);
  public delegate void DeleteCCAAHotKeysDelegate();
  public delegate void SetHotKeyStateDelegate(string HotKeyName, bool fState);
  public delegate void SetHotKeyVisibilityDelegate(string HotKeyName, bool Visible);
}
