namespace VELVIVEX.CLI.Aspect.InfoCentre.Graphics.Dashboard
{
    /// <summary>
    /// enum for information on GPUs in system
    /// </summary>
    enum InformationFormatType
    {
        /// <summary>
        /// ListOneInstance is 0, so an unassigned field of this type defaults to it.
        /// </summary>
        ListOneInstance,
        ListMultiples
    }
}
