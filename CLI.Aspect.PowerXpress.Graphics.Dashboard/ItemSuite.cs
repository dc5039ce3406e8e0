namespace VELVIVEX.CLI.Aspect.PowerXpress.Graphics.Dashboard
{
    /// <summary>
    /// An entry the application pages list: its title and the path of the file it was found at.
    /// </summary>
    public class ItemSuite
    {
        public string Title { get; set; }

        public string Path { get; set; }
    }
}
