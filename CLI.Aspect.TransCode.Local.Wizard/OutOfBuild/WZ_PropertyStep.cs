/*
 * Drives the transcoder's property page in a wizard. Initialize fills the title and description
 * from the string holder's labels and records the forward step; it must run before ShowStep, which
 * relies on that step. ShowStep builds one shared form on first use and refills it from the
 * component. When the user moves forward, HideStep prepares the encoding, asks before overwriting
 * an existing destination and runs a progress dialog. A refusal or a cancel turns the move back to
 * this step.
 */
#region Using directives

using System.IO;
using System.Windows.Forms;
using VELVIVEX.CLI.Component.Client.Shared;
using VELVIVEX.CLI.Component.Wizard.Shared;
using VELVIVEX.CLI.Aspect.TransCode.Local.Shared;

#endregion

namespace VELVIVEX.CLI.Aspect.TransCode.Local.Wizard
{
    sealed internal class WZ_PropertyStep : Step
    {
        #region Field(s)
		
		/// <summary>
		/// This is static, so every instance shares one form, and the form lasts between showings
		/// until Cleanup disposes it.
		/// </summary>
		private static WZ_Properties _Form;
		
        private UC_StringHolder _StringHolder;
        private TC_Component _TcCom;
        /// <summary>
        /// ShowStep copies this into _NextStep each time, because HideStep may have pointed
        /// _NextStep back at this step.
        /// </summary>
        private IStep _NextOwnStep;

        #endregion

		#region Constructor(s)

        internal WZ_PropertyStep(TC_Component tc_Com_, UC_StringHolder stringHolder_)
            : base("TransCoder")
        {
            _StringHolder = stringHolder_;
            _TcCom = tc_Com_;
			
			_Banner = stringHolder_.picBanner.Image;
       }

        #endregion

		#region Method(s)

        internal void Initialize(IStep backStep_,IStep foreStep_)
		{
			_Title = _StringHolder.lbl_PropertyStep_Title.Text;
            _Description = new string[1] { _StringHolder.lbl_PropertyStep_Description.Text };
            _NextOwnStep = foreStep_;
            InitializeSteps(backStep_, foreStep_);
		}

        internal void EnableNextStep(bool enabled_)
        {
            // The form calls this to allow or block Next, and UpdateStep then applies the change.
            _NextStepIsAvailable = enabled_;
            UpdateStep();
        }

        internal static void Cleanup()
        {
            if(_Form != null)
            {
                _Form.Dispose();
            }
            // Clearing the field makes the next ShowStep build a new form.
            _Form = null;
        }

        public override sealed void ShowStep(ITask iTask_)
        {
            //Initialize form.
            if(_Form == null)
            {
                _Form = new WZ_Properties();
                // The size is set only when the form is created.
                _Form.Size = iTask_.IWZAspect.PlugInPanel.ClientSize;
                iTask_.IWZAspect.PlugInPanel.Controls.Add(_Form);
            }
            _Form.Populate(_TcCom,this);
            _NextStep = _NextOwnStep;
        }

        public override sealed void HideStep(ITask iTask_,bool movingForward_)
        {
            // This flag is set when the user declines the overwrite or cancels the progress
            // dialog.
            bool cancel = false;
            if(movingForward_)
            {
                // This runs before the check below, which reads EncodingDestination.
                _Form.PrepareEncoding();
                if(File.Exists(_TcCom.EncodingDestination))
                {
                    UC_StringHolder stringHolder = new UC_StringHolder();
					// Answering No here keeps the existing file and stops the move forward.
					using(MessageBox message = new MessageBox(stringHolder.lbl_Warning.Text,stringHolder.lbl_FileExist.Text,MessageBoxType.Yes_No))
					{
						message.ShowDialog(((IForm)WZUI.IWZForm).Form);
						if(message.DialogResult == DialogResult.No)
						{
							cancel = true;
						}
					}
				}
				
                if(!cancel)
                {
                    EncodingProgress pch = new EncodingProgress(_TcCom);
                    if (pch.ShowDialog(_Form.Parent) == DialogResult.Cancel)
                    {
                        cancel = true;
                    }
                }
            }
            if(cancel)
            {
                // Redirecting to this step keeps the wizard on the page, and the form is hidden
                // either way.
                _NextStep = this;
                _Form.UpdateStatus();
            }
            _Form.Hide();
        }

        #endregion

	}
}
