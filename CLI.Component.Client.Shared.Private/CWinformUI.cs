namespace VELVIVEX.CLI.Component.Client.Shared.Private
{
    /// <summary>
    /// The UI of a client whose window is a Windows Forms window.
    /// </summary>
    public abstract class CWinformUI : CUI
    {
        protected CWinformUI(string inName_)
            : base(inName_)
        {
        }

        /// <summary>
        /// The client's window, the one CUI.IForm answers.
        /// </summary>
        protected static IForm IForm_
        {
            get { return _IForm; }
            set { _IForm = value; }
        }

        public sealed override void Destroy()
        {
            DoDoDestroy();
        }

        /// <summary>
        /// What the derived UI releases when it is destroyed.
        /// </summary>
        protected abstract void DoDoDestroy();
    }
}
