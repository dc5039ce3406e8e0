using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace VELVIVEX.AEM.Foundation
{
    /// <summary>
    /// The method a hotkey runs.
    /// </summary>
    public delegate void HotKeyActionHandler();

    /// <summary>
    /// Marks a public parameterless void method of a caste or aspect as a hotkey action of that name.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class HotKeyActionAttribute : Attribute
    {
        public HotKeyActionAttribute(string actionName)
        {
            ActionName = actionName ?? "";
        }

        public string ActionName { get; private set; }
    }

    public static class HotKeyConstants
    {
        /// <summary>
        /// The values match the Dashboard's hotkey list (124 HotKeyActionType: ASPECT = 1, PROFILE, LAUNCH, CASTE, ADAPTER).
        /// </summary>
        public enum HotKeyActionType { Aspect = 1, Profile, Publish, Caste, Adapter }

        /// <summary>
        /// The modifier bits RegisterHotKey takes (MOD_ALT, MOD_CONTROL, MOD_SHIFT, MOD_WIN).
        /// </summary>
        [Flags]
        public enum HotKeyModifiers { None = 0, Alt = 1, Ctrl = 2, Shift = 4, Win = 8 }

        private static readonly HotKeyModifiers[] Order = { HotKeyModifiers.Ctrl, HotKeyModifiers.Alt, HotKeyModifiers.Shift, HotKeyModifiers.Win };

        /// <summary>
        /// "Ctrl+Alt" for Ctrl | Alt; "" for None.
        /// </summary>
        public static string ModifiersToString(HotKeyModifiers modifiers)
        {
            List<string> names = new List<string>();
            foreach (HotKeyModifiers m in Order)
            {
                if ((modifiers & m) != 0) names.Add(m.ToString());
            }
            return string.Join("+", names.ToArray());
        }

        /// <summary>
        /// Reads what ModifiersToString wrote; an unknown name throws ArgumentException.
        /// </summary>
        public static HotKeyModifiers StringToModifiers(string modifiers)
        {
            HotKeyModifiers result = HotKeyModifiers.None;
            foreach (string name in modifiers.Split(new char[] { '+' }, StringSplitOptions.RemoveEmptyEntries))
            {
                result |= (HotKeyModifiers)Enum.Parse(typeof(HotKeyModifiers), name.Trim(), true);
            }
            return result;
        }
    }

    /// <summary>
    /// A hotkey action of a caste, adapter or aspect; the names that are not set are empty.
    /// </summary>
    [Serializable]
    public abstract class HotKeyAction : HotKeyActionBase
    {
        public readonly string CasteName;
        public readonly string AdapterName;
        public readonly string AspectName;

        protected HotKeyAction(string casteName, string adapterName, string aspectName, string actionName,
            HotKeyConstants.HotKeyActionType type, Keys hotKey, HotKeyConstants.HotKeyModifiers modifiers, Delegate action)
            : base(actionName, type, hotKey, modifiers, action)
        {
            CasteName = casteName;
            AdapterName = adapterName;
            AspectName = aspectName;
        }
    }

    [Serializable]
    public sealed class HotKeyActionCaste : HotKeyAction
    {
        public HotKeyActionCaste(string casteName, string actionName, Keys hotKey, HotKeyConstants.HotKeyModifiers modifiers, Delegate action)
            : base(casteName, "", "", actionName, HotKeyConstants.HotKeyActionType.Caste, hotKey, modifiers, action)
        {
        }
    }

    [Serializable]
    public sealed class HotKeyActionAspect : HotKeyAction
    {
        public HotKeyActionAspect(string casteName, string adapterName, string aspectName, string actionName, Keys hotKey, HotKeyConstants.HotKeyModifiers modifiers, Delegate action)
            : base(casteName, adapterName, aspectName, actionName, HotKeyConstants.HotKeyActionType.Aspect, hotKey, modifiers, action)
        {
        }
    }

    [Serializable]
    public sealed class HotKeyActionAdapter : HotKeyAction
    {
        public HotKeyActionAdapter(string casteName, string adapterName, string actionName, Keys hotKey, HotKeyConstants.HotKeyModifiers modifiers, Delegate action)
            : base(casteName, adapterName, "", actionName, HotKeyConstants.HotKeyActionType.Adapter, hotKey, modifiers, action)
        {
        }
    }

    /// <summary>
    /// A hotkey that starts a program: "CLI.EXE" goes to Communications.CallMOM with Params split on spaces, any other
    /// name is started from the Core-Static package folder.
    /// </summary>
    [Serializable]
    public sealed class HotKeyActionLaunch : HotKeyAction
    {
        public readonly string ProgramName;
        public readonly string Params;

        public HotKeyActionLaunch(string actionName, Keys hotKey, HotKeyConstants.HotKeyModifiers modifiers, string programName, string parameters)
            : base("", "", "", actionName, HotKeyConstants.HotKeyActionType.Publish, hotKey, modifiers, null)
        {
            ProgramName = programName;
            Params = parameters;
        }
    }

    /// <summary>
    /// The hotkey manager that the Runtime publishes as "HotKeyManager".
    /// </summary>
    public interface IHK
    {
        bool RegisterHotKeyAction(HotKeyAction Action);
    }
}
