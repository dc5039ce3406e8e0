/*
 * Lists, activates, deletes and saves the profiles of the profile manager object looked up by
 * name, in a dialog that also serves other dashboard code through IDBProfile. UpdateList alone
 * refreshes profileList and the list box, and each path that reads or changes profiles calls it so
 * both match the manager. btnSave_Click gathers the checked aspects and the key read by
 * tbHotKey_KeyDown, then hands them to Save.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using AEM.Plugin.HotKeys.Shared;
using VELVIVEX.CLI.Component.Dashboard.HotKeyManager;
using VELVIVEX.CLI.Component.Dashboard.Shared;

using VELVIVEX.APM.Foundation;
using VELVIVEX.LOG.Foundation;

[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("UserJobs.Tests")]

namespace VELVIVEX.CLI.Component.Dashboard.ProfileManager
{
	/// <summary>
	/// The profile manager window of the Dashboard: lists the profiles the Runtime's profile manager keeps,
	/// activates and deletes them, saves the current settings of the aspects chosen as a profile with the hotkey
	/// typed, and saves an aspect's current settings as a profile (SaveProfile).
	/// </summary>
	public sealed class DB_ProfileManager : System.Windows.Forms.Form, IDBProfile
	{
		private const string PROFILEMANAGER_NAME = "ProfileManager";

		//!< the profile manager the Runtime publishes
		internal IPM refProfileManager = null;

		//!< the profiles as the last UpdateList read them
		internal Profile[] profileList = new Profile[0];

		//!< handed on to SaveProfile
		private Foundation.ResManager resManager = null;

		//!< the aspects the profile manager can keep, in the order of the list to choose from
		internal PAspect[] supportedAspects = new PAspect[0];

		//!< the key combination typed for the profile
		internal Keys hotKey;
		internal HotKeyModifiers hotKeyModifiers;

		private System.Windows.Forms.ListBox lbProfiles;
		private System.Windows.Forms.Button btnActivate;
		private System.Windows.Forms.Button btnDelete;
		private System.Windows.Forms.Button btnClose;
		internal System.Windows.Forms.TextBox tbName;
		internal System.Windows.Forms.CheckedListBox clbAspects;
		internal System.Windows.Forms.TextBox tbHotKey;
		private System.Windows.Forms.Button btnSave;

		public DB_ProfileManager()
		{
			InitializeComponent();

			// The as cast leaves the field null when the lookup returns nothing or an object of
			// another type. UpdateList and the aspect loading below then leave both lists empty.
			refProfileManager = Communications.ConnectToObject(PROFILEMANAGER_NAME) as IPM;
			resManager = new Foundation.ResManager();

			UpdateList();
			if (refProfileManager != null)
			{
				supportedAspects = refProfileManager.GetSupportedAspects();
			}
			foreach (PAspect aspect in supportedAspects)
			{
				// Items are added in the order of supportedAspects and all start checked, so index
				// i of clbAspects is supportedAspects[i]. btnSave_Click depends on this order.
				clbAspects.Items.Add(aspect.Name + " (" + aspect.Adapter.Name + ")", true);
			}
		}

		/// <summary>
		/// Saves the current settings of the aspects as the profile of that name, which the profiles menu offers and,
		/// with a key, the hotkey applies. A name that is taken is replaced only when the user agrees.
		/// </summary>
		internal bool Save(string name, PAspect[] aspects, Keys key, HotKeyModifiers modifiers)
		{
			// Names are compared ignoring case, so saving "Gaming" while "gaming" exists asks
			// before replacing it. An empty name fails at once, without a prompt.
			if (name.Length == 0 || (Array.Exists(profileList, p => string.Equals(p.Name, name, StringComparison.OrdinalIgnoreCase)) &&
				ProfileMsgBox.Show(this, ProfileMsgBox.MessageOption.ProfileNameWarning) != DialogResult.Yes))
			{
				return false;
			}
			// Keys.None, which is also hotKey's default value before any key is typed, gives a
			// profile that appears only in the menu. Any other key adds the Hotkey flag and,
			// below, the key and modifier text.
			Profile profile = new Profile(name, EventType.ProfilesMenu | (Keys.None == key ? 0 : EventType.Hotkey), "");
			if (Keys.None != key)
			{
				profile.HotKey = new PHotkey(HotKeyHelper.ModifiersToString(modifiers), key.ToString());
			}
			refProfileManager.SaveProfile(false, profile, aspects, POption.Unknown);
			UpdateList();
			return true;
		}

		/// <summary>
		/// Reads the profiles again and shows their names; without a profile manager the list is empty.
		/// </summary>
		internal void UpdateList()
		{
			profileList = (refProfileManager == null) ? new Profile[0] : refProfileManager.GetProfileList(EventType.All);

			lbProfiles.Items.Clear();
			foreach (Profile prf in profileList)
			{
				lbProfiles.Items.Add(prf.Name);
			}
		}

		#region IDBProfile
		public NamedProfileDescriptor[] GetListOfProfiles()
		{
			UpdateList();

			// Refreshing first makes the descriptors match the manager's current list, one per
			// profile in the same order.
			NamedProfileDescriptor[] descriptors = new NamedProfileDescriptor[profileList.Length];
			for (int i = 0; i < profileList.Length; i++)
			{
				descriptors[i] = new NamedProfileDescriptor(profileList[i].Name, profileList[i].EventType);
			}
			return descriptors;
		}

		public void ActivateProfile(string profile)
		{
			refProfileManager.ApplyProfile(profile);
		}

		/// <summary>
		/// Offers to save the aspect's current settings as a profile named after the aspect.
		/// </summary>
		public void Update(IDBAspect aspect)
		{
			using (SaveProfile saveProfile = new SaveProfile(aspect, aspect.name, resManager, this))
			{
				saveProfile.ShowDialog();
			}
		}

		public void ShowWindow()
		{
			UpdateList();
			ShowDialog();
		}
		#endregion

		#region Events
		private void btnActivate_Click(object sender, System.EventArgs e)
		{
			// Nothing happens without a selection or a Yes answer. The selected item is a profile
			// name exactly as UpdateList added it.
			if (lbProfiles.SelectedItem != null &&
				ProfileMsgBox.Show(this, ProfileMsgBox.MessageOption.ProfileActivationWarning) == DialogResult.Yes)
			{
				ActivateProfile((string)lbProfiles.SelectedItem);
			}
		}

		private void btnDelete_Click(object sender, System.EventArgs e)
		{
			if (lbProfiles.SelectedItem != null &&
				ProfileMsgBox.Show(this, ProfileMsgBox.MessageOption.ProfileDeleteWarning) == DialogResult.Yes)
			{
				refProfileManager.DeleteProfile((string)lbProfiles.SelectedItem);
				UpdateList();
			}
		}

		private void btnClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void tbHotKey_KeyDown(object sender, KeyEventArgs e)
		{
			// The text ReadKey returns is shown, and the key and modifiers it gives are kept for
			// btnSave_Click.
			tbHotKey.Text = DB_HotKeyManager.ReadKey(e, out hotKey, out hotKeyModifiers);
		}

		private void btnSave_Click(object sender, System.EventArgs e)
		{
			List<PAspect> aspects = new List<PAspect>();
			foreach (int index in clbAspects.CheckedIndices)
			{
				aspects.Add(supportedAspects[index]);
			}
			// The name is trimmed, so a name made only of spaces counts as empty and Save rejects
			// it.
			Save(tbName.Text.Trim(), aspects.ToArray(), hotKey, hotKeyModifiers);
		}
		#endregion

		/// <summary>
		/// The profile list is anchored on all sides so it grows with the window, while the name,
		/// hotkey, save and aspect controls stay anchored at the bottom below it. CheckOnClick lets
		/// one click toggle an aspect.
		/// </summary>
		private void InitializeComponent()
		{
			this.lbProfiles = new System.Windows.Forms.ListBox();
			this.btnActivate = new System.Windows.Forms.Button();
			this.btnDelete = new System.Windows.Forms.Button();
			this.btnClose = new System.Windows.Forms.Button();
			this.tbName = new System.Windows.Forms.TextBox();
			this.clbAspects = new System.Windows.Forms.CheckedListBox();
			this.tbHotKey = new System.Windows.Forms.TextBox();
			this.btnSave = new System.Windows.Forms.Button();
			this.SuspendLayout();

			this.lbProfiles.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.lbProfiles.Location = new System.Drawing.Point(12, 12);
			this.lbProfiles.Name = "lbProfiles";
			this.lbProfiles.Size = new System.Drawing.Size(300, 199);
			this.lbProfiles.TabIndex = 0;

			this.btnActivate.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.btnActivate.Location = new System.Drawing.Point(324, 12);
			this.btnActivate.Name = "btnActivate";
			this.btnActivate.Size = new System.Drawing.Size(75, 23);
			this.btnActivate.TabIndex = 1;
			this.btnActivate.Text = "btnActivate";
			this.btnActivate.Click += new System.EventHandler(this.btnActivate_Click);

			this.btnDelete.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.btnDelete.Location = new System.Drawing.Point(324, 41);
			this.btnDelete.Name = "btnDelete";
			this.btnDelete.Size = new System.Drawing.Size(75, 23);
			this.btnDelete.TabIndex = 2;
			this.btnDelete.Text = "btnDelete";
			this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);

			this.btnClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.btnClose.Location = new System.Drawing.Point(324, 188);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(75, 23);
			this.btnClose.TabIndex = 3;
			this.btnClose.Text = "btnClose";
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);

			this.tbName.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			this.tbName.Location = new System.Drawing.Point(12, 223);
			this.tbName.Name = "tbName";
			this.tbName.Size = new System.Drawing.Size(190, 20);
			this.tbName.TabIndex = 4;

			this.tbHotKey.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			this.tbHotKey.Location = new System.Drawing.Point(210, 223);
			this.tbHotKey.Name = "tbHotKey";
			this.tbHotKey.Size = new System.Drawing.Size(102, 20);
			this.tbHotKey.TabIndex = 5;
			this.tbHotKey.KeyDown += new KeyEventHandler(this.tbHotKey_KeyDown);

			this.btnSave.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.btnSave.Location = new System.Drawing.Point(324, 221);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(75, 23);
			this.btnSave.TabIndex = 6;
			this.btnSave.Text = "btnSave";
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);

			this.clbAspects.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.clbAspects.CheckOnClick = true;
			this.clbAspects.Location = new System.Drawing.Point(12, 251);
			this.clbAspects.Name = "clbAspects";
			this.clbAspects.Size = new System.Drawing.Size(387, 94);
			this.clbAspects.TabIndex = 7;

			this.ClientSize = new System.Drawing.Size(411, 357);
			this.Controls.Add(this.clbAspects);
			this.Controls.Add(this.btnSave);
			this.Controls.Add(this.tbHotKey);
			this.Controls.Add(this.tbName);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.btnDelete);
			this.Controls.Add(this.btnActivate);
			this.Controls.Add(this.lbProfiles);
			this.Name = "DB_ProfileManager";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Profile Manager";
			this.ResumeLayout(false);
		}
	}
}
