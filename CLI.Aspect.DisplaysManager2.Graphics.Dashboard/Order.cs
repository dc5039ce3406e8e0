namespace VELVIVEX.CLI.Aspect.DisplaysManager2.Graphics.Dashboard
{
    /// <summary>
    /// Which order to go in a rotation
    /// </summary>
    public enum Order
    {
        /// <summary>
        /// Forward is 0, so it is the default for an unset Order.
        /// </summary>
        Forward,
        Back
    }
}
