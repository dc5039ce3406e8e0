// Stand-in for Microsoft.WindowsAPICodePack.Taskbar.TaskbarManager of the Windows API Code Pack, whose
// Windows 7 taskbar does not exist under Mono on Linux. 208 StartNowMainView and MainView set the
// application id by which the taskbar groups the program's windows; with no taskbar the id is only kept.
namespace Microsoft.WindowsAPICodePack.Taskbar
{
    public class TaskbarManager
    {
        private static readonly TaskbarManager instance = new TaskbarManager();

        private TaskbarManager()
        {
        }

        public static TaskbarManager Instance
        {
            get { return instance; }
        }

        public string ApplicationId { get; set; }
    }
}
