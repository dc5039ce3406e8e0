/*
 * Turns WinForms control events into settings changes on the shared Model and the no-preview form.
 * handleEvent first tags the sender by its control type, then switches on the control's Name. Each
 * handled case writes values through Model properties, raises the matching Is...Changed flag and
 * stores a short feature code in ChangedFeature. Where needed, it also toggles form controls or
 * calls ArrangeAA. CurrentModel and NoPreview must both be set before the first event arrives, and
 * this method never calls Notify.
 */
using System;
using System.Windows.Forms;

namespace VELVIVEX.CLI.Aspect.Radeon3DLegacy.Graphics.Dashboard
{
	/// <summary>
	/// Summary description for ButtonController.
	/// </summary>
	public class ButtonController : Controller
	{
        public override void handleEvent(Object sender, EventArgs i_event)
        {   
            // The tags let the outer switch branch on control kind through string cases. The Name
            // constants below must equal the controls' Name values exactly, or their events fall
            // through with no change.
            const string CheckBoxType = "CheckBox";
            const string ComboBoxType = "ComboBox";
            const string RadioButtonType = "RadioButton";
            const string ButtonType = "Button";
            const String checkBoxApplicationAF ="checkBoxApplicationAF";
            const String checkBoxApplicationAF_NP ="checkBoxApplicationAF_NP";
            const String checkBoxApplication ="checkBoxApplication";
            const String checkBoxApplication_NP ="checkBoxApplication_NP";
            const String comboShader ="comboShader";
            const String comboShader_NP ="comboShader_NP";
            const String rbPerfModeQuality_NP ="rbPerfModeQuality_NP";
            const String rbPerfModePerformance_NP ="rbPerfModePerformance_NP";
            const String rbAlphaDitheringError_NP ="rbAlphaDitheringError_NP";
            const String rbAlphaDitheringOrdered_NP ="rbAlphaDitheringOrdered_NP";

            // CheckBox, RadioButton and Button each derive from ButtonBase rather than from one
            // another, so at most one test can match. Any other sender keeps the empty tag,
            // matches no case and changes nothing.
            String strSenderType = "";
            if (sender is CheckBox)
                strSenderType = CheckBoxType;
            else if (sender is ComboBox)
                strSenderType = ComboBoxType;
            else if (sender is RadioButton)
                strSenderType = RadioButtonType;
            else if (sender is Button)
                strSenderType = ButtonType;

            switch (strSenderType)
            {
                // CheckBox
                case CheckBoxType:
                    // Each plain name and its "_NP" twin share one handler, so both copies of a
                    // control set the model identically. A CheckBox with an unlisted name is
                    // ignored.
                    switch (((CheckBox)sender).Name)
                    {
                        // Application
                        case checkBoxApplicationAF:
                        case checkBoxApplicationAF_NP:
                            // When checked, samples drop to 0 and the form's AF samples control is
                            // disabled.
                            if (((CheckBox)sender).Checked)
                            {
                                _model.AnisotropicSamples = 0;
                                npForm.AFEnabled = false;
                                npForm.AFApplication = true;
                            }
                            else
                            {
                                npForm.AFApplication = false;
                                npForm.AFEnabled = true;
                                // With exactly two entries in aniso_ActualValueSet, the sample
                                // count is fixed at 16 instead of read from the form. For example,
                                // a three-entry set takes npForm.AFSamples as it is.
                                if (2 == npForm.aniso_ActualValueSet.Count)
                                {                                    
                                    _model.AnisotropicSamples = 16;
                                }
                                else
                                {
                                    _model.AnisotropicSamples = npForm.AFSamples;
                                }
                            }
                            // Common for all above cases
                            _model.AnisotropicMode = 0;
                            // IsAFChanged is set here so IsNPChanged reports this edit through the
                            // AF flag.
                            _model.IsAFChecked = true;
                            _model.IsAFChanged = true;
                            // ChangedFeature holds one code, so each event overwrites the last;
                            // the separate Is...Changed flags are what add up across events.
                            _model.ChangedFeature = "AF";
                            break;

                        case checkBoxApplication:
                        case checkBoxApplication_NP:
                            // Application
                            if (((CheckBox)sender).Checked)
                            {
                                // Checked stores mode 1 with 0 samples and disables the samples
                                // control. Unchecked stores mode 2, copies npForm.AASamples and
                                // re-enables the control.
                                npForm.AASamplesEnabled = false;
                                _model.AntialiasingMode = 1;
                                _model.AntialiasingSamples = 0;
                            }
                            else
                            {
                                npForm.AASamplesEnabled = true;
                                _model.AntialiasingMode = 2;
                                _model.AntialiasingSamples = npForm.AASamples;
                            }
                            _model.IsAAChanged = true;
                            _model.ChangedFeature = "AA";
                            npForm.ArrangeAA();
                            break;
                    }// end inner switch
                    break;

                // ComboBox
                case ComboBoxType:
                    switch (((ComboBox)sender).Name)
                    {
                        case comboShader:
                        case comboShader_NP:
                            // An index past the end of shader_ActualValueSet, or -1 when nothing
                            // is selected, is reset to 0 before the lookup, so the first list
                            // value is used.
                            if (((((ComboBox)sender).SelectedIndex >= npForm.shader_ActualValueSet.Count) || (0 > ((ComboBox)sender).SelectedIndex)))
                            {
                                ((ComboBox)sender).SelectedIndex = 0;
                            }
                            // The selected position is mapped through shader_ActualValueSet, so
                            // the stored effect is the list's value, not the position.
                            _model.ShaderEffect = (int)npForm.shader_ActualValueSet[((ComboBox)sender).SelectedIndex]; 
                            _model.ChangedFeature = "SH";
                            _model.IsSEChanged = true;
                            break;
                    }// end inner switch                    
                    break;

                // RadioButton
                case RadioButtonType:
                    switch (((RadioButton)sender).Name)
                    {
                        // Quality
                        case rbPerfModeQuality_NP:
                            // Only a button reporting Checked writes; one reporting that it was
                            // cleared leaves the model as it is. Quality stores perf mode 0 and
                            // Performance stores 1.
                            if (((RadioButton)sender).Checked)
                            {
                                _model.AntialiasingPerfMode = 0;
                                _model.IsAAChanged = true;
                                _model.ChangedFeature = "AA";
                                npForm.ArrangeAA();
                            }
                            break;

                        // Performance
                        case rbPerfModePerformance_NP:
                            if (((RadioButton)sender).Checked)
                            {
                                _model.AntialiasingPerfMode = 1;
                                _model.IsAAChanged = true;
                                _model.ChangedFeature = "AA";
                                npForm.ArrangeAA();
                            }
                            break;

                        case rbAlphaDitheringError_NP:
                            if (((RadioButton)sender).Checked)
                            {
                                // rbAlphaDitheringError_NP stores 0 and rbAlphaDitheringOrdered_NP
                                // stores 1, both flagged under "AD".
                                _model.AlphaDither = 0;
                                _model.IsADChanged = true;
                                _model.ChangedFeature = "AD";
                            }
                            break;

                        case rbAlphaDitheringOrdered_NP:
                            if (((RadioButton)sender).Checked)
                            {
                                _model.AlphaDither = 1;
                                _model.IsADChanged = true;
                                _model.ChangedFeature = "AD";
                            }
                            break;
                    }// end switch                
                    break;
                
                // Plain Button senders are recognized but change nothing.
                case ButtonType:
                    break;
            }// end switch
        }// end handleEvent()        
	}
}
