using System;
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
        public enum HotKeyActionType { Caste, Adapter, Aspect, Publish, Profile }

        [Flags]
        public enum HotKeyModifiers { None = 0, Alt = 1, Ctrl = 2, Shift = 4, Win = 8 }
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

    /// <summary>
    /// The hotkey manager that the Runtime publishes as "HotKeyManager".
    /// </summary>
    public interface IHK
    {
        bool RegisterHotKeyAction(HotKeyAction Action);
    }
}
