namespace VELVIVEX.Skin
{
  using System;
  using System.Drawing;
  using System.Windows.Forms;
  using VELVIVEX.CLI.Foundation;

  /// <summary>
  /// The skin choice dialog of Skinner.ShowSkinSelectForm and SkinFactory.ShowSkinSelectForm. It lists
  /// the skins it is given, previews the highlighted one through the skinning engine, and on OK leaves
  /// the chosen skin in SelectedSkinName; the caller applies it.
  /// </summary>
  internal sealed class SkinSelectForm : Form
  {
    /// <summary>
    /// The factory whose engine draws the previews; null when Skinner shows the dialog, and the
    /// previews then go through Skinner.PreviewSkin.
    /// </summary>
    private readonly SkinFactory Factory_;

    private ListBox lstSkins;
    private PictureBox picPreview;
    private Button btnOK;
    private Button btnCancel;

    public SkinSelectForm(Form mainForm, SkinFactory factory)
    {
      this.Factory_ = factory;
      this.InitializeComponent(mainForm, factory.CurrentSkin, factory.Skins);
    }

    public SkinSelectForm(Form mainForm, Flesh currentSkin, Flesh[] availableSkins)
    {
      this.InitializeComponent(mainForm, currentSkin, availableSkins);
    }

    /// <summary>
    /// Setting it highlights that skin, adding it to the list first when the list lacks it, so the
    /// skin in use can always be kept. Reading it gives the highlighted skin.
    /// </summary>
    public Flesh SelectedSkinName
    {
      get
      {
        return this.lstSkins.SelectedItem as Flesh;
      }

      set
      {
        if (value == null)
        {
          this.lstSkins.SelectedIndex = -1;
          return;
        }

        int index = this.lstSkins.Items.IndexOf(value);
        if (index < 0)
        {
          this.lstSkins.Items.Insert(0, value);
          index = 0;
        }

        this.lstSkins.SelectedIndex = index;
      }
    }

    protected override void OnLoad(EventArgs e)
    {
      base.OnLoad(e);
      this.ShowPreview();
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && (this.picPreview.Image != null))
      {
        this.picPreview.Image.Dispose();
        this.picPreview.Image = null;
      }

      base.Dispose(disposing);
    }

    private void InitializeComponent(Form mainForm, Flesh currentSkin, Flesh[] availableSkins)
    {
      this.lstSkins = new ListBox();
      this.picPreview = new PictureBox();
      this.btnOK = new Button();
      this.btnCancel = new Button();
      this.SuspendLayout();

      // lstSkins
      this.lstSkins.IntegralHeight = false;
      this.lstSkins.Location = new Point(12, 12);
      this.lstSkins.Name = "lstSkins";
      this.lstSkins.Size = new Size(160, 200);
      this.lstSkins.TabIndex = 0;
      if (availableSkins != null)
      {
        foreach (Flesh skin in availableSkins)
        {
          if (skin != null)
          {
            this.lstSkins.Items.Add(skin);
          }
        }
      }

      this.lstSkins.SelectedIndexChanged += new EventHandler(this.lstSkins_SelectedIndexChanged);
      this.lstSkins.DoubleClick += new EventHandler(this.lstSkins_DoubleClick);

      // picPreview
      this.picPreview.BorderStyle = BorderStyle.Fixed3D;
      this.picPreview.Location = new Point(184, 12);
      this.picPreview.Name = "picPreview";
      this.picPreview.Size = new Size(224, 200);
      this.picPreview.TabIndex = 1;
      this.picPreview.TabStop = false;

      // btnOK
      this.btnOK.DialogResult = DialogResult.OK;
      this.btnOK.Location = new Point(252, 224);
      this.btnOK.Name = "btnOK";
      this.btnOK.Size = new Size(75, 23);
      this.btnOK.TabIndex = 2;
      this.btnOK.Text = "&OK";

      // btnCancel
      this.btnCancel.DialogResult = DialogResult.Cancel;
      this.btnCancel.Location = new Point(333, 224);
      this.btnCancel.Name = "btnCancel";
      this.btnCancel.Size = new Size(75, 23);
      this.btnCancel.TabIndex = 3;
      this.btnCancel.Text = "Cancel";

      // SkinSelectForm
      this.AcceptButton = this.btnOK;
      this.CancelButton = this.btnCancel;
      this.ClientSize = new Size(420, 259);
      this.Controls.Add(this.lstSkins);
      this.Controls.Add(this.picPreview);
      this.Controls.Add(this.btnOK);
      this.Controls.Add(this.btnCancel);
      this.FormBorderStyle = FormBorderStyle.FixedDialog;
      if ((mainForm != null) && (mainForm.Icon != null))
      {
        this.Icon = mainForm.Icon;
      }

      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "SkinSelectForm";
      this.ShowInTaskbar = false;
      this.StartPosition = FormStartPosition.CenterParent;
      this.Text = "SkinSelectForm";
      this.ResumeLayout(false);

      this.SelectedSkinName = currentSkin;
      this.btnOK.Enabled = this.lstSkins.SelectedIndex >= 0;
    }

    private void lstSkins_SelectedIndexChanged(object sender, EventArgs e)
    {
      this.btnOK.Enabled = this.lstSkins.SelectedIndex >= 0;
      if (this.IsHandleCreated)
      {
        this.ShowPreview();
      }
    }

    private void lstSkins_DoubleClick(object sender, EventArgs e)
    {
      if (this.lstSkins.SelectedIndex >= 0)
      {
        this.DialogResult = DialogResult.OK;
      }
    }

    /// <summary>
    /// Draws the highlighted skin into a picture the size of the preview box. The picture starts
    /// blank, which is what stays when the engine draws nothing; the system skin is the unskinned
    /// look and is not sent to the engine.
    /// </summary>
    private void ShowPreview()
    {
      int width = this.picPreview.ClientSize.Width;
      int height = this.picPreview.ClientSize.Height;
      if ((width <= 0) || (height <= 0))
      {
        return;
      }

      Flesh skin = this.SelectedSkinName;
      Bitmap preview = new Bitmap(width, height);
      using (Graphics graphics = Graphics.FromImage(preview))
      {
        graphics.Clear(SystemColors.Control);
        if ((skin != null) && !skin.IsSystemSkin)
        {
          IntPtr hDc = graphics.GetHdc();
          try
          {
            this.PreviewSkin(skin, (int)hDc, width, height);
          }
          finally
          {
            graphics.ReleaseHdc(hDc);
          }
        }
      }

      Image old = this.picPreview.Image;
      this.picPreview.Image = preview;
      if (old != null)
      {
        old.Dispose();
      }
    }

    private void PreviewSkin(Flesh skin, int hDc, int width, int height)
    {
      if (this.Factory_ == null)
      {
        Skinner.PreviewSkin(skin.RootName, skin.FileName, hDc, width, height);
        return;
      }

      // SkinFactory shows the dialog on its own thread while holding its lock, so its engine is
      // called directly, the way SkinFactory itself calls it.
      DirectSkinWrapper wrapper = this.Factory_.Skinner;
      if (wrapper != null)
      {
        wrapper.axWbocx.SetRootPathStr(skin.RootName);
        wrapper.axWbocx.PreviewSkinToDC(skin.FileName, hDc, width, height);
      }
    }
  }
}
