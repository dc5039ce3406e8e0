using System;
using System.Windows.Forms;

namespace VELVIVEX.AEM.Foundation
{
    /// <summary>
    /// Abstract class for hotkey translation layer
    /// </summary>    
    [Serializable]
    public abstract class HotKeyActionBase
    {
        #region Private fields

        /// <summary>
        /// Action Name
        /// </summary>
        private String _name;

        /// <summary>
        /// Action type
        /// </summary>
        private HotKeyConstants.HotKeyActionType _type;

        /// <summary>
        /// Key that triggers the action
        /// </summary>
        private Keys _hotkey;

        /// <summary>
        /// Modifier keys that go with the hotkey
        /// </summary>
        private HotKeyConstants.HotKeyModifiers _modifiers;

        /// <summary>
        /// Delegate to the HotKey
        /// </summary>
        private HotKeyActionHandler _action;

        #endregion

        #region Properties

        /// <summary>
        /// Name Getter
        /// </summary>
        public String Name
        {
            get { return _name; }
        }

        /// <summary>
        /// Type Getter
        /// </summary>
        public HotKeyConstants.HotKeyActionType Type
        {
            get { return _type; }
        }

        /// <summary>
        /// HotKey Property
        /// </summary>
        public Keys HotKey
        {
            get { return _hotkey; }
            // Settable so the key can be reassigned after construction, unlike Name and Type which
            // are fixed.
            set { _hotkey = value; }
        }

        /// <summary>
        /// Modifiers Property
        /// </summary>
        public HotKeyConstants.HotKeyModifiers Modifiers
        {
            get { return _modifiers; }
            // Settable so modifiers can be reassigned along with HotKey; nothing here checks the
            // pair against other actions for duplicates.
            set { _modifiers = value; }
        }

        /// <summary>
        /// Action Delegate
        /// </summary>
        public HotKeyActionHandler Action
        {
            // May be null when the constructor was given a delegate that is not a
            // HotKeyActionHandler; check before invoking.
            get { return _action; }
            set { _action = value; }
        }

        /// <summary>
        /// Enabled/Disabled nature of HotKeys
        /// </summary>
        public bool Enabled
        {
            get { return _enabled; }
            set { _enabled = value; }
        }

        /// <summary>
        /// Starts false, and the constructor never sets it, so every action begins disabled until a
        /// caller sets Enabled.
        /// </summary>
        private bool _enabled = false;

        #endregion


        /// <summary>
        /// Initializes the hotkey action
        /// </summary>
        /// <param name="ActionName">Action name</param>
        /// <param name="Type">Action type</param>
        /// <param name="HotKey">Key that triggers the action</param>
        /// <param name="Modifiers">Modifier keys</param>
        /// <param name="Action">Handler of the action</param>
        protected HotKeyActionBase(String ActionName, HotKeyConstants.HotKeyActionType Type, Keys HotKey, HotKeyConstants.HotKeyModifiers Modifiers, Delegate Action)
        {
            _name = ActionName;
            _type = Type;
            _hotkey = HotKey;
            _modifiers = Modifiers;

            // cast delegate to the hotkey handler
            _action = Action as HotKeyActionHandler;
        }
    }
}
