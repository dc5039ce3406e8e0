using System;

namespace VELVIVEX.CLI.Aspect.DemoAspect.Demo.Shared
{
    /// <summary>
    /// One screen saver the user can choose: its name and the program that runs it ("(None)" for no screen
    /// saver).
    /// </summary>
    [Serializable]
    public sealed class ScreenSaverInfo
    {
        public readonly string Description;
        public readonly string FilePath;

        public ScreenSaverInfo(string description, string filePath)
        {
            Description = description;
            FilePath = filePath;
        }
    }
}
