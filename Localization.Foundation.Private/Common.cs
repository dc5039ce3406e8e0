namespace VELVIVEX.Localization.Foundation.Private
{
    /// <summary>
    /// Strings shared by every dialog. No translation tables ship with the program, so each string is its own key name.
    /// </summary>
    public static class Common
    {
        public static string Alt_OK { get { return "Alt_OK"; } }
        public static string Alt_Cancel { get { return "Alt_Cancel"; } }
        public static string Alt_Abort { get { return "Alt_Abort"; } }
        public static string Alt_Retry { get { return "Alt_Retry"; } }
        public static string Alt_Ignore { get { return "Alt_Ignore"; } }
        public static string Alt_Yes { get { return "Alt_Yes"; } }
        public static string Alt_No { get { return "Alt_No"; } }
        public static string Alt_Continue { get { return "Alt_Continue"; } }
        public static string Alt_TryAgain { get { return "Alt_TryAgain"; } }
        public static string Alt_Help { get { return "Alt_Help"; } }
        public static string Alt_Dismissable { get { return "Alt_Dismissable"; } }
        public static string Closing_Timered { get { return "Closing_Timered"; } }
    }
}
