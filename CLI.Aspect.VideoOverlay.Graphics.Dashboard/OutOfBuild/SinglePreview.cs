/*
 * A user control that shows one image preview: a group box holding a bordered picture box, with
 * size, position and text read from the control's resource file in InitializeComponent. Internal
 * code reaches the two inner controls through read-only properties and sets the shown image
 * through AssignPictureBoxPreview.
 */
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.Drawing;

namespace VELVIVEX.CLI.Aspect.VideoOverlay.Graphics.Dashboard
{
/// <summary>
/// Summary description for SinglePreview.
/// </summary>
public class SinglePreview:UserControl //Aspected control
{
#region Component Designer generated code
/// <summary>
/// Required designer variable.
/// </summary>
private Container components;
private GroupBox grpboxPreview;
private PictureBox picboxPreview;

//---------------------------------------------------------
//								Constructor
//---------------------------------------------------------

internal SinglePreview()
{
// Required for Windows Form Designer support.
InitializeComponent();
}

//---------------------------------------------------------
//						  Dispose
//---------------------------------------------------------

/// <summary>
/// Clean up any resources being used.
/// </summary>
protected override void Dispose(bool disposing)
{
// Components are released only on an explicit dispose, not during finalization.
if(disposing)
{
if(components != null)
{
components.Dispose();
}
}
base.Dispose(disposing);
}

//---------------------------------------------------------
//							  InitializeComponent
//---------------------------------------------------------

private void InitializeComponent()
{
System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SinglePreview));
this.grpboxPreview = new System.Windows.Forms.GroupBox();
this.picboxPreview = new System.Windows.Forms.PictureBox();
this.grpboxPreview.SuspendLayout();
((System.ComponentModel.ISupportInitialize)(this.picboxPreview)).BeginInit();
this.SuspendLayout();
// 
// grpboxPreview
// 
this.grpboxPreview.Controls.Add(this.picboxPreview);
this.grpboxPreview.FlatStyle = System.Windows.Forms.FlatStyle.System;
resources.ApplyResources(this.grpboxPreview, "grpboxPreview");
this.grpboxPreview.Name = "grpboxPreview";
this.grpboxPreview.TabStop = false;
// 
// picboxPreview
// 
this.picboxPreview.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
resources.ApplyResources(this.picboxPreview, "picboxPreview");
this.picboxPreview.Name = "picboxPreview";
this.picboxPreview.TabStop = false;
// 
// SinglePreview
// 
resources.ApplyResources(this, "$this");
this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
this.Controls.Add(this.grpboxPreview);
this.Name = "SinglePreview";
this.grpboxPreview.ResumeLayout(false);
((System.ComponentModel.ISupportInitialize)(this.picboxPreview)).EndInit();
this.ResumeLayout(false);
}
#endregion

#region Aspected declarations

/// <summary>
/// Returns the inner control itself, so code in the same assembly can restyle or resize it
/// directly.
/// </summary>
internal PictureBox PicBoxPreview
{
get{return picboxPreview;}
}

internal GroupBox GrpBoxPreview
{
get{return grpboxPreview;}
}

/// <summary>
/// Assign a thumbnail image to the picture box.
/// </summary>
/// <param name="img"> image to assign</param>
internal void AssignPictureBoxPreview(Image img)
{
// Passing null clears the preview; this method does not dispose the image it replaces.
picboxPreview.Image = img;
}

#endregion 
}
}
