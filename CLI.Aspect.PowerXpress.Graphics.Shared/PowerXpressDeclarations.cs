using System;

namespace VELVIVEX.CLI.Aspect.PowerXpress.Graphics.Shared
{
    /// <summary>
    /// How the platform picks its graphics processor: fixed (one at a time, switched as a whole) or
    /// dynamic (per application).
    /// </summary>
    [Serializable]
    public enum PXScheme
    {
        None,
        Fixed,
        Dynamic,
        Undefined = None
    }

    /// <summary>
    /// A graphics processor of a PowerXpress platform: the integrated (power saving) one, the
    /// discrete (high performance) one, or both; the pages index their labels and images by these
    /// values.
    /// </summary>
    [Serializable]
    public enum GpuAssignment
    {
        None,
        Integrated,
        Discrete,
        Both,
        Power_Saving = Integrated,
        High_Performance = Discrete,
        // The CrossFireX page's names: the discrete GPUs (CrossFireX) or the integrated one.
        CFX = Discrete, IGP = Integrated
    }

    /// <summary>
    /// The PowerXpress state of one power plan.
    /// </summary>
    [Serializable]
    public enum PowerPlanStates
    {
        Undefined
    }

    /// <summary>
    /// The system's power platform role, as the operating system reports it.
    /// </summary>
    [Serializable]
    public enum PowerPlatformRoles
    {
        PlatformRoleUnspecified
    }

    /// <summary>
    /// The runtime PowerXpress aspect's own call: switch the platform to the given graphics processor.
    /// </summary>
    public interface IPowerXpressAspect
    {
        void TransitGPU(GpuAssignment target);
    }
}
