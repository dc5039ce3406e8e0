using System;
using System.Collections;
using System.Windows.Forms;
using VELVIVEX.AEM.Foundation;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.CLI.Component.Runtime;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Component.Runtime.Shared;

// Caste
using VELVIVEX.CLI.Caste.Graphics.Shared;

namespace VELVIVEX.CLI.Component.Runtime.HotKeyManager
{
	/// <summary>
	/// Summary description for HotKeyCollection.
	/// </summary>
	public class HotKeyCollection : CollectionBase
	{
		private Form ownerForm;

		public HotKeyCollection(Form ownerForm)
		{
			this.ownerForm = ownerForm;
		}

		protected sealed override void OnClear()
		{
			// Every hot key is unregistered before the list is emptied; afterwards the handlers
			// can no longer find its atoms.
			foreach (HotKey hotKey in InnerList)
			{
				RemoveHotKey(hotKey);
			}
			base.OnClear();
		}

		protected sealed override void OnInsert(int index, object item)
		{
			HotKey hotKey = new HotKey();

			// Only HotKey instances are accepted; any other type is logged and raises
			// InvalidCastException, so nothing is registered for it.
			if (item.GetType().IsInstanceOfType(hotKey))
			{
				hotKey = (HotKey)item;
				hotKey.Validate();
				AddHotKey(hotKey);
				base.OnInsert(index, item);
			}
			else
			{
				const string strMsg = "Invalid object";
				LogMessages.LogError("Null Parameters: " + strMsg);
				throw new InvalidCastException(strMsg);
			}
		}

		protected sealed override void OnRemove(int index, object item)
		{
			HotKey hotKey = (HotKey)item;
			RemoveHotKey(hotKey);
			base.OnRemove(index, item);
		}

		protected sealed override void OnSet(int index, object oldItem, object newItem)
		{
			HotKey hotKey = (HotKey)oldItem;
			RemoveHotKey(hotKey);

			hotKey = (HotKey)newItem;
			AddHotKey(hotKey);
			base.OnSet(index, oldItem, newItem);
		}

		protected sealed override void OnValidate(object item)
		{
			HotKey hotKey = (HotKey)item;
			hotKey.Validate();
		}

		public void Add(HotKey hotKey)
		{

            // Check if this is a unregistered HK (without any KeyCode) for using NumLock (since we make use of HK to remove NumLock influence)
			if ((hotKey.KeyCode != 0) || (hotKey.KeyCode != 0))
			{
				hotKey.Validate();
				// A disabled hot key is stored unregistered; ActivateHotKey registers it later.
				if (hotKey.Enabled)
				{
					AddHotKey(hotKey);
				}
			}

			// This writes straight to the inner list, so OnInsert does not run and the key is not
			// registered a second time.
			InnerList.Add(hotKey);
		}

		public void Delete(HotKey hotKey)
		{
			// Only enabled hot keys hold atoms and registrations to release.
			if (hotKey.Enabled)
			{
				DeactivateHotKey(hotKey);
			}
			InnerList.Remove(hotKey);
		}

		public void ActivateHotKey(HotKey hotKey)
		{
			AddHotKey(hotKey);
		}

		public void DeactivateHotKey(HotKey hotKey)
		{
			RemoveHotKey(hotKey);
		}

		public HotKey this[int index]
		{
			get { return (HotKey)InnerList[index]; }
			set { List[index] = value; }
		}

		private void RemoveHotKey(HotKey hotKey)
		{
            // The atom value doubles as the hot-key id, so the same number is used to unregister
            // and to delete the atom.
            UnmanagedMethods.UnregisterHotKey(ownerForm.Handle, hotKey.AtomId.ToInt32());
			UnmanagedMethods.GlobalDeleteAtom(hotKey.AtomId);

			// Unregister dummy key for hotkey - if any
			if (IntPtr.Zero != hotKey.AtomId2)
			{
                UnmanagedMethods.UnregisterHotKey(ownerForm.Handle, hotKey.AtomId2.ToInt32());
				UnmanagedMethods.GlobalDeleteAtom(hotKey.AtomId2);
			}

			// Enabled tracks registration state, so clearing it here keeps Delete from
			// unregistering twice.
			hotKey.Enabled = false;
		}

		private string WinErrorMsg(int lastDllError)
		{
			const int flags = UnmanagedMethods.FORMAT_MESSAGE_FROM_SYSTEM | // 0x1000
							  UnmanagedMethods.FORMAT_MESSAGE_IGNORE_INSERTS; // 0x200
			int msgSize = 0;

			string msg = new string('\0', 256);

			int numChars = UnmanagedMethods.FormatMessage(flags, IntPtr.Zero, lastDllError, 0, msg, 255, ref msgSize);

			// Zero characters means the system has no text for the code, and an empty string is
			// returned.
			return (numChars > 0) ? msg.Substring(0, numChars) : "";
		}

		private void AddHotKey(HotKey hotKey)
		{
			// generate unique global atom name -- <hotkey_name>_<millisec>
			int linuxMinutes = UnmanagedMethods.GetTickCount();
			// The tick count keeps atom names unique when the same hot key is registered again,
			// e.g. "Zoom_123456".
			string atmName = hotKey.Name + "_" + linuxMinutes.ToString();

			// atom names are limited to 255 bytes max
			if (atmName.Length > 255) atmName = atmName.Substring(0, 255);

			// add global atom for the hotkey
			IntPtr atmid = UnmanagedMethods.GlobalAddAtom(atmName);
			// A zero atom means the add failed; throwing here stops before anything is registered.
			if (atmid.Equals(IntPtr.Zero))
			{
				const string strMsg = "Failed to add GlobalAtom for HotKey";
				LogMessages.LogError("Null Parameters: " + strMsg);
				throw new HotKeyAddException(strMsg);
			}

			bool success = UnmanagedMethods.RegisterHotKey(ownerForm.Handle, atmid.ToInt32(),
												(int)hotKey.Modifiers, (int)hotKey.KeyCode);
			if (!success)
			{
				// The atom is deleted on a failed registration so that no global atom leaks.
				UnmanagedMethods.GlobalDeleteAtom(atmid);

				string strMsg =
					"OS failed to register HotKey(" + HotKeyConstants.ModifiersToString(hotKey.Modifiers) + "+" +
					hotKey.KeyCode.ToString() + ") as Atom(" + atmName + ")"; // INTENTIONALLY UNTRANSLATED
				LogMessages.LogError(strMsg);
				throw new HotKeyAddException(strMsg);
			}

			hotKey.AtomName = atmName;
			hotKey.AtomId = atmid;

			// assume dummy key for hotkey - not validated
			hotKey.AtomName2 = "";
			hotKey.AtomId2 = IntPtr.Zero;

			// HotKey is enabled with this point
			hotKey.Enabled = true;

			// check if this hotkey contains one of the numeric keys (0-9)
			Keys dummyKey = Keys.None;

			switch (hotKey.KeyCode)
			{
				case Keys.D0:
					dummyKey = Keys.NumPad0;
					break;
				case Keys.D1:
					dummyKey = Keys.NumPad1;
					break;
				case Keys.D2:
					dummyKey = Keys.NumPad2;
					break;
				case Keys.D3:
					dummyKey = Keys.NumPad3;
					break;
				case Keys.D4:
					dummyKey = Keys.NumPad4;
					break;
				case Keys.D5:
					dummyKey = Keys.NumPad5;
					break;
				case Keys.D6:
					dummyKey = Keys.NumPad6;
					break;
				case Keys.D7:
					dummyKey = Keys.NumPad7;
					break;
				case Keys.D8:
					dummyKey = Keys.NumPad8;
					break;
				case Keys.D9:
					dummyKey = Keys.NumPad9;
					break;
			}

			if (dummyKey != Keys.None)
			{
				// Hotkey contains at least one of the numeric keys, try to register a dummy key for
				// the other numbers since ACS - Hk handling has some problems with numeric keypad keys!?
				// Unless we don't register hotkeys for all needed other numeric NumPAD keys 
				//   (i.e. ALT + 1 on USA keyboard layout would trigger ALT + NumPad1 keystroke)

				linuxMinutes++;
				string atmName2 = hotKey.Name + "_" + linuxMinutes.ToString();

				// atom names are limited to 255 bytes max
				if (atmName2.Length > 255) atmName2 = atmName2.Substring(0, 255);

				IntPtr atmid2 = UnmanagedMethods.GlobalAddAtom(atmName2);
				if (atmid2.Equals(IntPtr.Zero))
				{
					const string strMsg = "Failed to add GlobalAtom for HotKey";
					LogMessages.LogError("Null Parameters: " + strMsg);
					throw new HotKeyAddException(strMsg);
				}

				// The twin uses the same modifiers with the number-pad key, so a press of either
				// digit key raises the same hot key.
				success = UnmanagedMethods.RegisterHotKey(ownerForm.Handle, atmid2.ToInt32(),
												(int)hotKey.Modifiers, (int)dummyKey);
				if (!success)
				{
					UnmanagedMethods.GlobalDeleteAtom(atmid2);

					string strMsg =
						"OS failed to register HotKey(" + HotKeyConstants.ModifiersToString(hotKey.Modifiers) + "+" +
						dummyKey.ToString() + ") as Atom(" + atmName2 + ")"; // INTENTIONALLY UNTRANSLATED
					LogMessages.LogError(strMsg);
					throw new HotKeyAddException(strMsg);
				}

				hotKey.AtomName2 = atmName2;
				hotKey.AtomId2 = atmid2;
			}
		}
	}
}
