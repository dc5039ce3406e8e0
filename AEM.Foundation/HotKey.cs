using System;
using System.Windows.Forms;

namespace VELVIVEX.AEM.Foundation
{
    /// <summary>
    /// One entry of the hotkey manager's table: the action, the key it is bound to, and the atoms under which the key
    /// is registered with the system while Enabled.
    /// </summary>
    public class HotKey
    {
        public const string HKLaunchDB = "HKLaunchDB";
        public const string HKLaunchWZ = "HKLaunchWZ";

        public HotKeyAction ActionDef;
        public Keys KeyCode;
        public HotKeyConstants.HotKeyModifiers Modifiers;

        /// <summary>
        /// True while the key is registered with the system.
        /// </summary>
        public bool Enabled;

        /// <summary>
        /// A hidden hotkey stays registered but its presses are not acted on.
        /// </summary>
        public bool Visible = true;

        public string AtomName = "";
        public IntPtr AtomId = IntPtr.Zero;
        public string AtomName2 = "";
        public IntPtr AtomId2 = IntPtr.Zero;

        public HotKey()
        {
        }

        public HotKey(HotKeyAction action)
        {
            ActionDef = action;
            KeyCode = action.HotKey;
            Modifiers = action.Modifiers;
            Enabled = action.Enabled;
        }

        public string Name { get { return ActionDef.Name; } }
        public HotKeyConstants.HotKeyActionType Type { get { return ActionDef.Type; } }
        public string CasteName { get { return ActionDef.CasteName; } }
        public string AdapterName { get { return ActionDef.AdapterName; } }
        public string AspectName { get { return ActionDef.AspectName; } }

        /// <summary>
        /// Throws HotKeyAddException when there is no action, or when KeyCode carries modifier bits, which belong in
        /// Modifiers.
        /// </summary>
        public void Validate()
        {
            if (ActionDef == null || (KeyCode & Keys.Modifiers) != Keys.None)
            {
                throw new HotKeyAddException("Invalid HotKey(" + HotKeyConstants.ModifiersToString(Modifiers) + "+" + KeyCode + ")");
            }
        }
    }

    /// <summary>
    /// A snapshot of a hotkey for lists and settings; changing it does not change the hotkey.
    /// </summary>
    [Serializable]
    public class HotKeyListItem
    {
        public readonly string CasteName;
        public readonly string AspectName;
        public readonly string Name;
        public readonly string AdapterName;
        public readonly HotKeyConstants.HotKeyActionType Type;
        public readonly Keys HotKey;
        public readonly HotKeyConstants.HotKeyModifiers Modifiers;
        public readonly bool State;
        public readonly bool Visible;

        public HotKeyListItem(string casteName, string aspectName, string name, string adapterName, HotKeyConstants.HotKeyActionType type,
            Keys hotKey, HotKeyConstants.HotKeyModifiers modifiers, bool state, bool visible)
        {
            CasteName = casteName;
            AspectName = aspectName;
            Name = name;
            AdapterName = adapterName;
            Type = type;
            HotKey = hotKey;
            Modifiers = modifiers;
            State = state;
            Visible = visible;
        }
    }

    [Serializable]
    public class HotKeyAddException : Exception
    {
        public HotKeyAddException(string message) : base(message)
        {
        }
    }

    public delegate void WindowsMessageActionHandler(IntPtr wParam, IntPtr lParam);

    /// <summary>
    /// Handlers for one window message that reaches the hotkey manager's window; several subscribers share one entry.
    /// </summary>
    [Serializable]
    public class WindowsMessageAction
    {
        public readonly int MsgId;
        public WindowsMessageActionHandler Action;

        public WindowsMessageAction(int msgId, WindowsMessageActionHandler action)
        {
            MsgId = msgId;
            Action = action;
        }
    }
}
