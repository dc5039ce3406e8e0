using System.Windows.Forms;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Component.Client.Shared;


namespace VELVIVEX.CLI.Component.Dashboard.Shared
{
    public sealed class DBUI :
        CUI
    {
        /// <summary>
        /// Static, so the last form set on any instance is the one every caller sees.
        /// </summary>
        private static IDBForm _IDBForm;

        public static IDBForm IDBForm
        { get { return _IDBForm; } }

        public DBUI(
            IComponent runtime_,
            string inName_)
            : base(inName_)
        {
            _Runtime = runtime_;
        }

        public void SetIDBForm(
            IDBForm iDBForm_)
        {
            _IDBForm = iDBForm_;
            // Kept in both fields so the base class sees the same form as the typed accessor.
            _IForm = iDBForm_;
        }

        public override void Destroy()
        {
        }
    }
}
