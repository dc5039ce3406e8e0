namespace VELVIVEX.CLI.Aspect.CPUOverDrive.Fuel.Shared
{
    /// <summary>
    /// Both calls return a bool success flag.
    /// </summary>
    public interface ICPUOverDrive
    {
        bool StartAutoTune ();

        bool AbortAutoTune ();
    }
}
