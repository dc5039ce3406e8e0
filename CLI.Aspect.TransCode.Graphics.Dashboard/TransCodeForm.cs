using System;
using System.Windows.Forms;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Caste.Graphics.Dashboard;
using VELVIVEX.CLI.Aspect.TransCode.Graphics.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;

namespace VELVIVEX.CLI.Aspect.TransCode.Graphics.Dashboard
{
    internal sealed partial class TransCodeForm : UserControl, IDBPageForm
    {
        #region Fields

        private const string FORM_NAME = "TransCodeForm";

        /// <summary>Indicated if form should handle UI change requests.  True if shown, false if hidden.</summary>
        private bool showing;
        private bool disposed;
        private STransCode sTransCode;
        private IDBAspect iDBAspect;

        private readonly NotifyCCAA TransCodeNotifyAspectValueChanges;

        private bool bArrangeUI;

        private DBPageWinformHostViewModel myViewModel_;

        #endregion Fields

        #region Construction / Destruction / Populate

        internal TransCodeForm(DBPageWinformHostViewModel viewModel_)
        {
            this.myViewModel_ = viewModel_;
            this.showing = false;

            TransCodeNotifyAspectValueChanges = AspectValueChanges;

            InitializeComponent();
            VELVIVEX.ResourceManagement.Foundation.Private.ResourceManager.ApplyResources(this);
            this.Hide();
        }

        /// <summary>Standard IDispose pattern.
        /// Checks for managed disposal.</summary>
        /// <param name="isDisposing_"></param>
        protected override void Dispose(bool isDisposing_)
        {
            if (!disposed)
            {
                disposed = true;

                try
                {
                    if (isDisposing_)
                    {
                        CleanUp();

                        // Dispose of managed resources only.
                        if (components != null)
                        {
                            components.Dispose();
                            components = null;
                        }
                    }
                }
                finally
                {
                    base.Dispose(isDisposing_);
                }
            }
        }

        private void Populate(SAspect newSAspect)
        {
            if (disposed)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }

            if (newSAspect == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("newSAspect");
            }

            STransCode newSTransCode = newSAspect as STransCode;

            if (newSTransCode == null)
            {
                LogMessages.ReportNullObjectAndThrowException("newSTransCode");
            }


            if (newSTransCode.IsNewerThan(sTransCode))
            {
                try
                {
                    sTransCode = newSTransCode;
                    ArrangeUI();
                }
                catch (Exception ex)
                {
                    LogMessages.ReportExceptionAndThrowException(ex);
                }
            }
        }

        /// <summary>Set the state of the UI from the sTransCode.
        ///  Hides and shows the group boxes based on visibility in the sTransCode.
        ///  Sets the check boxes to the current requested value.
        ///  Calls AtDefault to determine default state.
        /// </summary>
        private void ArrangeUI()
        {
            bArrangeUI = true;
            // Status
            this.Enabled = sTransCode.Active;

            // Drag and Drop
            grbxDragAndDrop.Visible = sTransCode.DragAndDrop.VisibleToPRIRETIA;
            chkbxEnableAccelaration.Checked = sTransCode.DragAndDrop.DragAndDropAccelaration.Requested;

            bArrangeUI = false;
            AtDefault();
        }
        #endregion Construction / Destruction / Populate

        #region Private Functions

        public void LoadResources()
        {
            IDBForm form = DBUI.IDBForm;

            if (form != null)
            {
                form.AddToolTip(chkbxEnableAccelaration, Localization.Foundation.Private.Transcode.TooltipText);
            }
        }
        #endregion Private Functions

        #region Event Handling
        public void Show(IDBTreePage nodeToShow)
        {
            if (disposed)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }

            if (nodeToShow == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("nodeToShow");
            }

            this.myViewModel_ = (DBPageWinformHostViewModel)(nodeToShow.IDBAspectViewModelController as DB_GraphicsAspectVMController).Create();
            this.iDBAspect = nodeToShow.IDBAspect;
            LoadResources();
            base.Show();
            DBAspectConnect(iDBAspect);
        }

        public void Show(IDBTreePage nodeToShow, IDBTreePage nodeToHide)
        {
            Show(nodeToShow);
        }

        public void Hide(IDBTreePage nodeToHide)
        {
            if (disposed)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }

            if (nodeToHide == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("nodeToHide");
            }

            CleanUp();
        }

        public void Hide(IDBTreePage nodeToHide, IDBTreePage nodeToShow)
        {
            Hide(nodeToHide);
        }

        /// <summary>Set all features to their sAspect Default Values.
        /// If all features are already at default, do nothing.</summary>
        public void SetDefaults()
        {
            if ((this.sTransCode.DragAndDrop.Usability.Accessible != Privilege.NotAccessible)
                && (!this.sTransCode.DragAndDrop.AtDefault()))
            {
                this.sTransCode.DragAndDrop.DragAndDropAccelaration.Requested = this.sTransCode.DragAndDrop.DragAndDropAccelaration.Default;
                this.sTransCode.IAspect.Put(this.sTransCode);
            }
        }

        public bool ShowDefault()
        {
            return true;
        }

        private bool AtDefault()
        {
            bool  atDefault = true;

            if (this.sTransCode.DragAndDrop.Usability.Accessible != Privilege.NotAccessible)
            {
                atDefault = this.sTransCode.DragAndDrop.AtDefault();
            }

            if (myViewModel_ != null)
            {
                myViewModel_.Default_Button_IsEnabled = !atDefault;
            }

            return atDefault;
        }

        /// <summary>Connect Dashboard Control's Aspect's ValueChanges to GUI.</summary>
        private void DBAspectConnect(IDBAspect myIDBAspect)
        {
            if (myIDBAspect == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("myIDBAspect");
            }

            // Do not reconnect
            if (!this.showing)
            {
                this.showing = true;
                myIDBAspect.ValueChanges += TransCodeNotifyAspectValueChanges;
            }
            else
            {
                LogMessages.ReportErrorAndThrowException("Attempted to connect more than once");
            }
        }

        /// <summary>Disconnect Dashboard Control's Aspect's ValueChanges from GUI, including all child GUIs.</summary>
        private void DBAspectDisconnect(IDBAspect myIDBAspect)
        {
            if (myIDBAspect == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("myIDBAspect");
            }

            // Do not redisconnect
            if (this.showing)
            {
                this.showing = false;
                myIDBAspect.ValueChanges -= TransCodeNotifyAspectValueChanges;
            }
            else
            {
                LogMessages.ReportErrorAndThrowException("Attempted to disconnect more than once");
            }
        }

        /// <summary>Handles updates from the Aspect, passing them on to the various GUIs.</summary>
        /// <param name="sender"></param>
        /// <param name="newSCCAA"></param>
        private void AspectValueChanges(INamed sender, SCCAA newSCCAA)
        {
            if (disposed)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }

            SAspect newSAspect = newSCCAA as SAspect;
            if (newSAspect == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("newSAspect");
            }

            if (this.showing)
            {
                Populate(newSAspect);
            }
        }

        #endregion Event Handling

        #region GUI Event Handling

        private void CleanUp()
        {
            this.Hide();

            this.myViewModel_ = null;
            this.sTransCode = null;
            IDBAspect tempiDBAspect = this.iDBAspect;
            this.iDBAspect = null;
            if (showing)
            {
                DBAspectDisconnect(tempiDBAspect);
            }
        }

        private void chkbxEnableAccelaration_CheckedChanged(object sender, EventArgs e)
        {
            if (disposed)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }

            if (!bArrangeUI)
            {
                this.sTransCode.DragAndDrop.DragAndDropAccelaration.Requested = this.chkbxEnableAccelaration.Checked;
                this.sTransCode.IAspect.Put(this.sTransCode);
            }
        }

        #endregion GUI Event Handling
    }
}
