namespace VELVIVEX.CLI.Component.Eeu
{
    /// <summary>
    /// Contract for a CLI component handling user command-line arguments.
    /// </summary>
    public interface IEEU
    {
        /// <summary>
        /// Returns whether a request could be created from args.
        /// </summary>
        bool AddRequest(string[] args);                                

    } // interface IEEU
} // namespace VELVIVEX.CLI.Component.Eeu
