/*
 * A wizard step that shows one shared WZ_Properties panel for a TC_Component's encoding settings
 * and runs the encoding when the user moves forward. Initialize must run before the step is shown,
 * because it sets the title, the description and the forward step. ShowStep builds the panel once
 * inside the wizard's plug-in panel and refills it on every showing. HideStep, on a forward move,
 * asks before overwriting an existing destination file and then shows an EncodingProgress dialog.
 * If the user refuses or cancels, the wizard stays on this step.
 */
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using VELVIVEX.CLI.Aspect.TransCode.Local.Shared;
using VELVIVEX.CLI.Component.Wizard.Shared;
using VELVIVEX.CLI.Foundation.Clients;

namespace VELVIVEX.CLI.Aspect.TransCode.Local.Wizard
{
    internal sealed class WZ_PropertyStep : VELVIVEX.CLI.Component.Wizard.Shared.Step
    {
        /// <summary>
        /// Static, so every instance and every showing reuses one panel; Cleanup disposes it and
        /// sets it to null, so the next ShowStep builds a new one.
        /// </summary>
        private static WZ_Properties form = null;
        /// <summary>
        /// Kept from Initialize so ShowStep can restore _nextStep after a cancelled HideStep has
        /// pointed it at this step.
        /// </summary>
        private VELVIVEX.CLI.Component.Wizard.Shared.IStep _nextOwnStep = null;
        private VELVIVEX.CLI.Aspect.TransCode.Local.Shared.TC_Component _tcCom = null;
        private UC_StringHolder stringHolder;

        internal WZ_PropertyStep(VELVIVEX.CLI.Aspect.TransCode.Local.Shared.TC_Component tc_Com,
                                 UC_StringHolder _stringHolder) : base("TransCoder")
        {
            stringHolder = _stringHolder;
            _tcCom = tc_Com;
            _banner = stringHolder.picBanner.Image; // step's own banner
        }

        internal void Initialize(VELVIVEX.CLI.Component.Wizard.Shared.IStep backStep,
                                 VELVIVEX.CLI.Component.Wizard.Shared.IStep foreStep)
        {
            _title = stringHolder.lbl_PropertyStep_Title.Text;
            _description = new string[] {stringHolder.lbl_PropertyStep_Description.Text};
            _nextOwnStep = foreStep;
            base.InitializeSteps(backStep, foreStep);
        }

        internal void EnableNextStep(bool enabled)
        {
            // UpdateStep is called right after the flag changes, so the new value takes effect at
            // once.
            _nextStepIsAvailable = enabled;
            UpdateStep();
        }

        internal static void Cleanup()
        {
            if (form != null) form.Dispose();
            form = null;
        }


        public sealed override void ShowStep(ITask iTask)
        {
            if (form == null)
            {
                form = new WZ_Properties();
                form.Size = iTask.iWZAspect.plugInPanel.ClientSize;
                iTask.iWZAspect.plugInPanel.Controls.Add(form);
            }

            form.Populate(_tcCom, this);
            // Undoes the _nextStep = this left by an earlier cancelled forward move.
            _nextStep = _nextOwnStep;
        }

        public sealed override void HideStep(ITask iTask, bool movingForward)
        {
            bool cancel = false;
            if (movingForward)
            {
                form.PrepareEncoding();

                if (File.Exists(_tcCom.EncodingDestination))
                {
                    UC_StringHolder uc_MsgInStr = new UC_StringHolder();
                    using (MessageBox msgBox = new MessageBox(uc_MsgInStr.lbl_Warning.Text,
                                                              uc_MsgInStr.lbl_FileExist.Text, MessageBoxType.Yes_No))
                    {
                        msgBox.ShowDialog(WZUI.iWZForm.form);
                        // Only an explicit No stops the move; any other result goes on to
                        // encoding.
                        if (msgBox.DialogResult == DialogResult.No) cancel = true;
                    }
                }

                if (!cancel)
                {
                    using (EncodingProgress encodingProgress = new EncodingProgress(_tcCom))
                    {
                        // Cancelling the progress dialog is treated the same as refusing to
                        // overwrite.
                        if (encodingProgress.ShowDialog(form != null ? form.Parent : null) == DialogResult.Cancel)
                            cancel = true;
                    }
                }
            }

            if (cancel)
            {
                // Pointing the next step at itself keeps the wizard here instead of advancing.
                _nextStep = this;
                form.UpdateStatus();
            }

            // The panel is hidden on every exit, whether the move is forward or back and whether
            // it was cancelled.
            form.Hide();
        }
    }
}
