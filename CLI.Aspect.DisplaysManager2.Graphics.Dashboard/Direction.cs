namespace VELVIVEX.CLI.Aspect.DisplaysManager2.Graphics.Dashboard
{
    /// <summary>
    /// Direction a gpu or window could move
    /// </summary>
    public enum Direction
    {
        /// <summary>
        /// None is 0, so an unset Direction means no move.
        /// </summary>
        None,
        Left,
        Right,
        Above,
        Below        
    }
}
