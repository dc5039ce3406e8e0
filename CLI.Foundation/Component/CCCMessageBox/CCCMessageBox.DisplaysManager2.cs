namespace VELVIVEX.CLI.Component.CCCMessageBox
{
    public partial class CCCMessageBox
    {
        /// <summary>The buttons the Displays Manager 2 dashboard offers and reads back, under its names.</summary>
        public static class CLICKED_DIALOG_RESULT
        {
            public const long YES = IDYES;
            public const long NO = IDNO;
        }
    }
}
