using System;
using VELVIVEX.NEWAEM.Foundation;

namespace VELVIVEX.AEM.Actions.CCAA.Shared
{
    /// <summary>
    /// A hotkey action of an aspect on one adapter; the name is unique in the sink, DisplayName is the action's own name.
    /// </summary>
    [Serializable]
    public class AspectActionDescriptor : ActionDescriptor
    {
        public const string AspectSinkName = "Aspect Actions";

        public readonly string CasteName;
        public readonly string AdapterName;
        public readonly string AspectName;
        private readonly string actionName_;

        public AspectActionDescriptor(string casteName, string adapterName, string aspectName, string actionName)
            : base(AspectSinkName, casteName + "\\" + adapterName + "\\" + aspectName + "\\" + actionName)
        {
            CasteName = casteName;
            AdapterName = adapterName;
            AspectName = aspectName;
            actionName_ = actionName;
        }

        public override string DisplayName
        {
            get { return actionName_; }
        }
    }

    /// <summary>
    /// Applies the profile of that name.
    /// </summary>
    [Serializable]
    public class ProfileActionDescriptor : ActionDescriptor
    {
        public ProfileActionDescriptor(string profileName) : base("Profile Actions", profileName)
        {
        }
    }

    /// <summary>
    /// Starts a program with parameters; "CLI.EXE" means a command to the program's own host.
    /// </summary>
    [Serializable]
    public class LaunchActionDescriptor : ActionDescriptor
    {
        public readonly string ProgramName;
        public readonly string Parameters;

        public LaunchActionDescriptor(string programName, string parameters, string name) : base("Launch Actions", name)
        {
            ProgramName = programName;
            Parameters = parameters;
        }
    }

    /// <summary>
    /// Marks a public method (object source, EventArgs eventArgs) of an aspect as a hotkey action of that name.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class HotKeyActionAttribute : Attribute
    {
        public readonly string ActionName;
        /// <summary>
        /// The method is first called with ActionFilterringEventArgs to learn whether the action applies.
        /// </summary>
        public readonly bool Filtered;
        public readonly bool PerAdapter;

        public HotKeyActionAttribute(string actionName) : this(actionName, false, false)
        {
        }

        public HotKeyActionAttribute(string actionName, bool filtered, bool perAdapter)
        {
            ActionName = actionName;
            Filtered = filtered;
            PerAdapter = perAdapter;
        }
    }

    /// <summary>
    /// Given to a hotkey action method instead of a press: the method sets Ignored when the action does not apply.
    /// </summary>
    public class ActionFilterringEventArgs : EventArgs
    {
        public bool Ignored;
    }
}
