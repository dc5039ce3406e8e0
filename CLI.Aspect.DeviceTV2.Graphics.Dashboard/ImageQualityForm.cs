/*
 * A WinForms user control edits a TV output's image-quality settings: a flicker-removal trackbar
 * and composite and S-Video sharpness combo boxes, backed by an SDeviceTV2 structure read from an
 * IDBAspect. Show(node) takes the aspect from the node's root, subscribes once to its
 * ValueChanges, and either shows a disconnected notice or fills the controls from the structure.
 * Hide(node) and Dispose both go through Reset, which unsubscribes and clears the aspect and
 * structure references. Each user edit sets a Requested field and pushes the whole structure back
 * through IAspect.Put. Incoming notifications replace the local structure only when it is newer,
 * and they repopulate the controls only while changingValues is false.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;

using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using DB = VELVIVEX.CLI.Component.Dashboard.Shared.DBUI;
using VELVIVEX.CLI.Aspect.DeviceTV2.Graphics.Shared;
using VELVIVEX.CLI.Aspect.DeviceProperty2.Graphics.Shared;

using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.DeviceTV2.Graphics.Dashboard
{
	/// <summary>TV Image Quality Controls.</summary>
	internal sealed class ImageQualityForm : UserControl
	{
		/// <summary>
		/// Serves as the control's Name and as the object name in every ObjectDisposedException
		/// this class throws.
		/// </summary>
		private const string FORM_NAME = "ImageQualityForm";

		#region Instance Variables

		/// <summary>
		/// Supplies the tooltip texts and combo item texts; it is read during construction and by
		/// the list builders.
		/// </summary>
		private StringHolder		stringHolder;
		
		/// <summary>
		/// Working copy of the device structure. It is null after Reset, or when the aspect holds
		/// another type, and every writer checks for null and skips.
		/// </summary>
		private SDeviceTV2	sDeviceTV2;
		
		private IDBAspect	iDBAspect;
		/// <summary>
		/// True while this form is subscribed to iDBAspect.ValueChanges; it prevents a second
		/// subscription and gates whether notifications touch the UI.
		/// </summary>
		private bool		showing;
		/// <summary>
		/// Set at construction and after each newer, connected notification; AdjustmentChanged
		/// applies a value only while it is true and then clears it.
		/// </summary>
		private bool		notified;
		/// <summary>
		/// Set by AdjustmentChangedStart on mouse down or navigation key down, and cleared by each
		/// AdjustmentSet; while it is true, notifications do not run PopulateUI.
		/// </summary>
		private bool		changingValues;

		/// <summary>
		/// One delegate instance, created in the constructor and used for both += and -= in
		/// EnableAspectNotification.
		/// </summary>
		private readonly NotifyCCAA	tvNotifyAspectValueChanges;

		/// <summary>
		/// Set once in Dispose; the entry points and handlers throw ObjectDisposedException after
		/// that.
		/// </summary>
		private bool disposed;

		private System.Windows.Forms.PictureBox pictureBoxSDTV;
		private System.Windows.Forms.GroupBox groupBoxTVImageQuality;
		private System.Windows.Forms.TrackBar trackBarFlickerRemoval;
		private System.Windows.Forms.Label lblCompositeSharp;
		private System.Windows.Forms.ComboBox comboBoxCompositeSharp;
		private System.Windows.Forms.Label lblSVideoSharp;
		private System.Windows.Forms.ComboBox comboBoxSVideoSharp;
		private System.Windows.Forms.GroupBox gpBoxDisconnected;
		private System.Windows.Forms.Label labelDisconnectMsg;
		private System.Windows.Forms.Label lblFlickerRemoval;
		private System.Windows.Forms.Label lblFlickerRemovalMinus;
		private System.Windows.Forms.Label lblFlickerRemovalPlus;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components;
		
		#endregion

		/// <summary>
		/// Order matters here: controls must exist before the Fill methods run, stringHolder must
		/// be set before the lists and tooltips read it, and the handlers are attached only after
		/// the combos are filled.
		/// </summary>
		internal ImageQualityForm( DB_DeviceTV2ControlArgs args )
		{
			if( args == null || args.AreFieldsNull() )
			{
				Services.LogError( "Null Parameters: " );
				throw new ArgumentNullException( "Null Parameters: " );
			}

			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Must be assigned before FillCompositeSharpness, FillSVideoSharpness and
			// InitToolTips, which all read it.
			this.stringHolder = args.stringHolder;

			this.iDBAspect = args.iDBAspect;
			// The as-cast yields null when the aspect does not hold an SDeviceTV2.
			this.sDeviceTV2 = this.iDBAspect.SAspect as SDeviceTV2;
			this.showing = false;
			this.notified = true;
			this.changingValues = false;

			this.disposed = false;

			//
			// Initialize Composite Sharpness
			//
			FillCompositeSharpness();

			//
			// Initialize SVideo Sharpness
			//
			FillSVideoSharpness();
			
			//
			// Cannibalized call to InitializeComponent
			//
			InitToolTips();
			// The fills above run before this point, so their selection changes reach no handler
			// and send nothing to the device.
			InitEvents();
			
			// 
			// Subscribe For Notifications
			// 
			this.tvNotifyAspectValueChanges = new NotifyCCAA( this.AspectValueChanges );

			// Make the Transparent color on the picture = YELLOW =================
			(this.pictureBoxSDTV.Image as Bitmap).MakeTransparent(Color.Yellow);

			//
			// Reskin Image
			//
			DB.IDBForm.ReSkinPictureBox(this.pictureBoxSDTV);

			//
			// Display form in panel by default
			//
			this.Dock = DockStyle.Fill;
			
			// Control.Hide; the page stays hidden until Show(node) is called.
			this.Hide();
		}

		#region Function Called By Component
		// ----------------------------------------------------------------------------
		// Function Called from Component
		// ----------------------------------------------------------------------------
		/// <summary>
		/// 
		/// </summary>
		/// <param name="nodeToShow"></param>
		internal void Show( IDBTreeNodeLeaf nodeToShow )
		{
			// Show replaces iDBAspect with the node's aspect and reloads sDeviceTV2 from it, so the
			// page shows the structure of the node being shown.
			if( this.disposed)
				throw new System.ObjectDisposedException( FORM_NAME );

			if( nodeToShow == null )
				Services.ReportNullArgumentAndThrowException( "nodeToShow" );
			
			// Get new pointer for DBAspect from the node
			this.iDBAspect = nodeToShow.Root.IDBAspect;
			this.sDeviceTV2 = this.iDBAspect.SAspect as SDeviceTV2;

			// Control.Show makes the page visible before the connection state decides what it
			// displays.
			Show();

			// Only the first Show after construction or Reset subscribes, so repeated Show calls
			// do not attach the handler twice.
			if( showing == false )
			{
				showing = true;
				EnableAspectNotification( showing, iDBAspect );
			}

			// Neither branch runs when sDeviceTV2 is null, as when the aspect holds another type,
			// so the page shows without the disconnect notice or fresh values.
			if ( this.sDeviceTV2 != null && DeviceProperty2State.Connected != this.sDeviceTV2.DeviceInfo.DisplayState )
			{
				// The notice is drawn over the settings, and the controls keep whatever values
				// they held before.
				ShowDisconnectedGroupBox( true );
			}
			else if( this.sDeviceTV2 != null && DeviceProperty2State.Connected == this.sDeviceTV2.DeviceInfo.DisplayState )
			{
				ShowDisconnectedGroupBox( false );
				// Controls are filled only when the display reports Connected.
				PopulateUI();
			}

		}

		// ----------------------------------------------------------------------------
		/// <summary>
		/// 
		/// </summary>
		/// <param name="nodeToHide"></param>
		internal void Hide( IDBTreeNodeLeaf nodeToHide )
		{
			// Reset clears both references; a later Show takes them again from its node.
			if(this.disposed)
				throw new System.ObjectDisposedException( FORM_NAME );

			if( nodeToHide == null )
				Services.ReportNullArgumentAndThrowException( "nodeToHide" );

			// The Node to Hide is the same node that shows this Picture
			Reset();
		}

		// ----------------------------------------------------------------------------
		/// <summary>
		/// 
		/// </summary>
		internal void SetToDefault()
		{
			if(this.disposed)
				throw new System.ObjectDisposedException( FORM_NAME );

			try
			{
				SDeviceTV2 sDevTV2 = this.sDeviceTV2;
				if( sDevTV2 != null)
				{
					// Notification is off while the defaults are written, so any ValueChanges
					// raised by this Put does not reach AspectValueChanges.
					EnableAspectNotification( false, this.iDBAspect );

					// Copies Default into Requested for four settings, including DotCrawl, which
					// has no control on this page. The controls themselves are not refreshed here.
					sDevTV2.ImageQuality.FlickerRemoval.Requested	= sDeviceTV2.ImageQuality.FlickerRemoval.Default;
					sDevTV2.ImageQuality.CompositeSharp.Requested	= sDeviceTV2.ImageQuality.CompositeSharp.Default;
					sDevTV2.ImageQuality.VideoSharp.Requested		= sDeviceTV2.ImageQuality.VideoSharp.Default;
					sDevTV2.ImageQuality.DotCrawl.Requested			= sDeviceTV2.ImageQuality.DotCrawl.Default;

					// The whole structure is sent at once, so all four defaults go out in one Put.
					sDevTV2.IAspect.Put( sDevTV2 );

					EnableAspectNotification( true, this.iDBAspect );
				}
				else
				{
					Services.LogError("Unable to set defaults for Adjustments page, SDeviceTV2 is null");
				}
			}
			catch( Exception err )
			{
				Services.Exception( err );
			}
		}

		#endregion

		/// <summary>Dispose of any resources still in use.</summary>
		/// <param name="disposing">true, if Dispose was called, false if from finalize.</param>
		protected sealed override void Dispose(bool disposing)
		{
			// The disposed flag makes a second Dispose call a no-op.
			if(!this.disposed)
			{
				this.disposed = true;

				try
				{
					if(disposing)
					{
						// Method called from Dispose()
						Reset();

						// Releases the designer container only on the explicit Dispose path.
						if (components != null)
						{
							components.Dispose();
							components = null;
						}
					}
					// else Method called from finalizer - do nothing
				}
				finally
				{
					base.Dispose(disposing);
				}
			}
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImageQualityForm));
			this.pictureBoxSDTV = new System.Windows.Forms.PictureBox();
			this.groupBoxTVImageQuality = new System.Windows.Forms.GroupBox();
			this.lblFlickerRemovalPlus = new System.Windows.Forms.Label();
			this.lblFlickerRemovalMinus = new System.Windows.Forms.Label();
			this.comboBoxSVideoSharp = new System.Windows.Forms.ComboBox();
			this.lblSVideoSharp = new System.Windows.Forms.Label();
			this.comboBoxCompositeSharp = new System.Windows.Forms.ComboBox();
			this.lblCompositeSharp = new System.Windows.Forms.Label();
			this.trackBarFlickerRemoval = new System.Windows.Forms.TrackBar();
			this.lblFlickerRemoval = new System.Windows.Forms.Label();
			this.gpBoxDisconnected = new System.Windows.Forms.GroupBox();
			this.labelDisconnectMsg = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxSDTV)).BeginInit();
			this.groupBoxTVImageQuality.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.trackBarFlickerRemoval)).BeginInit();
			this.gpBoxDisconnected.SuspendLayout();
			this.SuspendLayout();
			// 
			// pictureBoxSDTV
			// 
			resources.ApplyResources(this.pictureBoxSDTV, "pictureBoxSDTV");
			this.pictureBoxSDTV.Name = "pictureBoxSDTV";
			this.pictureBoxSDTV.TabStop = false;
			// 
			// groupBoxTVImageQuality
			// 
			this.groupBoxTVImageQuality.Controls.Add(this.lblFlickerRemovalPlus);
			this.groupBoxTVImageQuality.Controls.Add(this.lblFlickerRemovalMinus);
			this.groupBoxTVImageQuality.Controls.Add(this.comboBoxSVideoSharp);
			this.groupBoxTVImageQuality.Controls.Add(this.lblSVideoSharp);
			this.groupBoxTVImageQuality.Controls.Add(this.comboBoxCompositeSharp);
			this.groupBoxTVImageQuality.Controls.Add(this.lblCompositeSharp);
			this.groupBoxTVImageQuality.Controls.Add(this.trackBarFlickerRemoval);
			this.groupBoxTVImageQuality.Controls.Add(this.lblFlickerRemoval);
			this.groupBoxTVImageQuality.FlatStyle = System.Windows.Forms.FlatStyle.System;
			resources.ApplyResources(this.groupBoxTVImageQuality, "groupBoxTVImageQuality");
			this.groupBoxTVImageQuality.Name = "groupBoxTVImageQuality";
			this.groupBoxTVImageQuality.TabStop = false;
			// 
			// lblFlickerRemovalPlus
			// 
			this.lblFlickerRemovalPlus.FlatStyle = System.Windows.Forms.FlatStyle.System;
			resources.ApplyResources(this.lblFlickerRemovalPlus, "lblFlickerRemovalPlus");
			this.lblFlickerRemovalPlus.Name = "lblFlickerRemovalPlus";
			// 
			// lblFlickerRemovalMinus
			// 
			this.lblFlickerRemovalMinus.FlatStyle = System.Windows.Forms.FlatStyle.System;
			resources.ApplyResources(this.lblFlickerRemovalMinus, "lblFlickerRemovalMinus");
			this.lblFlickerRemovalMinus.Name = "lblFlickerRemovalMinus";
			// 
			// comboBoxSVideoSharp
			// 
			this.comboBoxSVideoSharp.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxSVideoSharp.DropDownWidth = 288;
			resources.ApplyResources(this.comboBoxSVideoSharp, "comboBoxSVideoSharp");
			this.comboBoxSVideoSharp.Name = "comboBoxSVideoSharp";
			// 
			// lblSVideoSharp
			// 
			this.lblSVideoSharp.FlatStyle = System.Windows.Forms.FlatStyle.System;
			resources.ApplyResources(this.lblSVideoSharp, "lblSVideoSharp");
			this.lblSVideoSharp.Name = "lblSVideoSharp";
			// 
			// comboBoxCompositeSharp
			// 
			this.comboBoxCompositeSharp.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxCompositeSharp.DropDownWidth = 288;
			resources.ApplyResources(this.comboBoxCompositeSharp, "comboBoxCompositeSharp");
			this.comboBoxCompositeSharp.Name = "comboBoxCompositeSharp";
			// 
			// lblCompositeSharp
			// 
			this.lblCompositeSharp.FlatStyle = System.Windows.Forms.FlatStyle.System;
			resources.ApplyResources(this.lblCompositeSharp, "lblCompositeSharp");
			this.lblCompositeSharp.Name = "lblCompositeSharp";
			// 
			// trackBarFlickerRemoval
			// 
			resources.ApplyResources(this.trackBarFlickerRemoval, "trackBarFlickerRemoval");
			this.trackBarFlickerRemoval.Maximum = 100;
			this.trackBarFlickerRemoval.Name = "trackBarFlickerRemoval";
			this.trackBarFlickerRemoval.TickStyle = System.Windows.Forms.TickStyle.None;
			// 
			// lblFlickerRemoval
			// 
			this.lblFlickerRemoval.FlatStyle = System.Windows.Forms.FlatStyle.System;
			resources.ApplyResources(this.lblFlickerRemoval, "lblFlickerRemoval");
			this.lblFlickerRemoval.Name = "lblFlickerRemoval";
			// 
			// gpBoxDisconnected
			// 
			this.gpBoxDisconnected.Controls.Add(this.labelDisconnectMsg);
			this.gpBoxDisconnected.FlatStyle = System.Windows.Forms.FlatStyle.System;
			resources.ApplyResources(this.gpBoxDisconnected, "gpBoxDisconnected");
			this.gpBoxDisconnected.Name = "gpBoxDisconnected";
			this.gpBoxDisconnected.TabStop = false;
			// 
			// labelDisconnectMsg
			// 
			this.labelDisconnectMsg.FlatStyle = System.Windows.Forms.FlatStyle.System;
			resources.ApplyResources(this.labelDisconnectMsg, "labelDisconnectMsg");
			this.labelDisconnectMsg.Name = "labelDisconnectMsg";
			// 
			// ImageQualityForm
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Controls.Add(this.gpBoxDisconnected);
			this.Controls.Add(this.groupBoxTVImageQuality);
			this.Controls.Add(this.pictureBoxSDTV);
			this.Name = FORM_NAME;
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxSDTV)).EndInit();
			this.groupBoxTVImageQuality.ResumeLayout(false);
			this.groupBoxTVImageQuality.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.trackBarFlickerRemoval)).EndInit();
			this.gpBoxDisconnected.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		#region Private Functions

		// ----------------------------------------------------------------------------
		/// <summary>
		/// 
		/// </summary>
		private void Reset()
		{
			// Hides the control before dropping the references, so no visible page is left bound
			// to a null structure.
			Hide();

			this.sDeviceTV2 = null;
			// Keeps the aspect so that it can still be unsubscribed after the field is cleared.
			IDBAspect localVar = this.iDBAspect;
			this.iDBAspect = null;
			// we no longer own the stringholder, do not delete it
			if( this.showing == true )
			{
				// The flag is cleared first, so the next Show subscribes again.
				this.showing = false;
				EnableAspectNotification( this.showing, localVar ) ;
			}
		}

		// ----------------------------------------------------------------------------
		private void InitToolTips()
		{
			// Each control gets its tooltip text from stringHolder.
			DB.IDBForm.AddToolTip( this.trackBarFlickerRemoval, this.stringHolder.GetFlickerRemovalToolTip() );
			DB.IDBForm.AddToolTip( this.comboBoxCompositeSharp, this.stringHolder.GetCompositeSharpToolTip() );
			DB.IDBForm.AddToolTip( this.comboBoxSVideoSharp, this.stringHolder.GetSVideoSharpToolTip() );
		}

		// ----------------------------------------------------------------------------
		/// <summary>
		/// 
		/// </summary>
		private void FillSVideoSharpness()
		{
			try
			{
				// Restores the previous selection after refilling; at construction this is -1,
				// which leaves nothing selected.
				int	oldIndex = this.comboBoxSVideoSharp.SelectedIndex;
				this.comboBoxSVideoSharp.BeginUpdate();
				this.comboBoxSVideoSharp.Items.Clear();

				ArrayList strSVSList = new ArrayList();
				GetSVideoSharpnessList( ref strSVSList );
				for ( int i = 0; i < strSVSList.Count; i++ )
				{
					// The item index is the value written to VideoSharp.Requested: 0 Less, 1
					// Standard, 2 More, 3 BlackAndWhite.
					this.comboBoxSVideoSharp.Items.Add( strSVSList[i] );
				}

				this.comboBoxSVideoSharp.SelectedIndex = oldIndex;
				this.comboBoxSVideoSharp.EndUpdate();
			}
			catch( Exception err )
			{
				Services.Exception( err );
			}
		}

		// ---------------------------------------------------------------------------
		/// <summary>
		/// This function fills the combo box for Composite sharpness.
		/// </summary>
		/// ---------------------------------------------------------------------------
		private void FillCompositeSharpness()
		{
			try
			{
				// Same pattern as FillSVideoSharpness, keeping the prior selection across the
				// refill.
				int	oldIndex = this.comboBoxCompositeSharp.SelectedIndex;
				this.comboBoxCompositeSharp.BeginUpdate();
				this.comboBoxCompositeSharp.Items.Clear();

				ArrayList strCSList = new ArrayList();
				GetCompositeSharpnessList( ref strCSList );
				for ( int i = 0; i < strCSList.Count; i++ )
				{
					// The index maps to CompositeSharp.Requested: 0 Less, 1 Standard, 2 More, 3
					// Maximum, 4 BlackAndWhite. So index 3 means Maximum here but BlackAndWhite
					// for S-Video.
					this.comboBoxCompositeSharp.Items.Add( strCSList[i] );
				}

				this.comboBoxCompositeSharp.SelectedIndex = oldIndex;
				this.comboBoxCompositeSharp.EndUpdate();
			}
			catch( Exception err )
			{
				Services.Exception( err );
			}
		}

		/// <summary>
		/// This function retrieves the string list from the string Holder 
		/// </summary>
		/// <param name="strCSList"></param>
		private void GetCompositeSharpnessList( ref ArrayList strCSList )
		{
			// The list is cleared first, so the order of the Add calls alone sets each entry's
			// index.
			strCSList.Clear();
			strCSList.Add( stringHolder.lblLess.Text );
			strCSList.Add( stringHolder.lblStandard.Text );
			strCSList.Add( stringHolder.lblMore.Text );
			strCSList.Add( stringHolder.lblMaximum.Text );
			strCSList.Add( stringHolder.lblBlackAndWhite.Text );
		}

		/// <summary>
		/// </summary>
		/// <param name="strSVSList"></param>
		private void GetSVideoSharpnessList( ref ArrayList strSVSList )
		{
			// This list has no Maximum entry, so it has four entries where the composite list has
			// five.
			strSVSList.Clear();
			strSVSList.Add( stringHolder.lblLess.Text );
			strSVSList.Add( stringHolder.lblStandard.Text );
			strSVSList.Add( stringHolder.lblMore.Text );
			strSVSList.Add( stringHolder.lblBlackAndWhite.Text );
		}

		/// <summary>
		/// This function gets dot crawl list of string holder.
		/// </summary>
		/// <param name="strDotCrawlList">the passing dot crawl list</param>
		/// <returns>dot crawl list from string holder</returns>
		private ArrayList GetDotCrawlList( ref ArrayList strDotCrawlList )
		{
			// Fills two entries, 0 Standard and 1 Frozen, and returns the same list it was given.
			strDotCrawlList.Clear();
			strDotCrawlList.Add( stringHolder.lblStandard.Text );
			strDotCrawlList.Add( stringHolder.lblFrozen.Text );
			return strDotCrawlList;
		}

		/// <summary>
		/// This function is used for initialize some events.
		/// </summary>
		private void InitEvents()
		{
			// Keyboard edits follow a start, step, end pattern: KeyDown marks the start and KeyUp
			// writes the value.
			this.trackBarFlickerRemoval.KeyPress		+= new KeyPressEventHandler(this.trackBarFlickerRemoval_KeyPress);
			this.trackBarFlickerRemoval.KeyUp			+= new KeyEventHandler(this.trackBarFlickerRemoval_KeyUp);
			this.trackBarFlickerRemoval.KeyDown			+= new KeyEventHandler(this.trackBarFlickerRemoval_KeyDown);

			// Scroll and MouseUp both write the value; MouseDown only marks the start of an
			// adjustment.
			this.trackBarFlickerRemoval.Scroll			+= new EventHandler(this.trackBarFlickerRemoval_Scroll);
			this.trackBarFlickerRemoval.MouseUp			+= new MouseEventHandler(this.trackBarFlickerRemoval_MouseUp);
			this.trackBarFlickerRemoval.MouseDown		+= new MouseEventHandler(this.trackBarFlickerRemoval_MouseDown);

			// Each combo passes its selected index straight through as the Requested value.
			this.comboBoxCompositeSharp.SelectedIndexChanged += new EventHandler(this.comboBoxCompositeSharp_SelectedIndexChanged);
			this.comboBoxSVideoSharp.SelectedIndexChanged += new EventHandler(this.comboBoxSVideoSharp_SelectedIndexChanged);
		}

		// ---------------------------------------------------------------------------
		/// <summary>
		/// 
		/// </summary>
		/// <param name="sender">the sender,</param>
		/// <param name="e">the EventArgs</param>
		/// ---------------------------------------------------------------------------
		private void trackBarFlickerRemoval_KeyDown( object sender, KeyEventArgs e )
		{
			// Only the six navigation keys that move the slider mark the start of an adjustment.
			if( e.KeyCode == Keys.Up || e.KeyCode == Keys.Right ||
				e.KeyCode == Keys.Down || e.KeyCode == Keys.Left ||
				e.KeyCode == Keys.Home || e.KeyCode == Keys.End )
			{
				this.AdjustmentChangedStart();
			}
		}

		// ---------------------------------------------------------------------------
		/// <summary>
		/// 
		/// </summary>
		/// <param name="sender">the sender,</param>
		/// <param name="e">the EventArgs</param>
		/// ---------------------------------------------------------------------------
		private void trackBarFlickerRemoval_KeyPress( object sender, KeyPressEventArgs e )
		{
			// Converts the typed character to a string and compares it with the names of six Keys
			// members; on a match the value is written, as on Scroll.
			string strKeys = e.KeyChar.ToString();

			if( strKeys == Keys.Up.ToString() || 
				strKeys == Keys.Right.ToString() ||
				strKeys == Keys.Down.ToString() || 
				strKeys == Keys.Left.ToString() ||
				strKeys == Keys.Home.ToString() || 
				strKeys == Keys.End.ToString() )
			{
				this.trackBarFlickerRemoval_Scroll( sender,e );
			}
		}

		// ---------------------------------------------------------------------------
		/// <summary>
		/// 
		/// </summary>
		/// <param name="sender">the sender,</param>
		/// <param name="e">the EventArgs</param>
		/// ---------------------------------------------------------------------------
		private void trackBarFlickerRemoval_KeyUp( object sender, KeyEventArgs e )
		{
			if( e.KeyCode == Keys.Up || e.KeyCode == Keys.Right ||
				e.KeyCode == Keys.Down || e.KeyCode == Keys.Left ||
				e.KeyCode == Keys.Home || e.KeyCode == Keys.End )
			{
				// The key release writes the final slider value and clears changingValues.
				this.AdjustmentSet( AdjustmentType.FlickerRemoval, trackBarFlickerRemoval.Value ); 
			}
		}

		// ---------------------------------------------------------------------------
		/// <summary>
		/// 
		/// </summary>
		/// <param name="sender">the sender,</param>
		/// <param name="e">the EventArgs</param>
		/// ---------------------------------------------------------------------------
		private void trackBarFlickerRemoval_Scroll( object sender, EventArgs e )
		{
			// Scroll fires at each step of a drag, so every step writes and Puts the structure and
			// clears changingValues.
			this.AdjustmentSet( AdjustmentType.FlickerRemoval, trackBarFlickerRemoval.Value );
		}

		// ---------------------------------------------------------------------------
		/// <summary>
		/// 
		/// </summary>
		/// <param name="sender">the sender,</param>
		/// <param name="e">the MouseEventArgs</param>
		/// ---------------------------------------------------------------------------
		private void trackBarFlickerRemoval_MouseDown( object sender, System.Windows.Forms.MouseEventArgs e )
		{
			// Marks the start of a drag, so notifications that arrive before the first write do
			// not reset the slider.
			this.AdjustmentChangedStart();
		}

		// ---------------------------------------------------------------------------
		/// <summary>
		/// 
		/// </summary>
		/// <param name="sender">the sender,</param>
		/// <param name="e">the MouseEventArgs</param>
		/// ---------------------------------------------------------------------------
		private void trackBarFlickerRemoval_MouseUp( object sender, System.Windows.Forms.MouseEventArgs e )
		{
			// Writes the value where the drag ended, even if Scroll has already sent it.
			this.AdjustmentSet( AdjustmentType.FlickerRemoval, trackBarFlickerRemoval.Value );
		}

		// ---------------------------------------------------------------------------
		/// <summary>
		/// 
		/// </summary>
		/// <param name="sender">the sender,</param>
		/// <param name="e">the EventArgs</param>
		/// ---------------------------------------------------------------------------
		private void comboBoxCompositeSharp_SelectedIndexChanged( object sender, EventArgs e )
		{
			// For example, selecting "Maximum" (index 3) sets CompositeSharp.Requested to 3.
			this.ComboBoxSelectedIndexChanged( ComboBoxType.CompositeSharpness, comboBoxCompositeSharp.SelectedIndex );
		}

		// ---------------------------------------------------------------------------
		/// <summary>
		/// 
		/// </summary>
		/// <param name="sender">the sender,</param>
		/// <param name="e">the EventArgs</param>
		/// ---------------------------------------------------------------------------
		private void comboBoxSVideoSharp_SelectedIndexChanged( object sender, EventArgs e )
		{
			this.ComboBoxSelectedIndexChanged( ComboBoxType.SVideoSharpness, comboBoxSVideoSharp.SelectedIndex );
		}

		// ---------------------------------------------------------------------------
		/// <summary>
		/// 
		/// </summary>
		private void AdjustmentChangedStart()
		{
			// Only sets the flag; nothing is sent to the device until AdjustmentSet runs.
			if( this.disposed)
				throw new System.ObjectDisposedException( FORM_NAME );

			// User has grabbed the trackBar.
			// Changing values up to notification of the Structure having
			// new value(s).
			this.changingValues = true;
		}

		// ---------------------------------------------------------------------------
		/// <summary>
		/// 
		/// </summary>
		private void AdjustmentChanged( AdjustmentType adjType, int val )
		{
			// if called by the trackbar event mouse_click, then 
			//  set slider value and send to drive
			// if called by the notify.changevent, then set the slider value
			//  and reset the notification flag to true.

			if( this.disposed)
				throw new System.ObjectDisposedException( FORM_NAME );

			// Applies the value only once per notification; the next newer, connected notification
			// sets notified again.
			if( notified == true )
			{
				SetAdjustmentValue( adjType, val );
				notified = false;
			}
		}

		// ---------------------------------------------------------------------------
		/// <summary>
		/// 
		/// </summary>
		private void AdjustmentSet( AdjustmentType eAdjustmentType, int val )
		{
			// Called when the value changes
			if( this.disposed)
				throw new System.ObjectDisposedException( FORM_NAME );

			try
			{
				// SetAdjustmentValue handles its own exceptions, and this catch covers anything
				// outside them.
				SetAdjustmentValue( eAdjustmentType, val );
			}
			catch( Exception err )
			{
				Services.Exception( err );
			}
			// Runs after the catch, so changingValues is cleared even when the write fails.
			this.changingValues = false;
		}

		// ---------------------------------------------------------------------------
		/// <summary>
		/// 
		/// </summary>
		private void SetAdjustmentValue( AdjustmentType adjType, int val )
		{
			// Taking a local copy means the switch and the Put act on one structure, even if a
			// notification replaces the field in between.
			SDeviceTV2 sDevTV2 = this.sDeviceTV2;
			try
			{
				if( sDevTV2 != null)
				{
					switch( adjType )
					{
						case AdjustmentType.Contrast:
							sDevTV2.ImageQuality.Contrast.Requested = val;
							break;
						case AdjustmentType.Saturation:
							sDevTV2.ImageQuality.Saturation.Requested = val;
							break;
						case AdjustmentType.FlickerRemoval:
							sDevTV2.ImageQuality.FlickerRemoval.Requested = val;
							break;
						default:
							// An unmapped type throws before Put, so nothing is sent; the catch
							// below logs the error.
							throw new Exception("Unknown Trackbar type!");
					}
					// Put sends the whole structure, not just the field that changed.
					sDevTV2.IAspect.Put( sDevTV2 );
				}
			}
			catch( Exception err )
			{
				Services.Exception( err );
			}
		}

		// ---------------------------------------------------------------------------
		/// <summary>
		/// 
		/// </summary>
		private void ComboBoxSelectedIndexChanged( ComboBoxType comboBoxType, int iValue )
		{
			// Same local-copy pattern as SetAdjustmentValue.
			SDeviceTV2 sDevTV2 = this.sDeviceTV2;
			try
			{
				if( sDevTV2 != null)
				{
					switch ( comboBoxType )
					{
						case ComboBoxType.CompositeSharpness:
							sDevTV2.ImageQuality.CompositeSharp.Requested = iValue;
							break;
						case ComboBoxType.DotCrawl:
							sDevTV2.ImageQuality.DotCrawl.Requested = iValue;
							break;
						case ComboBoxType.SVideoSharpness:
							sDevTV2.ImageQuality.VideoSharp.Requested = iValue;
							break;
						default:
							// The throw skips the Put, and the catch below logs it.
							throw new Exception("Unknown ComboBox type!");
					}
					sDevTV2.IAspect.Put( sDevTV2 );
				}
			}
			catch( Exception err )
			{
				Services.Exception( err );
			}
		}

		// ---------------------------------------------------------------------------
		/// <summary>
		/// 
		/// </summary>
		private void PopulateUI()
		{
			// Expects sDeviceTV2 to be non-null; both callers reach here only after checking or
			// assigning it.
			if( this.disposed)
				throw new System.ObjectDisposedException( FORM_NAME );

			try
			{
				// Maximum and Minimum are set before Value. If Requested lies outside
				// MinValue..MaxValue, the Value setter throws and the catch skips every later
				// update.
				this.trackBarFlickerRemoval.Maximum = this.sDeviceTV2.ImageQuality.FlickerRemoval.MaxValue;
				this.trackBarFlickerRemoval.Minimum = this.sDeviceTV2.ImageQuality.FlickerRemoval.MinValue;
				this.trackBarFlickerRemoval.Value = this.sDeviceTV2.ImageQuality.FlickerRemoval.Requested;

				if( this.sDeviceTV2.ImageQuality.CompositeSharp.Adjustable == true )
				{
					// Setting SelectedIndex to a new index fires SelectedIndexChanged, which
					// writes the same value back through Put.
					this.comboBoxCompositeSharp.SelectedIndex = this.sDeviceTV2.ImageQuality.CompositeSharp.Requested;

					this.comboBoxCompositeSharp.Visible = true;
					this.lblCompositeSharp.Visible = true;
				}
				else
				{
					// A setting that cannot be adjusted hides both its combo and its label, and
					// its selection is left unchanged.
					this.comboBoxCompositeSharp.Visible = false;
					this.lblCompositeSharp.Visible = false;
				}

				if( this.sDeviceTV2.ImageQuality.VideoSharp.Adjustable == true )
				{
					this.comboBoxSVideoSharp.SelectedIndex = this.sDeviceTV2.ImageQuality.VideoSharp.Requested;

					this.comboBoxSVideoSharp.Visible = true;
					this.lblSVideoSharp.Visible = true;
				}
				else
				{
					this.comboBoxSVideoSharp.Visible = false;
					this.lblSVideoSharp.Visible = false;
				}

				// The whole settings group is disabled while ScreenAdjustment.VideoMode.Requested
				// is true.
				this.groupBoxTVImageQuality.Enabled = !this.sDeviceTV2.ScreenAdjustment.VideoMode.Requested;
			}
			catch( Exception err )
			{
				Services.Exception( err );
			}
		}

		// ---------------------------------------------------------------------------
		/// <summary>
		/// 
		/// </summary>
		/// <param name="enable"></param>
		private void EnableAspectNotification( bool enable, IDBAspect myIDBAspect ) 
		{
			// Both Show and Reset pass a non-null aspect here, because they check or hold it
			// first.
			if( myIDBAspect == null )
				Services.ReportNullArgumentAndThrowException( "myIDBAspect" );

			if( enable == true )
			{
				// Attaches the stored delegate; calling this twice would attach it twice, which is
				// why callers check showing first.
				myIDBAspect.ValueChanges += this.tvNotifyAspectValueChanges;
			}
			else
			{
				myIDBAspect.ValueChanges -= this.tvNotifyAspectValueChanges;
			}
		}

		// ---------------------------------------------------------------------------
		/// <summary>
		/// To show/hide disconnected group box
		/// </summary>
		/// <param name="bShow">bool</param>
		/// ---------------------------------------------------------------------------
		private void ShowDisconnectedGroupBox( bool bShow )
		{
			try
			{
				if ( bShow == false )
				{
					gpBoxDisconnected.Visible = false;					
				}
				else
				{
					// Moving the box to the origin and bringing it to the front lets it cover the
					// settings group, which stays visible underneath.
					gpBoxDisconnected.Location = new Point(0, 0);
					gpBoxDisconnected.BringToFront();
					gpBoxDisconnected.Visible = true;
				}
			}
			catch ( Exception err )
			{
				Services.Exception( err );
			}
		}	
		
		// ---------------------------------------------------------------------------
		/// <summary>Function called by Notifying Structure.</summary>
		/// <param name="newSCCAA"></param>
		private void AspectValueChanges(INamed sender, SCCAA newSCCAA)
		{
			// The as-cast is taken before the disposed check, and a non-SAspect payload yields
			// null.
			SAspect	newSAspect = newSCCAA as SAspect;

			if( this.disposed)
				throw new System.ObjectDisposedException( FORM_NAME );

			if( newSAspect == null )
			{
				Services.ReportNullArgumentAndThrowException( "newSAspect" );
			}

			// But, Are we showing right now?
			if( this.showing == true )
			{
				// If so, Do you need to Update? _
				//   by comparing timestamps._
				try
				{
					// Cast SAspect to SDeviceTV2 structure type._
					SDeviceTV2 structureFromDBAspect = newSAspect as SDeviceTV2;

					// Compare the TimeStamp on the structure received_
					//  with the local time stamp._
					if( structureFromDBAspect == null )
					{
						// The payload was an SAspect but not an SDeviceTV2, so it is logged and
						// ignored.
						Services.LogError("Invalid SDeviceTV2");
					}
					else if( structureFromDBAspect.IsNewerThan( this.sDeviceTV2 ) )
					{
						// The aspect's SAspect is updated too, keeping the aspect and the form
						// pointing at the same structure.
						this.sDeviceTV2 = structureFromDBAspect;
						this.iDBAspect.SAspect = this.sDeviceTV2;

						// Follows the same connected-or-disconnected split as Show(node).
						if ( DeviceProperty2State.Connected != this.sDeviceTV2.DeviceInfo.DisplayState )
						{
							ShowDisconnectedGroupBox( true );
						}
						else if ( DeviceProperty2State.Connected == this.sDeviceTV2.DeviceInfo.DisplayState )
						{
							this.ShowDisconnectedGroupBox( false );
							
							// Skips repopulating while the user is adjusting the slider, so the
							// slider is not moved under the user.
							if( this.changingValues == false ) 
							{
								// Cool, so do the update. _
								PopulateUI();
							}
							
							// Set only on the connected path, so a disconnected update does not
							// re-arm AdjustmentChanged.
							this.notified = true;
						}
					}
				}
				catch( Exception err )
				{
					Services.Exception( err );
				}
			}
		}

		#endregion
	}
}
