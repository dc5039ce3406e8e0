namespace VELVIVEX.CLI.Aspect.PowerXpress.Graphics.Shared
{
    /// <summary>
    /// The GPU an application of a PowerXpress application list runs on (PXApplication.GPUConfig), with the values
    /// of GpuAssignment's Power_Saving and High_Performance.
    /// </summary>
    public enum GPUConfig
    {
        NOT_ASSIGNED = 0,
        POWER_SAVING = 1,
        PERFORMANCE = 2
    }
}
