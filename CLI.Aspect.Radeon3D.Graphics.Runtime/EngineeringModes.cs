namespace VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Runtime
{
    /// <summary>
    /// The engineering mode a driver key "&lt;feature&gt;_NA" holds for CrossFire mode; as for the other
    /// "_NA" keys of the aspect, 1 takes the feature away.
    /// </summary>
    internal enum CrossFireEngineeringModes
    {
        CF_ENABLED = 1,
    }

    /// <summary>
    /// The engineering mode of anti-stuttering: 1 means the driver forces it, so the user can't set it.
    /// </summary>
    internal enum AntiStutteringEngineeringModes
    {
        ANTI_STUTTERING_FORCED = 1,
    }
}
