/*
 * Hosts the single GUI_MultiVPU form for the MultiVPU3 dashboard and forwards show, hide and
 * default requests to it. Initialize_Client stores the StringHolder and panel; the first Show call
 * builds the form from them and adds it to that panel. The form is static, so every instance
 * shares it; Destroy_DB drops only the per-instance references, and Cleanup_DB cleans up and
 * disposes the form.
 */
using System.Windows.Forms;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.CLI.Component.Dashboard.Shared;

namespace VELVIVEX.CLI.Aspect.MultiVPU3.Graphics.Dashboard
{
    sealed class DB_MultiVPU3Control : DBControls
    {
        // Does not use parent Iadapter_

        public DB_MultiVPU3Control(string name_)
            : base(name_)
        {
        }

        internal void Initialize_Client(StringHolder stringHolder_, Panel drawArea_)
        {
            // Both arguments are required, since Show later builds the form from the holder and
            // adds it to the panel.
            if (stringHolder_ == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("stringHolder_");
            }
            if (drawArea_ == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("drawArea_");
            }
            _StringHolder = stringHolder_;
            _DrawArea = drawArea_;
        }
        public void Destroy_DB()
        {
            _StringHolder = null;
            _DrawArea = null;
        }

        internal static void Cleanup_DB()
        {
            // Calls the form's Cleanup before disposing it, then nulls the field so the next Show
            // builds a new form.
            if (_MainForm != null)
            {
                _MainForm.Cleanup();
                _MainForm.Dispose();
                _MainForm = null;
            }
        }
        //=======================================================

        public override void Show(IDBTreeNodeLeaf nodeToShow_)
        {
            // The form is built once and added to the panel stored at that moment; later Show
            // calls from any instance reuse it even if their panel differs.
            if (_MainForm == null)
            {
                _MainForm = new GUI_MultiVPU((StringHolder)_StringHolder);
                _DrawArea.Controls.Add(_MainForm);
            }

            _MainForm.Show(nodeToShow_);
        }
        public override void Show(IDBTreeNodeLeaf nodeToShow_, IDBTreeNodeLeaf nodeToHide_)
        {
            if (_MainForm == null)
            {
                _MainForm = new GUI_MultiVPU((StringHolder)_StringHolder);
                _DrawArea.Controls.Add(_MainForm);

            }
            _MainForm.Show(nodeToShow_, nodeToHide_);
        }

        public override void Hide(IDBTreeNodeLeaf nodeToHide_)
        {
            // Hide and SetDefaults do nothing before the first Show has created the form.
            if (_MainForm != null)
            {
                _MainForm.Hide(nodeToHide_);
            }
        }
        public override void SetDefaults(IDBTreeNodeLeaf n_)
        {
            if (_MainForm != null)
            {
                _MainForm.SetDefaults();
            }
        }

        //Storage components                
        private StringHolder _StringHolder;
        private Panel _DrawArea;

        private static GUI_MultiVPU _MainForm;
    }
}
