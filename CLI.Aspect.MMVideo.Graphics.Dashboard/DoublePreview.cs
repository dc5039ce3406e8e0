/*
 * A Windows Forms user control that shows two preview pictures with their captions inside one
 * captioned group box, laid out from resources. Callers set the captions through string properties
 * and get each picture box or its window handle. They assign images through methods and setters,
 * most of which turn yellow pixels transparent. The group box caption is copied once at
 * construction and returned by PreviewText from then on.
 */
using System;
using System.Drawing;

namespace VELVIVEX.CLI.Aspect.MMVideo.Graphics.Dashboard
{
	//This is a prototypical MediaManager Video Graphics Aspect User Control
	internal sealed class DoublePreview : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Label lblPreviewLeft;
		private System.Windows.Forms.Label lblPreviewRight;
		private System.Windows.Forms.GroupBox gbDoublePreviews;
		private System.Windows.Forms.PictureBox pbPreviewRight;
		private System.Windows.Forms.PictureBox pbPreviewLeft;
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Group box caption as loaded from resources; setting PreviewText does not update it.
		/// </summary>
		private string previewLabel;

		/// <summary>
		/// InitializeComponent must run before LoadResources, because LoadResources reads the group
		/// box text that the resources supply.
		/// </summary>
		internal DoublePreview()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			//Assign resources
			LoadResources();
		}
		
		protected override void Dispose( bool disposing )
		{
			if (disposing)
			{			
				if(components != null)
				{
					components.Dispose();
				}
			}
			// Base disposal also releases the child controls added in InitializeComponent.
			base.Dispose(disposing);
		}

		private void LoadResources()
		{
			previewLabel				    = this.gbDoublePreviews.Text;
		}

		internal string gbDoublePreviewsText
		{
			get 
			{
				return gbDoublePreviews.Text;
			}
			set
			{
				gbDoublePreviews.Text = value;
			}
		}
		
		internal string lblPreviewRightText
		{
			get 
			{
				return lblPreviewRight.Text;
			}
			set
			{
				lblPreviewRight.Text = value;
			}
		}
		
		internal string lblPreviewLeftText
		{
			get 
			{
				return lblPreviewLeft.Text;
			}
			set
			{
				lblPreviewLeft.Text = value;
			}
		}
		
		internal IntPtr pbPreviewLeftHWND
		{
			get
			{
				// Reading Handle creates the picture box window if it does not exist yet.
				return pbPreviewLeft.Handle;
			}
		}
		internal IntPtr pbPreviewRightHWND
		{
			get
			{
				return pbPreviewRight.Handle;
			}
		}

		internal System.Windows.Forms.PictureBox PreviewRight
		{
			get
			{
				return this.pbPreviewRight;
			}
		}

		internal System.Windows.Forms.PictureBox PreviewLeft
		{
			get
			{
				return this.pbPreviewLeft;
			}
		}

		/// <summary>
		/// Assigns the passed in images to the Left and Right Image Boxes
		/// </summary>
		/// <param name="leftImage"></param>
		/// <param name="rightImage"></param>
		internal void AssignPictureBoxPreviews(System.Drawing.Image leftImage, System.Drawing.Image rightImage)
		{
			// Only the right image gets yellow made transparent; the left one is shown as given.
			this.pbPreviewLeft.Image = leftImage;
			// The right image must be a non-null Bitmap, or the cast on the next line throws.
			this.pbPreviewRight.Image = rightImage;
			((Bitmap)this.pbPreviewRight.Image).MakeTransparent(Color.Yellow);
		}

		/// <summary>
		/// Assigns the passed in image to the Left Image Box
		/// </summary>
		/// <param name="leftImage"></param>
		internal void AssignLeftPictureBox(System.Drawing.Image leftImage)
		{
			// This leaves yellow pixels unchanged, so it accepts any Image, including null.
			this.pbPreviewLeft.Image = leftImage;
		}

		/// <summary>
		/// Assigns the passed in image to the Right Image Box
		/// </summary>
		/// <param name="rightImage"></param>
		internal void AssignRightPictureBoxPreviews(System.Drawing.Image rightImage)
		{
			this.pbPreviewRight.Image = rightImage;
			((Bitmap)this.pbPreviewRight.Image).MakeTransparent(Color.Yellow);
		}

		internal System.Drawing.Image LeftImage
		{
			set
			{
				// Unlike AssignLeftPictureBox, this setter makes the left image's yellow
				// transparent, so the value must be a Bitmap.
				this.pbPreviewLeft.Image = value;
				((Bitmap)this.pbPreviewLeft.Image).MakeTransparent(Color.Yellow);
			}
		}

		internal System.Drawing.Image RightImage
		{
			set
			{
				this.pbPreviewRight.Image = value;
				((Bitmap)this.pbPreviewRight.Image).MakeTransparent(Color.Yellow);
			}
		}

		internal string PreviewText
		{
			get 
			{
				return previewLabel;
			}

			set
			{
				// Only the visible caption changes; the getter still returns the caption stored by
				// LoadResources.
				gbDoublePreviews.Text = value;
			}
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support -
		/// do not modify the contents of this method.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager loResources = new System.ComponentModel.ComponentResourceManager(typeof(DoublePreview));
			this.gbDoublePreviews = new System.Windows.Forms.GroupBox();
			this.lblPreviewRight = new System.Windows.Forms.Label();
			this.lblPreviewLeft = new System.Windows.Forms.Label();
			this.pbPreviewRight = new System.Windows.Forms.PictureBox();
			this.pbPreviewLeft = new System.Windows.Forms.PictureBox();
			this.gbDoublePreviews.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pbPreviewRight)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pbPreviewLeft)).BeginInit();
			this.SuspendLayout();
			// 
			// gbDoublePreviews
			// 
			this.gbDoublePreviews.Controls.Add(this.lblPreviewRight);
			this.gbDoublePreviews.Controls.Add(this.lblPreviewLeft);
			this.gbDoublePreviews.Controls.Add(this.pbPreviewRight);
			this.gbDoublePreviews.Controls.Add(this.pbPreviewLeft);
			this.gbDoublePreviews.FlatStyle = System.Windows.Forms.FlatStyle.System;
			loResources.ApplyResources(this.gbDoublePreviews, "gbDoublePreviews");
			this.gbDoublePreviews.Name = "gbDoublePreviews";
			this.gbDoublePreviews.TabStop = false;
			// 
			// lblPreviewRight
			// 
			this.lblPreviewRight.FlatStyle = System.Windows.Forms.FlatStyle.System;
			loResources.ApplyResources(this.lblPreviewRight, "lblPreviewRight");
			this.lblPreviewRight.Name = "lblPreviewRight";
			// 
			// lblPreviewLeft
			// 
			this.lblPreviewLeft.FlatStyle = System.Windows.Forms.FlatStyle.System;
			loResources.ApplyResources(this.lblPreviewLeft, "lblPreviewLeft");
			this.lblPreviewLeft.Name = "lblPreviewLeft";
			// 
			// pbPreviewRight
			// 
			this.pbPreviewRight.BackColor = System.Drawing.SystemColors.Control;
			this.pbPreviewRight.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			loResources.ApplyResources(this.pbPreviewRight, "pbPreviewRight");
			this.pbPreviewRight.Name = "pbPreviewRight";
			this.pbPreviewRight.TabStop = false;
			// 
			// pbPreviewLeft
			// 
			this.pbPreviewLeft.BackColor = System.Drawing.SystemColors.Control;
			this.pbPreviewLeft.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			loResources.ApplyResources(this.pbPreviewLeft, "pbPreviewLeft");
			this.pbPreviewLeft.Name = "pbPreviewLeft";
			this.pbPreviewLeft.TabStop = false;
			// 
			// DoublePreview
			// 
			loResources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Controls.Add(this.gbDoublePreviews);
			this.Name = "DoublePreview";
			this.gbDoublePreviews.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pbPreviewRight)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pbPreviewLeft)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
