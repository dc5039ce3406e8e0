/*
 * Holds the bindable state of the MultiVPU4 dashboard page. This covers the visibility and enabled
 * flags for an identify button, a pair of enable/disable CF radio buttons with their checked
 * flags, a GPU-combination combo box with its label, selection and tooltip, and a diagnostics
 * list. It also holds the commands those controls invoke. Each property is a plain field whose
 * setter stores the value and then raises the base class's change notification under the
 * property's own name, so bound controls refresh. Nothing here reads or combines the values, and
 * no command is created here; code outside this class decides the page's state by assigning the
 * properties.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Input;

using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;

namespace VELVIVEX.CLI.Aspect.MultiVPU4.Graphics.Dashboard
{
    public class DB_MultiVPU4PageViewModel : DBPageViewModel
    {
        #region Fields

        /// <summary>
        /// Starts Collapsed, like most Visibility fields here, so the instruction text stays hidden
        /// until a caller sets InstructionTextLabelVisibility to Visible.
        /// </summary>
        private Visibility InstructionTextLabelVisibility_ = Visibility.Collapsed;

        /// <summary>
        /// Null until assigned through IdentifyGPU_Command, so a button bound to it runs no command
        /// until outside code supplies one.
        /// </summary>
        private ICommand IdentifyGPU_Command_;
        /// <summary>
        /// Bool fields take their default of false, so the button, both radio buttons, the combo
        /// box, its label and the diagnostics list all start disabled until their IsEnabled
        /// properties are set.
        /// </summary>
        private bool IdentifyGPUButtonIsEnabled_;
        private Visibility IdentifyGPUButtonVisibility_ = Visibility.Collapsed;

        /// <summary>
        /// Explicitly false, the same as the type default; the page counts as inactive until
        /// MultiVPU4PageActive is assigned.
        /// </summary>
        private bool MultiVPU4PageActive_ = false;

        private ICommand RadioButtonEnableCFCommand_;
        private bool RadioButtonEnableCFIsEnabled_;
        /// <summary>
        /// The enable and disable checked flags are separate fields; setting one through its
        /// property leaves the other unchanged, so callers keep the pair consistent themselves.
        /// </summary>
        private bool RadioButtonEnableCFIsChecked_;
        private Visibility RadioButtonEnableCFVisibility_ = Visibility.Collapsed;

        private ICommand RadioButtonDisableCFCommand_;
        private bool RadioButtonDisableCFIsEnabled_;
        private bool RadioButtonDisableCFIsChecked_;
        private Visibility RadioButtonDisableCFVisibility_ = Visibility.Collapsed;

        /// <summary>
        /// Created empty so a bound combo box sees a collection rather than null from the start.
        /// Items added to it notify through the collection itself, while replacing the whole
        /// collection goes through GPUCombinations and raises a property change.
        /// </summary>
        private ObservableCollection<SlaveCombination> GPUCombinations_ = new ObservableCollection<SlaveCombination>();
        private ICommand GPUCombinationsComboBoxSelectionChangedCommand_;
        /// <summary>
        /// Selected item and selected index are stored independently; assigning one here does not
        /// update the other, and the index starts at 0 while the item starts null.
        /// </summary>
        private SlaveCombination GPUCombinationsComboBoxSelectedItem_;
        private int GPUCombinationsComboBoxSelectedIndex_;
        private bool GPUCombinationsComboBoxIsEnabled_;
        /// <summary>
        /// Has no initializer, so it holds default(Visibility), which is Visible. Unlike the
        /// Collapsed fields around it, the combo box therefore starts shown while its label starts
        /// hidden.
        /// </summary>
        private Visibility GPUCombinationsComboBoxVisibility_;

        /// <summary>
        /// Starts as an empty string rather than null; a later assignment stores whatever value is
        /// passed, including null.
        /// </summary>
        private string GPUCombinationsComboBoxToolTip_ = String.Empty;

        private bool LabelGPUCombinationsIsEnabled_;
        private Visibility LabelGPUCombinationsVisibility_ = Visibility.Collapsed;

        private bool DiagnosticsListBoxIsEnabled_;
        private Visibility DiagnosticsListBoxVisibility_ = Visibility.Collapsed;

        /// <summary>
        /// Null until Diagnostics is assigned, so a list bound to it shows no items, and code that
        /// adds to Diagnostics before assigning a collection throws NullReferenceException.
        /// </summary>
        private ObservableCollection<string> Diagnostics_;

        #endregion Fields

        #region Construction

        /// <summary>
        /// Internal, so only code in this assembly creates the page model. The name goes to
        /// DBPageViewModel unchanged, and no property is set here, leaving every field at its
        /// initializer or default.
        /// </summary>
        internal DB_MultiVPU4PageViewModel(string name)
            : base(name)
        {
        }

        #endregion Construction

        #region Destroy

        /// <summary>
        /// Releases nothing. The model holds only values, commands and collections assigned from
        /// outside, and it leaves them in place when destroyed.
        /// </summary>
        public override void Destroy()
        {
        }

        #endregion Destroy

        #region InstructionTextLabelVisibility

        public Visibility InstructionTextLabelVisibility
        {
            get { return InstructionTextLabelVisibility_; }
            // Like every setter in this class, it raises the notification on each assignment,
            // including one that repeats the current value. It stores the field before notifying,
            // so a handler that reads the property sees the new value.
            set
            {
                InstructionTextLabelVisibility_ = value;
                OnPropertyChanged("InstructionTextLabelVisibility");
            }
        }

        #endregion InstructionTextLabelVisibility

        #region IdentifyGPU_Command

        /// <summary>
        /// Assigning a new command raises a change, so a bound control rebinds to it; the previous
        /// command is simply dropped.
        /// </summary>
        public ICommand IdentifyGPU_Command
        {
            get { return IdentifyGPU_Command_; }
            set
            {
                IdentifyGPU_Command_ = value;
                OnPropertyChanged("IdentifyGPU_Command");
            }
        }

        #endregion IdentifyGPU_Command

        #region IdentifyGPUButtonIsEnabled

        public bool IdentifyGPUButtonIsEnabled
        {
            get { return IdentifyGPUButtonIsEnabled_; }
            set
            {
                IdentifyGPUButtonIsEnabled_ = value;
                OnPropertyChanged("IdentifyGPUButtonIsEnabled");
            }
        }

        #endregion IdentifyGPUButtonIsEnabled

        #region IdentifyGPUButtonVisibility

        public Visibility IdentifyGPUButtonVisibility
        {
            get { return IdentifyGPUButtonVisibility_; }
            set
            {
                IdentifyGPUButtonVisibility_ = value;
                OnPropertyChanged("IdentifyGPUButtonVisibility");
            }
        }

        #endregion IdentifyGPUButtonVisibility

        #region MultiVPU4PageActive_

        /// <summary>
        /// Only stores and announces the flag; no other member of this class reads it.
        /// </summary>
        public bool MultiVPU4PageActive
        {
            get { return MultiVPU4PageActive_; }
            set
            {
                MultiVPU4PageActive_ = value;
                OnPropertyChanged("MultiVPU4PageActive");
            }
        }

        #endregion MultiVPU4PageActive_

        #region RadioButtonEnableCFCommand_

        public ICommand RadioButtonEnableCFCommand
        {
            get { return RadioButtonEnableCFCommand_; }
            set
            {
                RadioButtonEnableCFCommand_ = value;
                OnPropertyChanged("RadioButtonEnableCFCommand");
            }
        }

        #endregion RadioButtonEnableCFCommand_

        #region RadioButtonEnableCFIsEnabled_

        public bool RadioButtonEnableCFIsEnabled
        {
            get { return RadioButtonEnableCFIsEnabled_; }
            set
            {
                RadioButtonEnableCFIsEnabled_ = value;
                OnPropertyChanged("RadioButtonEnableCFIsEnabled");
            }
        }

        #endregion RadioButtonEnableCFIsEnabled_

        #region RadioButtonEnableCFIsChecked_

        /// <summary>
        /// Setting this to true does not clear RadioButtonDisableCFIsChecked; both checked flags
        /// can be true at once unless the caller sets them as a pair.
        /// </summary>
        public bool RadioButtonEnableCFIsChecked
        {
            get { return RadioButtonEnableCFIsChecked_; }
            set
            {
                RadioButtonEnableCFIsChecked_ = value;
                OnPropertyChanged("RadioButtonEnableCFIsChecked");
            }
        }

        #endregion RadioButtonEnableCFIsChecked_

        #region RadioButtonEnableCFVisibility_

        public Visibility RadioButtonEnableCFVisibility
        {
            get { return RadioButtonEnableCFVisibility_; }
            set
            {
                RadioButtonEnableCFVisibility_ = value;
                OnPropertyChanged("RadioButtonEnableCFVisibility");
            }
        }

        #endregion RadioButtonEnableCFVisibility_

        #region RadioButtonDisableCFCommand_

        public ICommand RadioButtonDisableCFCommand
        {
            get { return RadioButtonDisableCFCommand_; }
            set
            {
                RadioButtonDisableCFCommand_ = value;
                OnPropertyChanged("RadioButtonDisableCFCommand");
            }
        }

        #endregion RadioButtonDisableCFCommand_

        #region RadioButtonDisableCFIsEnabled_

        public bool RadioButtonDisableCFIsEnabled
        {
            get { return RadioButtonDisableCFIsEnabled_; }
            set
            {
                RadioButtonDisableCFIsEnabled_ = value;
                OnPropertyChanged("RadioButtonDisableCFIsEnabled");
            }
        }

        #endregion RadioButtonDisableCFIsEnabled_

        #region RadioButtonDisableCFIsChecked_

        public bool RadioButtonDisableCFIsChecked
        {
            get { return RadioButtonDisableCFIsChecked_; }
            set
            {
                RadioButtonDisableCFIsChecked_ = value;
                OnPropertyChanged("RadioButtonDisableCFIsChecked");
            }
        }

        #endregion RadioButtonDisableCFIsChecked_

        #region RadioButtonDisableCFVisibility_

        public Visibility RadioButtonDisableCFVisibility
        {
            get { return RadioButtonDisableCFVisibility_; }
            set
            {
                RadioButtonDisableCFVisibility_ = value;
                OnPropertyChanged("RadioButtonDisableCFVisibility");
            }
        }

        #endregion RadioButtonDisableCFVisibility_

        #region GPUCombinations_

        /// <summary>
        /// Replacing the collection swaps the combo box's items in one notification; the current
        /// selection fields are not reset by this.
        /// </summary>
        public ObservableCollection<SlaveCombination> GPUCombinations
        {
            get { return GPUCombinations_; }
            set
            {
                GPUCombinations_ = value;
                OnPropertyChanged("GPUCombinations");
            }
        }

        #endregion GPUCombinations_

        #region GPUCombinationsComboBoxSelectionChangedCommand_

        /// <summary>
        /// Supplied from outside and invoked by the view when the combo box selection changes; it
        /// stays null until assigned.
        /// </summary>
        public ICommand GPUCombinationsComboBoxSelectionChangedCommand
        {
            get { return GPUCombinationsComboBoxSelectionChangedCommand_; }
            set
            {
                GPUCombinationsComboBoxSelectionChangedCommand_ = value;
                OnPropertyChanged("GPUCombinationsComboBoxSelectionChangedCommand");
            }
        }

        #endregion GPUCombinationsComboBoxSelectionChangedCommand_

        #region GPUCombinationsComboBoxSelectedItem_

        /// <summary>
        /// Holds whatever the binding or caller stores; nothing here checks that the item belongs
        /// to GPUCombinations.
        /// </summary>
        public SlaveCombination GPUCombinationsComboBoxSelectedItem
        {
            get { return GPUCombinationsComboBoxSelectedItem_; }
            set
            {
                GPUCombinationsComboBoxSelectedItem_ = value;
                OnPropertyChanged("GPUCombinationsComboBoxSelectedItem");
            }
        }

        #endregion GPUCombinationsComboBoxSelectedItem_

        #region GPUCombinationsComboBoxSelectedIndex_

        /// <summary>
        /// Kept separate from the selected item, so a caller that sets both keeps them in step;
        /// values such as -1 are stored as given.
        /// </summary>
        public int GPUCombinationsComboBoxSelectedIndex
        {
            get { return GPUCombinationsComboBoxSelectedIndex_; }
            set
            {
                GPUCombinationsComboBoxSelectedIndex_ = value;
                OnPropertyChanged("GPUCombinationsComboBoxSelectedIndex");
            }
        }

        #endregion GPUCombinationsComboBoxSelectedIndex_

        #region GPUCombinationsComboBoxIsEnabled_

        public bool GPUCombinationsComboBoxIsEnabled
        {
            get { return GPUCombinationsComboBoxIsEnabled_; }
            set
            {
                GPUCombinationsComboBoxIsEnabled_ = value;
                OnPropertyChanged("GPUCombinationsComboBoxIsEnabled");
            }
        }

        #endregion GPUCombinationsComboBoxIsEnabled_

        #region GPUCombinationsComboBoxVisibility_

        public Visibility GPUCombinationsComboBoxVisibility
        {
            get { return GPUCombinationsComboBoxVisibility_; }
            set
            {
                GPUCombinationsComboBoxVisibility_ = value;
                OnPropertyChanged("GPUCombinationsComboBoxVisibility");
            }
        }

        #endregion GPUCombinationsComboBoxVisibility_

        #region GPUCombinationsComboBoxToolTip_

        public string GPUCombinationsComboBoxToolTip
        {
            get { return GPUCombinationsComboBoxToolTip_; }
            set
            {
                GPUCombinationsComboBoxToolTip_ = value;
                OnPropertyChanged("GPUCombinationsComboBoxToolTip");
            }
        }

        #endregion GPUCombinationsComboBoxToolTip

        #region LabelGPUCombinationsIsEnabled_

        public bool LabelGPUCombinationsIsEnabled
        {
            get { return LabelGPUCombinationsIsEnabled_; }
            set
            {
                LabelGPUCombinationsIsEnabled_ = value;
                OnPropertyChanged("LabelGPUCombinationsIsEnabled");
            }
        }

        #endregion LabelGPUCombinationsIsEnabled_

        #region LabelGPUCombinationsVisibility_

        public Visibility LabelGPUCombinationsVisibility
        {
            get { return LabelGPUCombinationsVisibility_; }
            set
            {
                LabelGPUCombinationsVisibility_ = value;
                OnPropertyChanged("LabelGPUCombinationsVisibility");
            }
        }

        #endregion LabelGPUCombinationsVisibility_

        #region DiagnosticsListBoxIsEnabled

        /// <summary>
        /// Starts false, so the diagnostics list is disabled as well as collapsed until both
        /// properties are set.
        /// </summary>
        public bool DiagnosticsListBoxIsEnabled
        {
            get { return DiagnosticsListBoxIsEnabled_; }
            set
            {
                DiagnosticsListBoxIsEnabled_ = value;
                OnPropertyChanged("DiagnosticsListBoxIsEnabled");
            }
        }

        #endregion DiagnosticsListBoxIsEnabled

        #region DiagnosticsListBoxVisibility_

        public Visibility DiagnosticsListBoxVisibility
        {
            get { return DiagnosticsListBoxVisibility_; }
            set
            {
                DiagnosticsListBoxVisibility_ = value;
                OnPropertyChanged("DiagnosticsListBoxVisibility");
            }
        }

        #endregion DiagnosticsListBoxVisibility_

        #region Diagnostics_

        /// <summary>
        /// Assigning a collection here is what first makes the diagnostics list non-null; after
        /// that, messages can be added to it directly and shown through the collection's own change
        /// notifications.
        /// </summary>
        public ObservableCollection<string> Diagnostics
        {
            get { return Diagnostics_; }
            set
            {
                Diagnostics_ = value;
                OnPropertyChanged("Diagnostics");
            }
        }

        #endregion Diagnostics_
    }
}
