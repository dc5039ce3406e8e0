using System;
using System.Windows.Forms;
using VELVIVEX.CLI.Component.Dashboard.Shared;

using VELVIVEX.APM.Foundation;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Component.Dashboard.ProfileManager
{
	/// <summary>
	/// The profile manager window of the Dashboard: lists the profiles the Runtime's profile manager keeps,
	/// activates and deletes them, and saves an aspect's current settings as a profile (SaveProfile).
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

		private System.Windows.Forms.ListBox lbProfiles;
		private System.Windows.Forms.Button btnActivate;
		private System.Windows.Forms.Button btnDelete;
		private System.Windows.Forms.Button btnClose;

		public DB_ProfileManager()
		{
			InitializeComponent();

			refProfileManager = Communications.ConnectToObject(PROFILEMANAGER_NAME) as IPM;
			resManager = new Foundation.ResManager();

			UpdateList();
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
		#endregion

		private void InitializeComponent()
		{
			this.lbProfiles = new System.Windows.Forms.ListBox();
			this.btnActivate = new System.Windows.Forms.Button();
			this.btnDelete = new System.Windows.Forms.Button();
			this.btnClose = new System.Windows.Forms.Button();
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

			this.ClientSize = new System.Drawing.Size(411, 223);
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
