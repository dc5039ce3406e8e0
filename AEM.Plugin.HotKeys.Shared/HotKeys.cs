using System;
using System.Windows.Forms;
using VELVIVEX.AEM.Foundation;
using VELVIVEX.NEWAEM.Foundation;

// The callers name this namespace as global::AEM.Plugin.HotKeys.Shared.
namespace AEM.Plugin.HotKeys.Shared
{
    /// <summary>
    /// The same bits as HotKeyConstants.HotKeyModifiers (RegisterHotKey's MOD_ values).
    /// </summary>
    [Flags]
    public enum HotKeyModifiers { None = 0, Alt = 1, Ctrl = 2, Shift = 4, Win = 8 }

    /// <summary>
    /// Modifier text in the form the hotkey manager keeps in settings and profiles ("Ctrl+Alt").
    /// </summary>
    public static class HotKeyHelper
    {
        public static string ModifiersToString(HotKeyModifiers modifiers)
        {
            return HotKeyConstants.ModifiersToString((HotKeyConstants.HotKeyModifiers)modifiers);
        }

        public static HotKeyModifiers StringToModifiers(string modifiers)
        {
            return (HotKeyModifiers)HotKeyConstants.StringToModifiers(modifiers);
        }
    }

    /// <summary>
    /// The event of the "HotKey Source" fired when a key combination is pressed; named like "Ctrl+Alt+C".
    /// </summary>
    [Serializable]
    public class HotKeyEventDescriptor : EventDescriptor
    {
        public const string HotKeySourceName = "HotKey Source";

        public readonly Keys Key;
        public readonly HotKeyModifiers Modifier;

        public HotKeyEventDescriptor(Keys key, HotKeyModifiers modifier)
            : base(HotKeySourceName, (modifier == HotKeyModifiers.None ? "" : HotKeyHelper.ModifiersToString(modifier) + "+") + key)
        {
            Key = key;
            Modifier = modifier;
        }
    }

    /// <summary>
    /// One press of a hotkey; Name is the name of its HotKeyEventDescriptor.
    /// </summary>
    [Serializable]
    public class HotkeyEvent : BaseAEMEvent
    {
        public HotkeyEvent(string name) : base(name)
        {
        }
    }

    public static class HotKeyUIHandler
    {
        public static class HotKeyLevels
        {
            /// <summary>
            /// Hotkeys shown in the basic hotkey list.
            /// </summary>
            public const VisibilityLevel Level1 = VisibilityLevel.Basic;
        }
    }
}
