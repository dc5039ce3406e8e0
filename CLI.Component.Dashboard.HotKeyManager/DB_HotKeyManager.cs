/*
 * Shows the actions of three sinks from an event manager it connects to by name, filtered by
 * adapter, and edits their hotkey bindings. The constructor connects and then calls UpdateList,
 * which rereads the actions into Actions_, rebuilds the adapter combo and draws the rows through
 * ShowActions. Assign and Clear change bindings through Events and then call UpdateList to redraw.
 * Filling_ keeps ItemChecked from writing bindings while rows are being rebuilt. Key and Modifiers
 * are written by the key box's KeyDown and read when the assign button is clicked.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using AEM.Plugin.HotKeys.Shared;
using VELVIVEX.AEM.Actions.CCAA.Shared;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.NEWAEM.Foundation;
using HotKeyModifiers = AEM.Plugin.HotKeys.Shared.HotKeyModifiers;

[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("UserJobs.Tests")]

namespace VELVIVEX.CLI.Component.Dashboard.HotKeyManager
{
    /// <summary>
    /// The Dashboard's hotkey manager window over the Runtime's event manager ("AEM"), which holds the program's
    /// hotkeys: the actions of its aspect, launch and profile sinks, each bound to a hotkey event of the "HotKey
    /// Source". It lists the actions of the chosen adapter (or the general ones) with their keys, sorted by the column
    /// clicked; a tick enables an action's key, and the key typed into the key box is assigned to the selected action,
    /// or its key cleared, after the checks its strings name. A key that another action has is taken from it only
    /// when the user confirms.
    /// </summary>
    public sealed class DB_HotKeyManager : Form
    {
        /// <summary>
        /// The "as" cast in the constructor leaves Events null when the connected object is not an
        /// IEventManager; only UpdateList tests for null, treating it as no actions.
        /// </summary>
        private const string EVENTMANAGER_NAME = "AEM";
        /// <summary>
        /// The order of these sinks sets the order of Actions_, and so the unsorted row order and
        /// the order in which adapters join the combo.
        /// </summary>
        private static readonly string[] Sinks = { AspectActionDescriptor.AspectSinkName, "Launch Actions", "Profile Actions" };
        /// <summary>
        /// Used only to pick hotkey bindings out of an action's bound events in HotKeyOf.
        /// </summary>
        private static readonly SourceDescriptor HotKeys = new SourceDescriptor(HotKeyEventDescriptor.HotKeySourceName);

        internal readonly IEventManager Events;
        internal readonly StringHolder Strings = new StringHolder();
        /// <summary>
        /// Set as the list's ListViewItemSorter in InitializeComponent; a column click sets its
        /// column and flips its direction.
        /// </summary>
        private readonly ColumnSorter Sorter_ = new ColumnSorter();
        private readonly List<ActionDescriptor> Actions_ = new List<ActionDescriptor>();
        /// <summary>
        /// True while ShowActions adds rows whose Checked is already set, so ItemChecked events
        /// raised then do not write bindings.
        /// </summary>
        private bool Filling_;

        //!< the key combination typed into the key box
        internal Keys Key;
        /// <summary>
        /// Keeps the last combination read; after only modifier keys are pressed Key is None, and
        /// Check then rejects it.
        /// </summary>
        internal HotKeyModifiers Modifiers;

        internal ComboBox cbAdapters;
        internal ListView lvHotkeys;
        internal TextBox tbHotKey;
        private Label lblHotkeys;
        private Label lblEdit;
        private Button btnAssign;
        private Button btnClear;
        private Button btnClose;

        public DB_HotKeyManager()
        {
            // Must run before UpdateList, which uses cbAdapters and lvHotkeys; Strings is already
            // set by its field initializer.
            InitializeComponent();
            Events = Communications.ConnectToObject(EVENTMANAGER_NAME) as IEventManager;
            UpdateList();
        }

        /// <summary>
        /// "Ctrl+Alt+C" for the key combination of a key press, which key and modifiers take; "" for no key.
        /// </summary>
        public static string ReadKey(KeyEventArgs e, out Keys key, out HotKeyModifiers modifiers)
        {
            // Flags combine, so holding Ctrl and Shift gives Ctrl|Shift.
            modifiers = (e.Control ? HotKeyModifiers.Ctrl : 0) | (e.Alt ? HotKeyModifiers.Alt : 0) | (e.Shift ? HotKeyModifiers.Shift : 0);
            // A modifier pressed alone reports its own KeyCode (Menu is Alt), so it is mapped to
            // None and only the modifiers count.
            key = (Keys.ControlKey == e.KeyCode || Keys.ShiftKey == e.KeyCode || Keys.Menu == e.KeyCode) ? Keys.None : e.KeyCode;
            // Keeps the typed character out of the text box, so its text is only what this method
            // returns.
            e.SuppressKeyPress = true;
            // Ctrl held alone shows just the modifiers' text; Ctrl+Alt with C shows the
            // descriptor's name, as in "Ctrl+Alt+C".
            return Keys.None == key ? HotKeyHelper.ModifiersToString(modifiers) : new HotKeyEventDescriptor(key, modifiers).Name;
        }

        /// <summary>
        /// The hotkey event the action is bound to, with its binding; null when it has no key.
        /// </summary>
        internal HotKeyEventDescriptor HotKeyOf(ActionDescriptor action, out BindingDescriptor binding)
        {
            BindingDescriptor[] bindings = Events.GetBoundEventsBySource(action, HotKeys);
            // Only the first hotkey binding is used; an action with none gets a null binding and
            // no event.
            binding = 0 == bindings.Length ? null : bindings[0];
            // The cast gives null when the bound event is missing or is not a hotkey event.
            return null == binding ? null : Events.TryGetEvent(binding.SourceName, binding.EventName) as HotKeyEventDescriptor;
        }

        private static HotKeyActionType TypeOf(ActionDescriptor action)
        {
            AspectActionDescriptor aspect = action as AspectActionDescriptor;
            // Non-empty AspectName gives ASPECT; otherwise a non-empty AdapterName gives ADAPTER,
            // else CASTE. Other actions are PROFILE or, failing that, LAUNCH.
            return null != aspect ? (aspect.AspectName.Length > 0 ? HotKeyActionType.ASPECT : (aspect.AdapterName.Length > 0 ? HotKeyActionType.ADAPTER : HotKeyActionType.CASTE))
                : (action is ProfileActionDescriptor ? HotKeyActionType.PROFILE : HotKeyActionType.LAUNCH);
        }

        private static string AdapterOf(ActionDescriptor action)
        {
            AspectActionDescriptor aspect = action as AspectActionDescriptor;
            // Non-aspect actions get "", which makes them general actions.
            return null == aspect ? "" : aspect.AdapterName;
        }

        /// <summary>
        /// Reads the actions again and offers the general actions and each adapter that has some.
        /// </summary>
        internal void UpdateList()
        {
            Actions_.Clear();
            foreach (string sink in Sinks)
            {
                Actions_.AddRange(null == Events ? new ActionDescriptor[0] : Events.GetSinkActions(sink));
            }
            // Remembers the choice before the items are cleared; Max turns the -1 of the first
            // fill into 0.
            int chosen = Math.Max(0, cbAdapters.SelectedIndex);
            cbAdapters.Items.Clear();
            // The general entry is always index 0 and has no adapter name.
            cbAdapters.Items.Add(new CbListHotkeysItem(Strings.lblstrgeneralactions.Text));
            foreach (ActionDescriptor action in Actions_)
            {
                // FindStringExact compares the text each item shows, so an adapter is listed once
                // however many actions it has.
                if (AdapterOf(action).Length > 0 && -1 == cbAdapters.FindStringExact(AdapterOf(action)))
                {
                    cbAdapters.Items.Add(new CbListHotkeysItem(AdapterOf(action), AdapterOf(action)));
                }
            }
            // Min keeps the old choice in range when adapters went away: index 3 with two items
            // left becomes 1.
            cbAdapters.SelectedIndex = Math.Min(chosen, cbAdapters.Items.Count - 1);
            ShowActions();
        }

        private void ShowActions()
        {
            // The general entry's null AdapterName becomes "" to match AdapterOf for general
            // actions.
            string adapter = ((CbListHotkeysItem)cbAdapters.SelectedItem).AdapterName ?? "";
            Filling_ = true;
            lvHotkeys.Items.Clear();
            foreach (ActionDescriptor action in Actions_)
            {
                if (AdapterOf(action) == adapter)
                {
                    BindingDescriptor binding;
                    HotKeyEventDescriptor hotKey = HotKeyOf(action, out binding);
                    AspectActionDescriptor aspect = action as AspectActionDescriptor;
                    HotKeyActionType type = TypeOf(action);
                    // Columns are the tick (no text), the name, the feature (profile or launch
                    // label, else aspect or caste name) and the key, left empty when the action
                    // has no key.
                    ListViewItem row = new ListViewItem(new string[] { "", DisplayName(action),
                        HotKeyActionType.PROFILE == type ? Strings.lblstrmyprofiles.Text : (HotKeyActionType.LAUNCH == type ? Strings.lblstrLaunchApp.Text :
                        (HotKeyActionType.ASPECT == type ? aspect.AspectName : aspect.CasteName)), null == hotKey || Keys.None == hotKey.Key ? "" : hotKey.Name });
                    // Ticked only when a binding exists and is enabled.
                    row.Checked = null != binding && binding.Enabled;
                    // The action is kept on the row for the buttons and ItemChecked to read back.
                    row.Tag = action;
                    lvHotkeys.Items.Add(row);
                }
            }
            Filling_ = false;
        }

        private string DisplayName(ActionDescriptor action)
        {
            // These two action names show localized text instead of the action's DisplayName.
            return HKLaunchDB_Name == action.Name ? Strings.HKLaunchDB.Text : (HKLaunchWZ_Name == action.Name ? Strings.HKLaunchWZ.Text : action.DisplayName);
        }

        private const string HKLaunchDB_Name = "HKLaunchDB";
        private const string HKLaunchWZ_Name = "HKLaunchWZ";

        /// <summary>
        /// What is wrong with the key combination as a hotkey, or null: no key; one of the editing keys every program
        /// has (Ctrl+A, C, V, X, Z); or, without Ctrl or Alt, a key that types text (white space, a number, punctuation,
        /// a symbol, a letter).
        /// </summary>
        internal string Check(Keys key, HotKeyModifiers modifiers)
        {
            if (Keys.None == key)
            {
                return Strings.lblstrNoHotKeyError.Text;
            }
            // The index is shared by keyTexts and uses below, so the three arrays must keep the
            // order A, C, V, X, Z.
            int editing = Array.IndexOf(new Keys[] { Keys.A, Keys.C, Keys.V, Keys.X, Keys.Z }, key);
            // Only exactly Ctrl is refused; Ctrl+Shift+C passes this test.
            if (HotKeyModifiers.Ctrl == modifiers && -1 != editing)
            {
                Label[] keyTexts = { Strings.lblstrCtrlA, Strings.lblstrCtrlC, Strings.lblstrCtrlV, Strings.lblstrCtrlX, Strings.lblstrCtrlZ };
                Label[] uses = { Strings.lblstrSelectAll, Strings.lblstrCopy, Strings.lblstrPaste, Strings.lblstrCut, Strings.lblstrUndo };
                return Strings.lblstrAssignedOutsideText.Text + " " + keyTexts[editing].Text + " (" + uses[editing].Text + ")";
            }
            // The rest applies only without Ctrl and Alt, so Shift+5 is refused as a number while
            // Alt+5 passes; function keys pass.
            if (0 == (modifiers & (HotKeyModifiers.Ctrl | HotKeyModifiers.Alt)))
            {
                if (Keys.Space == key || Keys.Tab == key || Keys.Return == key)
                {
                    return Strings.lblstrHotKeyWhtSpcError.Text;
                }
                if ((Keys.D0 <= key && key <= Keys.D9) || (Keys.NumPad0 <= key && key <= Keys.NumPad9))
                {
                    return Strings.lblstrHotKeyNumberError.Text;
                }
                // These keys also lie in the Oem range below, so testing them first gives them the
                // punctuation message.
                if (Keys.OemPeriod == key || Keys.Oemcomma == key || Keys.OemSemicolon == key || Keys.OemQuestion == key || Keys.OemQuotes == key)
                {
                    return Strings.lblstrHotKeyPuncError.Text;
                }
                if ((Keys.Oem1 <= key && key <= Keys.Oem102) || (Keys.Multiply <= key && key <= Keys.Divide))
                {
                    return Strings.lblstrHotKeySymbolError.Text;
                }
                if (Keys.A <= key && key <= Keys.Z)
                {
                    return Strings.lblstrHotKeyInvalidError.Text;
                }
            }
            return null;
        }

        /// <summary>
        /// Binds the action to the key combination, enabled; false, with the user told why, when the key does not pass
        /// the checks, belongs to another action the user does not give it up from, or is taken outside the program.
        /// </summary>
        internal bool Assign(ActionDescriptor action, Keys key, HotKeyModifiers modifiers)
        {
            // Checking first means an invalid key never prompts about conflicts.
            string error = Check(key, modifiers);
            if (null != error)
            {
                MessageBox.Show(this, error, Strings.lblStrErrorAssignment.Text);
                return false;
            }
            HotKeyEventDescriptor hotKey = new HotKeyEventDescriptor(key, modifiers);
            // An event not yet known has no bindings, so GetBoundActions is only asked about known
            // events.
            foreach (BindingDescriptor other in null == Events.TryGetEvent(hotKey) ? new BindingDescriptor[0] : Events.GetBoundActions(hotKey))
            {
                ActionDescriptor owner = Events.TryGetAction(other.SinkName, other.ActionName);
                // The action itself is skipped, so assigning a key it already has asks nothing;
                // unknown owners are skipped too.
                if (null != owner && (owner.SinkName != action.SinkName || owner.Name != action.Name))
                {
                    if (DialogResult.Yes != MessageBox.Show(this, Strings.lblstrConflict.Text + " " + Strings.lblstrAssignedText.Text + " " +
                        DisplayName(owner) + ". " + Strings.lblstrQuestion.Text, Strings.lblstrOverride.Text, MessageBoxButtons.YesNo))
                    {
                        return false;
                    }
                    Events.Unbind(owner, hotKey);
                }
            }
            // Removes the action's old key, stopping that key when nobody else uses it, before the
            // new one is started.
            Clear(action);
            try
            {
                // A throw here is taken to mean the combination is already held outside the
                // program; it is logged with the key name and shown.
                Events.StartFiringEvent(hotKey, VisibilityLevel.Basic);
            }
            catch (Exception e)
            {
                LogMessages.Exception(e, hotKey.Name);
                MessageBox.Show(this, Strings.lblstrAssignedOutsideText.Text + " " + hotKey.Name, Strings.lblStrErrorAssignment.Text);
                return false;
            }
            // Bound enabled, so the redrawn row is ticked.
            Events.Bind(new BindingDescriptor(action, hotKey, true));
            UpdateList();
            return true;
        }

        /// <summary>
        /// Takes the action's key away; a key that no action is bound to any more stops being watched.
        /// </summary>
        internal void Clear(ActionDescriptor action)
        {
            BindingDescriptor binding;
            HotKeyEventDescriptor hotKey = HotKeyOf(action, out binding);
            if (null != hotKey)
            {
                Events.Unbind(action, hotKey);
                // The key is only stopped when no action is left bound to it.
                if (0 == Events.GetBoundActions(hotKey).Length)
                {
                    Events.StopFiringEvent(hotKey);
                }
            }
            UpdateList();
        }

        #region Events
        private void tbHotKey_KeyDown(object sender, KeyEventArgs e)
        {
            // ReadKey writes straight into the Key and Modifiers fields through its out
            // parameters.
            tbHotKey.Text = ReadKey(e, out Key, out Modifiers);
        }

        private void btnAssign_Click(object sender, EventArgs e)
        {
            // MultiSelect is off, so this is the selected row; with none selected nothing happens.
            if (1 == lvHotkeys.SelectedItems.Count)
            {
                Assign((ActionDescriptor)lvHotkeys.SelectedItems[0].Tag, Key, Modifiers);
            }
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            if (1 == lvHotkeys.SelectedItems.Count)
            {
                Clear((ActionDescriptor)lvHotkeys.SelectedItems[0].Tag);
            }
        }

        private void lvHotkeys_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            BindingDescriptor binding;
            // While Filling_ nothing is looked up; a row whose action has no key gets no binding
            // written.
            HotKeyEventDescriptor hotKey = Filling_ ? null : HotKeyOf((ActionDescriptor)e.Item.Tag, out binding);
            if (null != hotKey)
            {
                // Binding again with the tick's state changes only whether the existing key is
                // enabled.
                Events.Bind(new BindingDescriptor((ActionDescriptor)e.Item.Tag, hotKey, e.Item.Checked));
            }
        }

        private void lvHotkeys_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            Sorter_.ColumnNumber = e.Column;
            // The direction flips on every click, even when another column is clicked.
            Sorter_.Direction = !Sorter_.Direction;
            lvHotkeys.Sort();
        }

        private void cbAdapters_SelectedIndexChanged(object sender, EventArgs e)
        {
            ShowActions();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }
        #endregion

        /// <summary>
        /// Builds the controls in code, takes their texts from Strings and wires Sorter_ and the
        /// event handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblHotkeys = new Label();
            this.cbAdapters = new ComboBox();
            this.lvHotkeys = new ListView();
            this.lblEdit = new Label();
            this.tbHotKey = new TextBox();
            this.btnAssign = new Button();
            this.btnClear = new Button();
            this.btnClose = new Button();
            this.SuspendLayout();

            this.lblHotkeys.Location = new System.Drawing.Point(12, 12);
            this.lblHotkeys.Size = new System.Drawing.Size(240, 21);
            this.lblHotkeys.Text = Strings.lblstrHotkeysactions.Text;

            this.cbAdapters.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbAdapters.Location = new System.Drawing.Point(260, 12);
            this.cbAdapters.Name = "cbAdapters";
            this.cbAdapters.Size = new System.Drawing.Size(268, 21);
            this.cbAdapters.SelectedIndexChanged += new EventHandler(this.cbAdapters_SelectedIndexChanged);

            this.lvHotkeys.CheckBoxes = true;
            this.lvHotkeys.FullRowSelect = true;
            this.lvHotkeys.MultiSelect = false;
            this.lvHotkeys.View = View.Details;
            this.lvHotkeys.Location = new System.Drawing.Point(12, 42);
            this.lvHotkeys.Name = "lvHotkeys";
            this.lvHotkeys.Size = new System.Drawing.Size(516, 220);
            this.lvHotkeys.Columns.Add(Strings.lblstrActive.Text, 60);
            this.lvHotkeys.Columns.Add(Strings.lblstrName.Text, 180);
            this.lvHotkeys.Columns.Add(Strings.lblstrFeature.Text, 150);
            this.lvHotkeys.Columns.Add(Strings.lblstrHotkeys.Text, 120);
            this.lvHotkeys.ListViewItemSorter = Sorter_;
            this.lvHotkeys.ItemChecked += new ItemCheckedEventHandler(this.lvHotkeys_ItemChecked);
            this.lvHotkeys.ColumnClick += new ColumnClickEventHandler(this.lvHotkeys_ColumnClick);

            this.lblEdit.Location = new System.Drawing.Point(12, 274);
            this.lblEdit.Size = new System.Drawing.Size(140, 21);
            this.lblEdit.Text = Strings.lblstrEditHotKey.Text;

            this.tbHotKey.Location = new System.Drawing.Point(152, 272);
            this.tbHotKey.Name = "tbHotKey";
            this.tbHotKey.Size = new System.Drawing.Size(140, 20);
            this.tbHotKey.KeyDown += new KeyEventHandler(this.tbHotKey_KeyDown);

            this.btnAssign.Location = new System.Drawing.Point(300, 270);
            this.btnAssign.Name = "btnAssign";
            this.btnAssign.Size = new System.Drawing.Size(110, 23);
            this.btnAssign.Text = Strings.lblstrConfirmAssignment.Text;
            this.btnAssign.Click += new EventHandler(this.btnAssign_Click);

            this.btnClear.Location = new System.Drawing.Point(418, 270);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(110, 23);
            this.btnClear.Text = Strings.lblstrClearHotKey.Text;
            this.btnClear.Click += new EventHandler(this.btnClear_Click);

            this.btnClose.Location = new System.Drawing.Point(453, 306);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.Text = "btnClose";
            this.btnClose.Click += new EventHandler(this.btnClose_Click);

            this.ClientSize = new System.Drawing.Size(540, 341);
            this.Controls.AddRange(new Control[] { this.lblHotkeys, this.cbAdapters, this.lvHotkeys, this.lblEdit, this.tbHotKey, this.btnAssign, this.btnClear, this.btnClose });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DB_HotKeyManager";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = Strings.lblstrHotkeys.Text;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
