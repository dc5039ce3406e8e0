/*
 * Turns WinForms control events into edits of a shared Model and into enabled/text state on the
 * two dashboard forms, a preview form and a no-preview form. Each controller has to receive the
 * model and both forms through its setters before handleEvent runs, because the handlers use them
 * without null checks. ButtonController and TrackbarController find the control by its type and
 * Name, then write feature values that pass straight through to the model's shared aspect object.
 * They also record ChangedFeature, a per-feature changed flag and Source ("Preview", "NoPreview"
 * or "Aspect"). Finally, unless the edit was a main-settings ("ST") change, they reset
 * SharedAspect.Main.Control.T to 0, which is the same field that MainSettings reads and writes.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Dashboard
{
    /// <summary>
    /// Controller base class.
    /// </summary>
    public abstract class Controller
    {
        #region Fields

        /// <summary>
        /// Shared model; the handlers in derived classes read and write it directly, so it must be
        /// set through CurrentModel before any event arrives.
        /// </summary>
        protected Model _model;
        /// <summary>
        /// Preview form; the handlers change its enabled flags and labels, so it must be set even
        /// for events that come from the no-preview form.
        /// </summary>
        protected PreviewForm pvForm;
        /// <summary>
        /// No-preview form; the handlers also write to it for preview-form events so that both
        /// forms stay in step.
        /// </summary>
        protected NoPreviewForm npForm;

        #endregion

        #region Properties

        /// <summary>
        /// Setter for _model
        /// </summary>
        public Model CurrentModel
        {
            // The three properties are write-only; derived classes read the protected fields
            // instead.
            set { _model = value; }
        }

        /// <summary>
        /// Setter for pvForm
        /// </summary>
        public PreviewForm CurrentPreviewForm
        {
            set { pvForm = value; }
        }

        /// <summary>
        /// Setter for npForm
        /// </summary>
        public NoPreviewForm NoPreview
        {
            set { npForm = value; }
        }

        #endregion

        /// <summary>
        /// Event Handler method
        /// </summary>
        /// <param name="sender">Sender of the event</param>
        /// <param name="i_event">Event</param>
        public abstract void handleEvent(object sender, EventArgs i_event);
    }

    public class MouseController : Controller
    {
        #region Constructors

        public MouseController()
        {
        }

        #endregion

        /// <summary>
        /// Event handler
        /// </summary>
        public override void handleEvent(object sender, EventArgs i_event)
        {
            // The cast throws InvalidCastException for any EventArgs that is not MouseEventArgs,
            // so this controller should only be wired to mouse events.
            if (((MouseEventArgs)i_event).Button == MouseButtons.Left)
            {
            }

            if (((MouseEventArgs)i_event).Button == MouseButtons.Right)
            {
            }
        }
    }

    public class KeyboardController : Controller
    {
        #region Constructors

        public KeyboardController()
        {
        }

        #endregion

        /// <summary>
        /// Keyboard Input Event Handler
        /// </summary>
        public override void handleEvent(object sender, EventArgs i_event)
        {
        }
    }

    /// <summary>
    /// Handles CheckBox and ComboBox events from both forms, using the control Name to pick the
    /// feature and to tell the preview control from its "_NP" twin.
    /// </summary>
    public class ButtonController : Controller
    {
        #region Constructors

        public ButtonController()
        {
        }

        #endregion

        /// <summary>
        /// Button Press Event Handler
        /// </summary>
        public override void handleEvent(object sender, EventArgs i_event)
        {
            // Stays empty for a sender of any other type, so the switch below matches nothing and
            // only the final Main reset can run.
            string controlType = string.Empty;
            // Set only when the custom-settings box becomes checked; it lets the final Main reset
            // run even though ChangedFeature is then "ST".
            bool vtfAFChecked = false;

            if (sender is CheckBox)
            {
                controlType = "CheckBox";
            }
            else if (sender is ComboBox)
            {
                controlType = "ComboBox";
            }
            else if (sender is RadioButton)
            {
                controlType = "RadioButton";
            }
            else if (sender is System.Windows.Forms.Button)
            {
                controlType = "Button";
            }

            switch (controlType)
            {
                case "CheckBox":
                    switch (((CheckBox)sender).Name)
                    {
                        case "checkBoxAIDisabled":
                        case "checkBoxAIDisabled_NP":
                            // Checked turns AI off (AIMode 0) and disables the AI controls on both
                            // forms. Unchecked restores AIMode from aiSettings, the last level
                            // chosen on an AI trackbar.
                            if (((CheckBox)sender).Checked)
                            {
                                pvForm.AIEnabled = false;
                                npForm.AIEnabled = false;
                                _model.AIMode = 0;
                            }
                            else
                            {
                                pvForm.AIEnabled = true;
                                npForm.AIEnabled = true;
                                _model.AIMode = _model.aiSettings;
                            }
                            _model.ChangedFeature = "AI";
                            // Source records which form raised the change; either name leads to
                            // the same model edit.
                            if (((CheckBox) sender).Name.Equals("checkBoxAIDisabled"))
                                _model.Source = "Preview";
                            else
                                _model.Source = "NoPreview";
                            break;
                        // Preview-form checkbox. Checking it zeroes AnisotropicSamples, disables
                        // AF on both forms and ticks the matching box on the no-preview form.
                        // Unchecking restores the samples as 1 << afSamples, so afSamples 3 gives
                        // 8.
                        case "checkBoxApplicationAF":
                            if (((CheckBox)sender).Checked)
                            {
                                _model.AnisotropicSamples = 0;
                                pvForm.AFEnabled = false;
                                npForm.AFEnabled = false;
                                npForm.AFApplication = true;
                            }
                            else
                            {
                                npForm.AFApplication = false;
                                pvForm.AFEnabled = true;
                                npForm.AFEnabled = true;
                                _model.AnisotropicSamples = 1 << _model.afSamples;
                            }
                            // AnisotropicMode and IsAFChecked are set the same way whichever state
                            // the box is in.
                            _model.AnisotropicMode = 0;
                            _model.IsAFChecked = true;
                            _model.Source = "Preview";
                            _model.ChangedFeature = "AF";
                            break;
                        // Mirror of the preview case, but here the preview form's AFApplication
                        // box is the one kept in step.
                        case "checkBoxApplicationAF_NP":
                            if (((CheckBox)sender).Checked)
                            {
                                _model.AnisotropicSamples = 0;
                                pvForm.AFEnabled = false;
                                npForm.AFEnabled = false;
                                pvForm.AFApplication = true;
                            }
                            else
                            {
                                pvForm.AFApplication = false;
                                pvForm.AFEnabled = true;
                                npForm.AFEnabled = true;
                                _model.AnisotropicSamples = 1 << _model.afSamples;
                            }
                            _model.AnisotropicMode = 0;
                            _model.IsAFChecked = true;
                            _model.Source = "NoPreview";
                            _model.ChangedFeature = "AF";
                            break;
                        case "checkBoxApplication":
                        case "checkBoxApplication_NP":
                            // Checked sets AntialiasingMode 1, clears the TAA_D3D value and zeroes
                            // the samples. Unchecked sets mode 2 and samples to 2 * aaSamples, so
                            // aaSamples 3 gives 6.
                            if (((CheckBox)sender).Checked)
                            {
                                // disable the other two components
                                pvForm.AASamplesEnabled = false;
                                npForm.AASamplesEnabled = false;
                                // aa checked
                                _model.AntialiasingMode = 1;
                                _model.SharedAspect.TAA_D3D.Control.T = 0;
                                _model.AntialiasingSamples = 0;
                            }
                            else
                            {
                                // enable the aa samples
                                pvForm.AASamplesEnabled = true;
                                npForm.AASamplesEnabled = true;
                                _model.AntialiasingMode = 2;
                                _model.AntialiasingSamples = 2 * _model.aaSamples;
                            }
                            if (((CheckBox) sender).Name.Equals("checkBoxApplication"))
                                _model.Source = "Preview";
                            else
                                _model.Source = "NoPreview";
                            _model.IsAAChanged = true;
                            _model.ChangedFeature = "AA";
                            break;
                        case "checkBoxTA":
                        case "checkBoxTA_NP":
                            // Writes the enum value 2 when checked and 0 when unchecked, then
                            // flags AA as changed.
                            if (((CheckBox)sender).Checked)
                            {
                                _model.SharedAspect.TAA_D3D.Control.T = (Radeon3D.Graphics.Shared.DE) 2;
                            }
                            else
                            {
                                _model.SharedAspect.TAA_D3D.Control.T = 0;
                            }
                            _model.IsAAChanged = true;
                            _model.ChangedFeature = "AA";
                            if (((CheckBox) sender).Name.Equals("checkBoxTA"))
                                _model.Source = "Preview";
                            else
                                _model.Source = "NoPreview";
                            break;
                        case "checkBoxCustomSettings":
                            // Checked disables the preview form's ST control and sets
                            // vtfAFChecked. Unchecked re-enables it, copies the form's
                            // MainSettings into the model, zeroes SE_OGL and TAA_D3D, and calls
                            // SetMode.
                            if (((CheckBox)sender).Checked)
                            {
                                pvForm.STEnabled = false;
                                vtfAFChecked = true;
                            }
                            else
                            {
                                pvForm.STEnabled = true;
                                _model.MainSettings = pvForm.MainSettings;
                                _model.SharedAspect.SE_OGL.Control.T = 0;
                                _model.SharedAspect.TAA_D3D.Control.T = 0;
                                pvForm.DBRadeon3D.SetMode();
                            }
                            _model.Source = "Aspect";
                            // Order matters. EverythingChanged first marks every feature flag,
                            // then IsMainChanged = false clears only the main flag. Done the other
                            // way round, EverythingChanged would set isMainChanged back to true.
                            _model.EverythingChanged = true;
                            _model.IsMainChanged = false;
                            _model.ChangedFeature = "ST";
                            break;
                    }
                    break;
                case "ComboBox":
                    switch (((ComboBox)sender).Name)
                    {
                        case "comboShader":
                        case "comboShader_NP":
                            // Indices 0–9 pass through unchanged; index 10 and up are shifted by
                            // one, so index 10 becomes ShaderEffect 11 and the value 10 is never
                            // produced.
                            if (((ComboBox)sender).SelectedIndex < 10)
                            {
                                _model.ShaderEffect = ((ComboBox) sender).SelectedIndex;
                            }
                            else
                            {
                                _model.ShaderEffect = ((ComboBox) sender).SelectedIndex + 1;
                            }
                            _model.ChangedFeature = "SH";
                            _model.IsSEChanged = true;
                            if (((ComboBox) sender).Name.Equals("comboShader"))
                                _model.Source = "Preview";
                            else
                                _model.Source = "NoPreview";
                            break;
                    }
                    break;
            }
            // Zeroes the main-settings level after any feature edit, which makes the main setting
            // 0. It is skipped for an "ST" edit unless custom settings was just checked, while
            // views are not being notified, or while the setting is temporary. If nothing matched,
            // ChangedFeature still holds the previous event's value.
            if (_model.ChangedFeature != "ST" || vtfAFChecked)
                if (_model.notifyViews && !_model.IsSettingTemporary)
                    _model.SharedAspect.Main.Control.T = 0;
        }
    }

    /// <summary>
    /// Handles TrackBar scroll events from both forms, mapping each trackbar Name to a case number
    /// through a static table.
    /// </summary>
    public class TrackbarController : Controller
    {
        #region Fields

        /// <summary>
        /// Trackbar name to integer mapping
        /// </summary>
        private static Hashtable _trackbarMapping;

        /// <summary>
        /// Keys must match the designer Name exactly, because the Hashtable uses its default
        /// case-sensitive comparer; the mipmap and TM names use "trackbar" with a lowercase b.
        /// </summary>
        private const string MKeyMainSettings = "trackBarMainSettings";

        private const string MKeyAASamples = "trackBarAASamples";

        private const string MKeyAFSamples = "trackBarAFSamples";

        private const string MKeyAI = "trackBarAI";

        private const string MKeyMipmap = "trackbarMipmap";

        private const string MKeyTruFormOn = "trackbarTruformOn";

        private const string MKeyAASamples_NP = "trackBarAASamples_NP";

        private const string MKeyAFSamples_NP = "trackBarAFSamples_NP";

        private const string MKeyAI_NP = "trackBarAI_NP";

        private const string MKeyMipmap_NP = "trackbarMipmap_NP";

        private const string MKeyTruFormOn_NP = "trackbarTruformOn_NP";

        #endregion

        #region Constructors

        public TrackbarController()
        {
        }

        #endregion

        public override void handleEvent(object sender, EventArgs i_event)
        {
            // Built on the first event of any instance and then shared, since the field is static.
            if (_trackbarMapping == null)
            {
                // Holds the 11 name-to-case entries added below.
                Hashtable trackbarHash = new Hashtable(22, 0.5f);
                // VS structure                
                trackbarHash.Add(MKeyMainSettings, 0);
                // PW stuff
                trackbarHash.Add(MKeyAASamples, 1);
                trackbarHash.Add(MKeyAASamples_NP, 2);
                trackbarHash.Add(MKeyAFSamples, 3);
                trackbarHash.Add(MKeyAI, 4);
                trackbarHash.Add(MKeyAI_NP, 5);
                trackbarHash.Add(MKeyMipmap, 6);
                trackbarHash.Add(MKeyTruFormOn, 7);

                // NPW stuff
                trackbarHash.Add(MKeyAFSamples_NP, 8);
                trackbarHash.Add(MKeyMipmap_NP, 9);
                trackbarHash.Add(MKeyTruFormOn_NP, 10);

                _trackbarMapping = trackbarHash;
            }

            // Throws InvalidCastException if the sender is not a TrackBar.
            string trackbarName = ((TrackBar)sender).Name;
            // An unknown or null name gives a null mapping, so no case runs, but the final Main
            // reset still checks the previous ChangedFeature.
            object mapping = trackbarName != null ? _trackbarMapping[trackbarName] : null;

            if (mapping != null)
            {
                switch ((int)mapping)
                {
                    case 0: // PW, VS, mainSettings
                        // Writes the preview form's level into Main.Control.T and shows the
                        // matching label from strMainSettingsLevel. IsMainChanged = true then
                        // marks every feature changed, and "ST" keeps the final reset from zeroing
                        // the level just set.
                        _model.MainSettings = pvForm.MainSettings;
                        pvForm.Label3DMainSettings=Radeon3D.Graphics.Dashboard.DB_Radeon3D.strMainSettingsLevel[pvForm.MainSettings];

                        _model.ChangedFeature = "ST";
                        _model.IsMainChanged = true;
                        _model.Source = "Aspect";
                        break;
                    case 1: // PW, AA trackbar
                        // The raw trackbar value is kept in aaSamples so the AA checkbox can
                        // restore it; the sample count is double that, so value 4 gives 8.
                        _model.aaSamples = ((TrackBar)sender).Value;
                        _model.AntialiasingSamples = ((TrackBar) sender).Value * 2;
                        _model.ChangedFeature = "AA";
                        _model.IsAAChanged = true;
                        _model.Source = "Preview";
                        break;
                    case 2: //	NPW, AA trackbar
                        _model.aaSamples = ((TrackBar)sender).Value;
                        _model.AntialiasingSamples = ((TrackBar)sender).Value * 2;
                        _model.ChangedFeature = "AA";
                        _model.IsAAChanged = true;
                        _model.Source = "NoPreview";
                        break;
                    case 3: // PW, AF trackbar
                        _model.afSamples = pvForm.AFSamples;
                        // At AFSamples 0 the sample count is left as it was. Otherwise it becomes
                        // a power of two, so AFSamples 2 gives 4.
                        if (pvForm.AFSamples != 0)
                            _model.AnisotropicSamples = 1 << pvForm.AFSamples;

                        _model.IsAFChanged = true;
                        _model.ChangedFeature = "AF";
                        _model.AnisotropicMode = 0;
                        _model.Source = "Preview";
                        break;
                    case 4: // PW, AI trackbar
                        // aiSettings is kept so the AI-disable checkbox can restore it. The label
                        // index is aiSettings - 1, so the trackbar must start at 1, because value
                        // 0 would index -1 and throw.
                        _model.aiSettings = ((TrackBar)sender).Value;
                        _model.AIMode = _model.aiSettings;
                        pvForm.AIText = pvForm.strCatalystAI[_model.aiSettings - 1];
                        _model.ChangedFeature = "AI";
                        _model.IsAIChanged = true;
                        _model.Source = "Preview";
                        break;
                    case 5: // NPW, AI trackbar
                        _model.aiSettings = ((TrackBar)sender).Value;
                        _model.AIMode = _model.aiSettings;
                        npForm.AIText = npForm.strCatalystAI[_model.aiSettings - 1];
                        _model.ChangedFeature = "AI";
                        _model.IsAIChanged = true;
                        _model.Source = "NoPreview";
                        break;
                    case 6: // PW, Mip-Map Detail Level
                        // Inverts the scale: TLSamples 0 gives MipMap 3 and TLSamples 3 gives 0.
                        // The label is still indexed by the raw TLSamples.
                        _model.MipMap = (3 - pvForm.TLSamples);
                        pvForm.TLText = Radeon3D.Graphics.Dashboard.DB_Radeon3D.strPerformanceLevel[pvForm.TLSamples];
                        _model.ChangedFeature = "TL";
                        _model.IsTLChanged = true;
                        _model.Source = "Preview";
                        break;
                    case 7: // PW, Truform trackbar
                        // Passes the trackbar value through unchanged and uses it as the index
                        // into strTruformLevel.
                        _model.TruForm = pvForm.TMSamples;
                        pvForm.TMText = Radeon3D.Graphics.Dashboard.DB_Radeon3D.strTruformLevel[pvForm.TMSamples];
                        _model.IsTMChanged = true;
                        _model.ChangedFeature = "TM";
                        _model.Source = "Preview";
                        break;
                    case 8: // NPW, AF trackbar
                        _model.afSamples = npForm.AFSamples;
                        _model.AnisotropicMode = 0;
                        if (npForm.AFSamples != 0)
                            _model.AnisotropicSamples = 1 << npForm.AFSamples;
                        _model.ChangedFeature = "AF";
                        _model.IsAFChanged = true;
                        _model.Source = "NoPreview";
                        break;
                    case 9: // NPW, Mip-Map Detail Level
                        _model.MipMap = (3 - npForm.TLSamples);
                        npForm.TLText = Radeon3D.Graphics.Dashboard.DB_Radeon3D.strPerformanceLevel[npForm.TLSamples];
                        _model.ChangedFeature = "TL";
                        _model.IsTLChanged = true;
                        _model.Source = "NoPreview";
                        break;
                    case 10: // NPW, Truform
                        _model.TruForm = npForm.TMSamples;
                        npForm.TMText = Radeon3D.Graphics.Dashboard.DB_Radeon3D.strTruformLevel[npForm.TMSamples];
                        _model.ChangedFeature = "TF";
                        _model.IsTMChanged = true;
                        _model.Source = "NoPreview";
                        break;
                }
            }

            // Unlike ButtonController, this reset does not check notifyViews or
            // IsSettingTemporary.
            if ( _model.ChangedFeature != "ST" )
                _model.SharedAspect.Main.Control.T = 0;
        }
    }
}
