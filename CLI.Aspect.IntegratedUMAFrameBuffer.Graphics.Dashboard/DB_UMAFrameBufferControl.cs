//<combine_exclude>
using System;

using System.Windows.Forms;

using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Aspect.IntegratedUMAFrameBuffer.Graphics.Shared;
using VELVIVEX.LOG.Foundation;


namespace VELVIVEX.CLI.Aspect.IntegratedUMAFrameBuffer.Graphics.Dashboard
{
//</combine_exclude>
  //<summary>
  //args for our DB_UMAFrameBufferControl control
  //</summary>
  internal sealed class DB_UMAFrameBufferControlArgs
  {
    /// <summary>
    /// All fields start null, so AreFieldsNull stays true until the caller fills all three.
    /// </summary>
    internal DB_UMAFrameBufferControlArgs()
    {
      stringHolder = null;
      DrawArea = null;
      iDBAspect = null;
    }

    //<summary>
    //check to see if any of our fields are null!
    //</summary>
    //<returns>true if any of our fields are null(bad) false otherwise!(good!)</returns>
    internal bool AreFieldsNull()
    {
      // Both control constructors reject args for which this returns true.
      return ( null == iDBAspect || null == DrawArea || null == stringHolder);
    }//end AreFieldsNull

    internal IDBAspect iDBAspect;
    internal Panel DrawArea;
    internal StringHolder stringHolder;
  }
  //<summary>
  //holds info about our UMAFrameBuffer controls
  //</summary>
  internal sealed class DB_UMAFrameBufferControl : DBControls
  {
    internal DB_UMAFrameBufferControl( DB_UMAFrameBufferControlArgs args_, string name_) : base ( name_)
    {
      // args_ or a field of args_ == null then ERROR!!
      if( null == args_ ||  args_.AreFieldsNull() )
      {
        LogMessages.LogError("Null Parameters: ");
        throw new ArgumentNullException("Null Parameters: ");
      }//end if

      umaFramBufferControlArgs = args_;
      umaFrameBufferForm = null;

    }//end constructor

    public override void Show( IDBTreeNodeLeaf nodeToShow_)
    {
      // The form is created and added to DrawArea on the first Show. Later calls reuse it.
      if(null == umaFrameBufferForm) 
      {
        umaFrameBufferForm = new UMAFrameBufferForm(umaFramBufferControlArgs);

        umaFramBufferControlArgs.DrawArea.Controls.Add(umaFrameBufferForm);
      }
      umaFrameBufferForm.Show(nodeToShow_);
    }

    public override void Hide(IDBTreeNodeLeaf nodeToHide_)
    {
      // A Hide before any Show does nothing.
      if(null != umaFrameBufferForm) 
      {
        umaFrameBufferForm.Hide(nodeToHide_);
      }
    }//end Hide

    public override void SetDefaults(IDBTreeNodeLeaf n_)
    {
      // The form exists only after the first Show, so restoring defaults relies on the page having
      // been shown.
      umaFrameBufferForm.SetToDefault();
    }//end SetDefaults

    #region DB uninitialization methods
    //<summary>
    //Performs work hidden from the interface! (destroy and dispose of UMA frame buffer form)
    //</summary>
    internal void Destroy_DB() 
    {
      if (null != umaFrameBufferForm)
      {
        // Dispose also removes the value-change handler if the form is still showing.
        umaFrameBufferForm.Dispose();
        umaFrameBufferForm = null;
      }

    }
    //<summary>
    //Cleanup this dll
    //</summary>
    internal static void Cleanup_DB()
    {
    }
    #endregion

    #region private members
    private DB_UMAFrameBufferControlArgs umaFramBufferControlArgs;
    private UMAFrameBufferForm           umaFrameBufferForm;
    #endregion
    
  }//end class DB_UMAFrameBufferControl
  //<summary>
  //a helper class to build the string holdes.
  //You must add UserControl objects to the form for the build system to tie-in the localized string tables.
  //</summary>
  internal sealed class StringHolder : System.Windows.Forms.UserControl
  {
    #region Member variables

    // Required designer variable.
    private System.ComponentModel.IContainer components;
    internal System.Windows.Forms.Label lblstrIntegratedUMAFrameBuffer;
    internal System.Windows.Forms.Label lblstrIntegratedUMAFrameBufferMenu;
    internal System.Windows.Forms.PictureBox pbBanner;
    internal System.Windows.Forms.ImageList imageList;
    internal System.Windows.Forms.Label lblstrTTIntegratedUMAFrameBufferSize;
    internal System.Windows.Forms.Label lblstrBannerText;

    #endregion

    internal StringHolder()
    {
      // Required for Windows.Forms Class Composition Designer support
      InitializeComponent();
      
      //Apply the settings from the .resx file.
      ResourceManagement.Foundation.Private.ResourceManager.ApplyResources(this);
		}//end constructor

    //<summary>
    // Clean up any resources being used.
    //</summary>
    protected override void Dispose(bool disposing_)
    {
      if( disposing_ )
      {
        if(components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose( disposing_ );
    }
    #region Component Designer generated code
    //<summary>
    //Required method for Designer support - do not modify
    //the contents of this method with the code editor.
    //</summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StringHolder));
      this.lblstrIntegratedUMAFrameBuffer = new System.Windows.Forms.Label();
      this.lblstrIntegratedUMAFrameBufferMenu = new System.Windows.Forms.Label();
      this.pbBanner = new System.Windows.Forms.PictureBox();
      this.imageList = new System.Windows.Forms.ImageList(this.components);
      this.lblstrBannerText = new System.Windows.Forms.Label();
      this.lblstrTTIntegratedUMAFrameBufferSize = new System.Windows.Forms.Label();
      ((System.ComponentModel.ISupportInitialize)(this.pbBanner)).BeginInit();
      this.SuspendLayout();
      // 
      // lblstrIntegratedUMAFrameBuffer
      // 
      resources.ApplyResources(this.lblstrIntegratedUMAFrameBuffer, "lblstrIntegratedUMAFrameBuffer");
      this.lblstrIntegratedUMAFrameBuffer.Name = "lblstrIntegratedUMAFrameBuffer";
      // 
      // lblstrIntegratedUMAFrameBufferMenu
      // 
      resources.ApplyResources(this.lblstrIntegratedUMAFrameBufferMenu, "lblstrIntegratedUMAFrameBufferMenu");
      this.lblstrIntegratedUMAFrameBufferMenu.Name = "lblstrIntegratedUMAFrameBufferMenu";
      // 
      // pbBanner
      // 
      resources.ApplyResources(this.pbBanner, "pbBanner");
      this.pbBanner.Name = "pbBanner";
      this.pbBanner.TabStop = false;
      // 
      // imageList
      // 
      this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
      this.imageList.TransparentColor = System.Drawing.Color.Transparent;
      this.imageList.Images.SetKeyName(0, "");
      // 
      // lblstrBannerText
      // 
      resources.ApplyResources(this.lblstrBannerText, "lblstrBannerText");
      this.lblstrBannerText.Name = "lblstrBannerText";
      // 
      // lblstrTTIntegratedUMAFrameBufferSize
      // 
      resources.ApplyResources(this.lblstrTTIntegratedUMAFrameBufferSize, "lblstrTTIntegratedUMAFrameBufferSize");
      this.lblstrTTIntegratedUMAFrameBufferSize.Name = "lblstrTTIntegratedUMAFrameBufferSize";
      // 
      // StringHolder
      // 
      this.Controls.Add(this.lblstrTTIntegratedUMAFrameBufferSize);
      this.Controls.Add(this.lblstrBannerText);
      this.Controls.Add(this.pbBanner);
      this.Controls.Add(this.lblstrIntegratedUMAFrameBufferMenu);
      this.Controls.Add(this.lblstrIntegratedUMAFrameBuffer);
      resources.ApplyResources(this, "$this");
      this.Name = "StringHolder";
      ((System.ComponentModel.ISupportInitialize)(this.pbBanner)).EndInit();
      this.ResumeLayout(false);
    }
    #endregion
  }//end StringHolder
  //<summary>
  //Provides the user controls for the client to manipulate the attributes
  //of UMAFrameBuffer aspect
  //</summary>
  internal sealed class UMAFrameBufferForm : System.Windows.Forms.UserControl
  {
    #region Constants
    //<summary>
    //the name of the form, used by the exception for this form
    //</summary>
    private const string FORM_NAME = "UMAFrameBufferForm";
    #endregion

    #region Read-only member vars
    //<summary>
    //used to notify SAspect when aspect value changes!
    //</summary>
    private readonly NotifyCCAA umaNotifyAspectValueChanges;
    #endregion

    #region Member variables
    //<summary>
    //holds the localized strings for the controls
    //</summary>
    private static StringHolder           stringHolder;
    private SIntegratedUMAFrameBuffer         s;
    private DB_UMAFrameBufferControlArgs  Args;
    private bool                          Showing;
    private bool                          disposed;
    /// <summary>
    /// Populating is true while PopulateUI rebuilds the combo box. That stops the
    /// SelectedIndexChanged it causes from sending a Put back to the driver.
    /// </summary>
    private bool                          Populating;

    // Required designer variable.
    private System.ComponentModel.Container components = null;
    private System.Windows.Forms.ComboBox cmbbxUMA;
    private System.Windows.Forms.Label labUMA;
    private System.Windows.Forms.PictureBox picbxUMA;
    private System.Windows.Forms.GroupBox grpbxFrameBuffer;
    #endregion

    #region constructor
    //<summary>
    //the attributes user control for the controls (UMAFrameBuffer combo box control) 
    //used by the client UI
    //</summary>
    //<param name="args_">Args!</param>
    //<exception cref="System.ArgumentNullException">If args_ and/or a field of args_ are null!!</exception>
    internal UMAFrameBufferForm(DB_UMAFrameBufferControlArgs args_ ): base()
    {
      // args_ is null or a member of args_ is null then ERROR!
      if(null == args_ || args_.AreFieldsNull() )
      {
        LogMessages.LogError("Null Parameters: ");
        throw new ArgumentNullException("Null Parameters: ");

      }//end if


      // Required for Windows.Forms Class Composition Designer support
      InitializeComponent();

      //Apply the settings from the .resx file.
      ResourceManagement.Foundation.Private.ResourceManager.ApplyResources(this);

      Args = args_;

      #region Notifier
      // The notifier is kept in a readonly field so the same delegate is added on Show and removed
      // on Hide or Dispose.
      this.umaNotifyAspectValueChanges = new NotifyCCAA(AspectValueChanges);
      #endregion

      s =      Args.iDBAspect.SAspect as SIntegratedUMAFrameBuffer;

      #region other stuff
      Showing = false;
      disposed = false;

      // This holder is separate from the one in DB_IntegratedUMAFrameBuffer. It is static and
      // shared by every form instance.
      if (null == stringHolder)
      {
        stringHolder = new StringHolder();
      }

      #region tooltips
      //Group tooltips
      DBUI.IDBForm.AddToolTip(this.cmbbxUMA,
                                      stringHolder.lblstrTTIntegratedUMAFrameBufferSize.Text);


      #endregion

      #endregion

      #region position this control in the centre of the DrawArea
      this.Dock = DockStyle.Fill;
      #endregion

      // Hide after construction. The Show method will call this.Show() when the form is to be shown.
      this.Hide();
    }

    #endregion

    #region IDBControls members
    //<summary>
    //calls Show() on this user control
    //We define this because if it's not defined, this would just call the base class IDBControls.Show()
    //</summary>
    //<exception cref="System.ObjectDisposedException">If this form (i.e. plugin) is disposed</exception>
    internal void Show(IDBTreeNodeLeaf nodeToShow_)
    {
      if (disposed)
      {
        throw new ObjectDisposedException(FORM_NAME);
      }

      this.Show();

      // Fill the combo box from the current aspect value, as hidden forms get no driver events.
      s = Args.iDBAspect.SAspect as SIntegratedUMAFrameBuffer;
      if (null != s)
      {
        PopulateUI();
      }

      // The handler is attached only while the form is visible.
      Showing = true;

      EnableAspectNotification(Showing);
    }//end Show

    //<summary>
    //calls Hide() on this user control
    //</summary>
    internal void Hide(IDBTreeNodeLeaf nodeToHide_)
    {
      if (disposed)
      {
        throw new ObjectDisposedException(FORM_NAME);
      }

      this.Hide();
      // Detaching on Hide means hidden forms get no driver events.
      Showing = false;
      EnableAspectNotification(Showing);
    }//end Hide

    internal void SetToDefault()
    {
      if (disposed)
      {
        throw new ObjectDisposedException(FORM_NAME);
      }
      string LogCmdMessage;
      try
      {
        if ( s != null)
        {
          // A read-only feature keeps its Requested value, but the aspect is still sent with Put.
          if (s.UMAFeature.Usability.Accessible != Privilege.Nobody)
          {
            s.UMAFeature.Control.Requested = s.UMAFeature.Control.Default;
          }
          s.IAspect.Put(s);
        }
      }
      catch (Exception err)
      {
        LogCmdMessage = "no defaults for you!";

        LogMessages.Exception(err, LogCmdMessage);
      }
    }//end SetToDefault
    #endregion

    #region Notification Method
    //<summary>
    //This is the callback method for the SAspect, this gets called when the driver spawns an event
    //that our SAspect has changed.
    //</summary>
    //<param name="newSCCAA_">the new SAspect</param>
    public void AspectValueChanges(INamed sender, SCCAA newSCCAA_)
    {
      // This gives null when the argument is not an SAspect.
      SAspect newSAspect = newSCCAA_ as SAspect;

      // Driver events that arrive while the form is hidden are dropped without touching the UI.
      if(Showing)
      {
        if (disposed)
        {
          throw new ObjectDisposedException(FORM_NAME);
        }
        try
        {
          // grab the new SAspect
          s = newSAspect as SIntegratedUMAFrameBuffer;

          // yup, update the SAspect!
          this.Args.iDBAspect.SAspect = s;

          // re-do the UI!
          PopulateUI();
        }
        catch(Exception err)
        {
          #region logging
          string LogCmdMessage = "Failed to update device DFP attributes page with the new aspect value changes";

          LogMessages.Exception(err, LogCmdMessage);
          #endregion
        } 
      }
    }//end AspectValueChanges
    #endregion

    #region private methods
    //<summary>
    //sets the appropriate UI controls to the appropriate feature values
    //</summary>
    private void PopulateUI( )
    {
      if (disposed)
      {
        throw new ObjectDisposedException(FORM_NAME);
      }
      Populating = true; 

      cmbbxUMA.Items.Clear();
      for (int i=0; i<s.UMAList.Length; i++)
      {
        // Each entry shows as its list value plus " MB", for example 256 becomes "256 MB".
        cmbbxUMA.Items.Add(s.UMAList[i].ToString() + " MB");
      }
      // The setter matches Requested by value, not by index. With UMAList {128, 256, 512} and
      // Requested 256, item 1 is selected. If no entry matches, the selection stays -1 after the
      // Clear above.
      this.UMAComboBoxSelectedIndex = this.s.UMAFeature.Control.Requested;
      cmbbxUMA.Visible = s.UMAFeature.VisibleToPRIRETIA;
      // Visibility comes from the feature flag and editability from Active.
      cmbbxUMA.Enabled = s.UMAFeature.Active;
      Populating = false;
    }

    #region aspect notifier
    //<summary>
    //remove or add this control from the aspect notifying that we (this control) wants to hook up for
    //notification when the aspect changes.
    //</summary>
    //<param name="enable_">true/false</param>
    private void EnableAspectNotification(bool enable_)
    {
      if(enable_)
      {
        // show so add the callback 
        Args.iDBAspect.ValueChanges += this.umaNotifyAspectValueChanges;
      }
      else
      {
        // remove from the callback list
        Args.iDBAspect.ValueChanges -= this.umaNotifyAspectValueChanges;
      }
    }//end EnableAspectNotification
    #endregion

    #endregion

    #region event callbacks
    //<summary>
    //called by cmbbxUMA.SelectedIndexChanged event
    //</summary>
    private void cmbbxUMA_Changed(System.Object  sender_, System.EventArgs   e_)
    {
      #region some error checking
      // only send the new value when we have an aspect and are not populating the UI
      if(null != this.s && !Populating)
      {
        // The getter maps the combo index to the list value. Picking index 2 of {128, 256, 512}
        // stores 512.
        this.s.UMAFeature.Control.Requested = UMAComboBoxSelectedIndex;
        // Every user selection is sent to the driver at once.
        this.s.IAspect.Put(s);
      }
      #endregion

    }//end cmbbxUMA_Changed
    #endregion

    #region properties
    //<summary>
    //holds the true device input values, i.e. translate combobox index value to the actual value.
    //</summary>
    private int UMAComboBoxSelectedIndex
    {
      get
      {
        if (disposed)
        {
          throw new ObjectDisposedException(FORM_NAME);
        }
        // An item must be selected. An index of -1 cannot index UMAList.
        return (s.UMAList[this.cmbbxUMA.SelectedIndex]);
      }
      set
      {
        if (disposed)
        {
          throw new ObjectDisposedException(FORM_NAME);
        }
        for(int i=0; i<s.UMAList.Length; i++)
          if(s.UMAList[i] == this.s.UMAFeature.Control.Requested)
          {
            this.cmbbxUMA.SelectedIndex = i;
            break;
          }
      }
    }//end UMAComboBoxSelectedIndex
    #endregion

    #region destructors and IDisposable stuff
    //<summary>
    //Release the objects created by me!
    //</summary>
    //<param name="disposing_">true/false</param>
    protected override void Dispose( bool disposing_ )
    {
      if (!disposed)
      {
        // The flag is set first, so repeated Dispose calls do nothing and later Show, Hide and
        // property calls throw ObjectDisposedException.
        disposed = true;

        try
        {
          if( disposing_ )
          {
            // If the form is not showing, Hide has already removed the handler.
            if(Showing) 
            {
              EnableAspectNotification(false);
            }

            // Really Really Necessary
            if(components != null)
            {
              components.Dispose();
            }


          }
        }
        catch (Exception err)
        {
          LogMessages.Exception(err);
        }

        // The base Dispose still runs after a logged failure above.
        base.Dispose( disposing_ ); 

      }

    }//end Dispose
    #endregion
    #region Component Designer generated code
    //<summary>
    // Required method for Designer support - do not modify
    // the contents of this method with the code editor.
    //</summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UMAFrameBufferForm));
      this.cmbbxUMA = new System.Windows.Forms.ComboBox();
      this.labUMA = new System.Windows.Forms.Label();
      this.picbxUMA = new System.Windows.Forms.PictureBox();
      this.grpbxFrameBuffer = new System.Windows.Forms.GroupBox();
      ((System.ComponentModel.ISupportInitialize)(this.picbxUMA)).BeginInit();
      this.grpbxFrameBuffer.SuspendLayout();
      this.SuspendLayout();
      // 
      // cmbbxUMA
      // 
      this.cmbbxUMA.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      resources.ApplyResources(this.cmbbxUMA, "cmbbxUMA");
      this.cmbbxUMA.Name = "cmbbxUMA";
      this.cmbbxUMA.SelectedIndexChanged += new System.EventHandler(this.cmbbxUMA_Changed);
      // 
      // labUMA
      // 
      this.labUMA.FlatStyle = System.Windows.Forms.FlatStyle.System;
      resources.ApplyResources(this.labUMA, "labUMA");
      this.labUMA.Name = "labUMA";
      // 
      // picbxUMA
      // 
      resources.ApplyResources(this.picbxUMA, "picbxUMA");
      this.picbxUMA.Name = "picbxUMA";
      this.picbxUMA.TabStop = false;
      // 
      // grpbxFrameBuffer
      // 
      this.grpbxFrameBuffer.Controls.Add(this.cmbbxUMA);
      this.grpbxFrameBuffer.Controls.Add(this.labUMA);
      this.grpbxFrameBuffer.Controls.Add(this.picbxUMA);
      this.grpbxFrameBuffer.FlatStyle = System.Windows.Forms.FlatStyle.System;
      resources.ApplyResources(this.grpbxFrameBuffer, "grpbxFrameBuffer");
      this.grpbxFrameBuffer.Name = "grpbxFrameBuffer";
      this.grpbxFrameBuffer.TabStop = false;
      // 
      // UMAFrameBufferForm
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      this.Controls.Add(this.grpbxFrameBuffer);
      this.Name = "UMAFrameBufferForm";
      ((System.ComponentModel.ISupportInitialize)(this.picbxUMA)).EndInit();
      this.grpbxFrameBuffer.ResumeLayout(false);
      this.ResumeLayout(false);
    }
    #endregion
  }//end UMAFrameBufferForm
//<combine_exclude>
}// end namespace VELVIVEX.CLI.Aspect.IntegratedUMAFrameBuffer.Graphics.Dashboard
//</combine_exclude>
