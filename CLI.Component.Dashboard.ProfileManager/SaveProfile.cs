/*
 * A modal dialog that saves the current aspect's settings as a new named profile. It records the
 * requested value of each writeable property under that aspect's features. The constructor stores
 * the aspect, the profile manager and the starting name, and the name box disables Save while the
 * name matches an existing profile. Save builds a tree of profile, caste, adapter, aspect, feature
 * and property for one adapter or for every adapter in the caste. It then hands the tree to the
 * profile manager and refreshes that manager's list. The form icon comes from a branding file or
 * from embedded resources.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using System.Resources;

using VELVIVEX.APM.Foundation;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Component.Dashboard.ProfileManager
{
	internal sealed class SaveProfile : System.Windows.Forms.Form
	{

		//!< The current resource manager
		private Foundation.ResManager resManager = null;

		/// <summary>
		/// Holds the constructor's name until Save replaces it with the text box contents.
		/// </summary>
		internal string profileName;

		DB_ProfileManager myPM = null;

		//!< our current branding file name
		private const string BRANDING_ICON_FILE_NAME = "branding.ico";

		//!< current reference to the aspect
		Foundation.HAspect currentAspect = null;

		/// <summary>
		/// This stays true until Save copies it from rbAllAdapter, even though the dialog opens
		/// with "this adapter only" checked.
		/// </summary>
		internal bool forAllAdapters = true;

		private System.ComponentModel.Container components = null;

		private System.Windows.Forms.Label lbSubTitle;
		private System.Windows.Forms.Label lbAspect;
		private System.Windows.Forms.RadioButton rbThisAdapter;
		private System.Windows.Forms.RadioButton rbAllAdapter;
		private System.Windows.Forms.Label lbProfileName;
		private System.Windows.Forms.TextBox tbProfileName;
		private System.Windows.Forms.Button btnSave;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnPM;

		internal SaveProfile(IDBAspect aspect,string name,Foundation.ResManager rm,IDBProfile pm)
		{
			// Exceptions are reported through Services and not rethrown, so the constructor always
			// returns.
			try
			{
				InitializeComponent();

				profileName = name;
				resManager = rm;
				// If pm is not a DB_ProfileManager, this cast throws, and the steps below it are
				// skipped.
				myPM = (DB_ProfileManager)pm;
				// Setting Text raises TextChanged, so the initial name is checked for duplicates
				// too.
				tbProfileName.Text = profileName;

				currentAspect = (Foundation.HAspect)aspect;
				this.lbAspect.Text = currentAspect.name;

				LoadResources();
			}
			catch (System.Exception e)
			{
				Services.Exception( e );
			}
		}

		//!< dispose of assets
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		private void LoadResources()
		{
			// The resources are looked up for ProfileMsgBox, not for this form, so the embedded
			// icon is ProfileMsgBox's.
			ResourceManager resources = new ResourceManager( typeof(ProfileMsgBox) );

			this.Icon = GetBrandingIcon(resources);
		}

		#region Events
		/// <summary>
		/// Builds the tree Profile, caste, adapter, aspect, feature, property from the current
		/// values.
		/// </summary>
		private void btnSave_Click(object sender, System.EventArgs e)
		{
			profileName = tbProfileName.Text;

			forAllAdapters = rbAllAdapter.Checked;

			PAspect myPAspect;
			PFeature myPFeature;
			PProperty myPProperty;

			// Only one caste is added, so the tree has a single root branch below the profile.
			Profile personalProfile = new Profile(profileName,VELVIVEX.APM.Foundation.EventType.ProfilesMenu,"This profile is for "+currentAspect.name);

			if (forAllAdapters == true)
			{
				PCaste myPCaste;
				PAdapter myPAdapter;

				myPCaste= new PCaste(currentAspect.Adapter.Caste.name);
				personalProfile.Add(myPCaste);

				// Each adapter in the caste gets its own PAdapter and PAspect, including the
				// adapter the dialog was opened from.
				foreach(Foundation.HAdapter adapter in currentAspect.Adapter.Caste.AdapterList)
				{
					myPAdapter = new PAdapter(adapter.name,myPCaste);
					myPCaste.Add(myPAdapter);
					
					myPAspect = new PAspect(currentAspect.name,myPAdapter);
					// since each adapter has their own copy of aspects, we have to loop through them finding the one we want
					foreach(Foundation.HAspect aAspect in adapter.AspectList)
					{
						// Names are compared case-insensitively. Every matching aspect adds
						// currentAspect's features again. An adapter with no match still gets an
						// empty PAspect at the Add below.
						if(aAspect.name.ToLower().Equals(currentAspect.name.ToLower()))
						{
							// The features come from currentAspect, not from aAspect, so every
							// adapter stores the same values.
							foreach(Foundation.Feature aFeature in currentAspect.SAspect.Features)
							{
								myPFeature = new PFeature(aFeature.name,myPAspect);
								foreach(Foundation.IWriteable sProperty in aFeature.Writeables)
								{
									// Each property stores the writeable's requested value. For
									// example, three features with two writeables each give six
									// PProperty entries per adapter.
									myPProperty = new PProperty(sProperty.name,sProperty.GetRequestedValue(),myPFeature);
									myPFeature.Add(myPProperty);
								}
								myPAspect.Add(myPFeature);
							}
						}
					}
					myPAdapter.Add(myPAspect);
				}
			}
			else
			{
				PCaste myPCaste;
				PAdapter myPAdapter;

				myPCaste= new PCaste(currentAspect.Adapter.Caste.name);
				personalProfile.Add(myPCaste);

				// Only the adapter that owns currentAspect is stored.
				myPAdapter = new PAdapter(currentAspect.Adapter.name,myPCaste);
				myPCaste.Add(myPAdapter);
				
				myPAspect = new PAspect(currentAspect.name,myPAdapter);
				foreach(Foundation.Feature aFeature in currentAspect.SAspect.Features)
				{
					myPFeature = new PFeature(aFeature.name,myPAspect);
					foreach(Foundation.IWriteable sProperty in aFeature.Writeables)
					{
						myPProperty = new PProperty(sProperty.name,sProperty.GetRequestedValue(),myPFeature);
						myPFeature.Add(myPProperty);
					}
					myPAspect.Add(myPFeature);
				}
				myPAdapter.Add(myPAspect);
			}
			
			// The profile is added before UpdateList, so the refreshed list includes it.
			myPM.refProfileManager.AddProfile(personalProfile);
			this.myPM.UpdateList();

			// Setting DialogResult closes the modal dialog. The caller can then read profileName
			// and forAllAdapters.
			this.DialogResult = DialogResult.OK;
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			// Close ends the modal dialog without an OK result. profileName and forAllAdapters
			// keep their values from before the dialog opened.
			this.Close();
		}

		#endregion

		private void btnPM_Click(object sender, System.EventArgs e)
		{
			// These fixed size and position values are set again on every click, replacing the
			// manager's own layout.
			myPM.Size = new Size(440,550);
			myPM.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			// The manager opens as a modal child of this dialog. Profiles added or removed there
			// change profileList, which the next name edit checks against.
			myPM.ShowDialog(this);
		}

		//  Make sure the name is unique!
		private void tbProfileName_TextChanged(object sender, System.EventArgs e)
		{
			// This check also runs during InitializeComponent, before myPM is set.
			if (myPM == null) return;

			// Only a later text change runs this check again, so a profile added through btnPM
			// does not disable Save until the name is edited.
			foreach (Profile prf in myPM.profileList)
			{
				// The comparison ignores case. Save stays disabled while the name matches.
				if (prf.Name.ToLower().Equals(tbProfileName.Text.ToLower()))
				{
					btnSave.Enabled = false;
					return;
				}
			}
			// Reached when no profile matches. An empty name also passes unless an existing
			// profile has an empty name.
			btnSave.Enabled = true;
		}

		private Icon GetBrandingIcon(System.Resources.ResourceManager resources)
		{
			Icon icon = null;
			try 
			{
				// This uses the process's current directory, not the program's folder. A file
				// found there takes precedence over the embedded icon.
				string brandingIconFile = System.Environment.CurrentDirectory 
						+ "\\" + BRANDING_ICON_FILE_NAME;

				if (System.IO.File.Exists(brandingIconFile))
				{
					icon = new Icon(brandingIconFile);
				}
				else if (resources != null) 
				{
					// "$this.Icon" is the key the Windows Forms designer uses for a form's icon. A
					// missing key yields null.
					icon = (Icon) resources.GetObject("$this.Icon");
				}
			} 
			catch (System.Exception e)
			{
				Services.Exception( e );
			}
			// This is null when neither source yields an icon or loading throws.
			return icon;
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.lbSubTitle = new System.Windows.Forms.Label();
			this.lbAspect = new System.Windows.Forms.Label();
			this.rbThisAdapter = new System.Windows.Forms.RadioButton();
			this.rbAllAdapter = new System.Windows.Forms.RadioButton();
			this.lbProfileName = new System.Windows.Forms.Label();
			this.tbProfileName = new System.Windows.Forms.TextBox();
			this.btnSave = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnPM = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lbSubTitle
			// 
			this.lbSubTitle.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lbSubTitle.Location = new System.Drawing.Point(32, 24);
			this.lbSubTitle.Name = "lbSubTitle";
			this.lbSubTitle.Size = new System.Drawing.Size(312, 23);
			this.lbSubTitle.TabIndex = 0;
			this.lbSubTitle.Text = "This profile will store the current settings for:";
			// 
			// lbAspect
			// 
			this.lbAspect.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lbAspect.Location = new System.Drawing.Point(40, 64);
			this.lbAspect.Name = "lbAspect";
			this.lbAspect.Size = new System.Drawing.Size(100, 23);
			this.lbAspect.TabIndex = 1;
			this.lbAspect.Text = "3D";
			// 
			// rbThisAdapter
			// 
			this.rbThisAdapter.Checked = true;
			this.rbThisAdapter.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.rbThisAdapter.Location = new System.Drawing.Point(192, 56);
			this.rbThisAdapter.Name = "rbThisAdapter";
			this.rbThisAdapter.Size = new System.Drawing.Size(160, 24);
			this.rbThisAdapter.TabIndex = 2;
			this.rbThisAdapter.TabStop = true;
			this.rbThisAdapter.Text = "for this adapter only";
			// 
			// rbAllAdapter
			// 
			this.rbAllAdapter.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.rbAllAdapter.Location = new System.Drawing.Point(192, 80);
			this.rbAllAdapter.Name = "rbAllAdapter";
			this.rbAllAdapter.Size = new System.Drawing.Size(152, 24);
			this.rbAllAdapter.TabIndex = 3;
			this.rbAllAdapter.Text = "for all active adapters";
			// 
			// lbProfileName
			// 
			this.lbProfileName.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lbProfileName.Location = new System.Drawing.Point(32, 112);
			this.lbProfileName.Name = "lbProfileName";
			this.lbProfileName.Size = new System.Drawing.Size(320, 23);
			this.lbProfileName.TabIndex = 4;
			this.lbProfileName.Text = "Enter a profile name:";
			// 
			// tbProfileName
			// 
			this.tbProfileName.Location = new System.Drawing.Point(32, 136);
			this.tbProfileName.Name = "tbProfileName";
			this.tbProfileName.Size = new System.Drawing.Size(296, 20);
			this.tbProfileName.TabIndex = 5;
			this.tbProfileName.Text = "Quake III Arena";
			this.tbProfileName.TextChanged += new System.EventHandler(this.tbProfileName_TextChanged);
			// 
			// btnSave
			// 
			this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnSave.Location = new System.Drawing.Point(32, 176);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(75, 23);
			this.btnSave.TabIndex = 6;
			this.btnSave.Text = "Save";
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnCancel.Location = new System.Drawing.Point(128, 176);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 7;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnPM
			// 
			this.btnPM.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnPM.Location = new System.Drawing.Point(224, 176);
			this.btnPM.Name = "btnPM";
			this.btnPM.Size = new System.Drawing.Size(104, 23);
			this.btnPM.TabIndex = 8;
			this.btnPM.Text = "Profile Manager...";
			this.btnPM.Click += new System.EventHandler(this.btnPM_Click);
			// 
			// SaveProfile
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ClientSize = new System.Drawing.Size(352, 214);
			this.Controls.Add(this.btnPM);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnSave);
			this.Controls.Add(this.tbProfileName);
			this.Controls.Add(this.lbProfileName);
			this.Controls.Add(this.rbAllAdapter);
			this.Controls.Add(this.rbThisAdapter);
			this.Controls.Add(this.lbAspect);
			this.Controls.Add(this.lbSubTitle);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SaveProfile";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Save a Profile";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion


	}
}
