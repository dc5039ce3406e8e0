/*
 * Shows a transcoding job's file facts and settings in list views. A TC_Component supplies the
 * values through GetSourceInfo, GetDestinationInfo and its properties, and the UC_StringHolder
 * made in the constructor supplies the row labels. Each Populate method clears the list view it is
 * given and fills it: the source file, a source-versus-destination comparison, or the finished
 * output file. UpdateProperty gathers label/value pairs in a Hashtable and rewrites the second
 * column of this control's own list view by label. It also returns the same pairs as space-padded
 * text. List-view sizes are scaled to KB, MB or GB with integer division.
 */
namespace VELVIVEX.CLI.Aspect.TransCode.Local.Wizard
{
	using System;
	using System.IO;
	using System.Collections;
	using System.Windows.Forms;
	using VELVIVEX.CLI.Aspect.TransCode.Local.Shared;

	/// <summary>
	/// User control that holds one two-column details list view and the formatting routines that
	/// fill it or other list views with property rows.
	/// </summary>
	internal sealed class UC_FileProperties : System.Windows.Forms.UserControl
	{
		#region  --  M e m b e r   V a r i a b l e  --

		/// <summary>
		/// Source of every row label and unit word: each is read from the Text of a label on this
		/// holder, so it must exist before any public method runs.
		/// </summary>
		private UC_StringHolder stringHolder;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Designer-built list view inside this control; only UpdateProperty writes to it, while
		/// the Populate methods fill whichever list view they are passed.
		/// </summary>
		private System.Windows.Forms.ListView lvFileProperties;
		private System.Windows.Forms.ColumnHeader chProperty;
		private System.Windows.Forms.ColumnHeader chValue;
		private string _content = string.Empty;

		#endregion

		#region  --  C o n s t r u c t o r  --
		/// <summary>
		/// InitializeComponent runs first so the list view and columns exist. The string holder is
		/// created afterwards but before any caller can reach the public methods.
		/// </summary>
		public UC_FileProperties()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// Resource Manager
			stringHolder = new UC_StringHolder();
		}

		#endregion

		#region  --  O v e r r i d e   M e t h o d   --

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Owned components are released only on an explicit dispose. The base class is called
			// in every case.
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#endregion

		#region  --  P u b l i c   M e t h o d   --

		/// <summary>
		/// Clears the given list view and adds eight two-column rows in a fixed order: file name,
		/// bitrate, frame rate, aspect ratio, resolution, date/time and file size, then duration.
		/// </summary>
		public void PopulateSourceProperty(TC_Component tc_Com_, ListView lvFileProperties_)
		{
			lvFileProperties_.Items.Clear();

			// These defaults are what the rows show for any value GetSourceInfo leaves untouched.
			long size = 0;
			string sDuration = null;
			double bitrate = 0;
			double framerate = 0;
			int aspectWidth = 0;
			int aspectHeight = 0;
			int pixelWidth = 0;
			int pixelHeight = 0;
			tc_Com_.GetSourceInfo(ref size,
				ref sDuration,
				ref bitrate,
				ref framerate,
				ref aspectWidth,
				ref aspectHeight,
				ref pixelWidth,
				ref pixelHeight);
			
			// All steps are integer divisions, so the result is a whole number. For 5,000,000
			// bytes, size/1024 is 4882, which is not under 1000. 4882/1024/1024 would be 0, which
			// is under 1000, so the MB branch gives 4882/1024 = 4. For 500,000 bytes the KB branch
			// gives 488.
			double fileSize = ((int)(size / 1024L) < 1000 ? size / 1024L : ((int)(size / 1024L / 1024L) < 1000 ? (int)(size / 1024L) / 1024 : (int)(size / 1048576L) / 1024));
			// The unit uses the same two thresholds as fileSize, so the number and its label
			// always pick the same branch.
			string unit_filesize = (int)(size / 1024L) < 1000 ? stringHolder.lbl_KB.Text : ((int)(size / 1024L / 1024L) < 1000 ? stringHolder.lbl_MB.Text : stringHolder.lbl_GB.Text);

			string property = stringHolder.lbl_FileName.Text;
			// The file name row shows the component's EncodingSource string exactly as stored.
			string content = tc_Com_.EncodingSource;
			lvFileProperties_.Items.Add(new ListViewItem(new string[]{property, content}));

			property = stringHolder.lbl_Bitrate.Text;
			// The reported bitrate is divided by 60 before the mbps label is appended. A bitrate
			// of 120 prints as 2.00 under a culture with two default decimals.
			content = (bitrate / 60d).ToString("F") + " " + stringHolder.lbl_mbps.Text;
			lvFileProperties_.Items.Add(new ListViewItem(new string[]{property, content}));

			property = stringHolder.lbl_FrameRate.Text;
			content = framerate.ToString("F") + " " + stringHolder.lbl_Frames_Second.Text;
			lvFileProperties_.Items.Add(new ListViewItem(new string[]{property, content}));

			property = stringHolder.lbl_AspectRatio.Text;
			content = aspectWidth.ToString() + " : " + aspectHeight.ToString();
			lvFileProperties_.Items.Add(new ListViewItem(new string[]{property, content}));

			property = stringHolder.lbl_Resolution.Text;
			content = pixelWidth.ToString() + " x " + pixelHeight.ToString();
			lvFileProperties_.Items.Add(new ListViewItem(new string[]{property, content}));

			property = stringHolder.lbl_DateTime.Text;
			// Shows the time of this call; nothing here is read from the source file.
			content = DateTime.Now.ToString();
			lvFileProperties_.Items.Add(new ListViewItem(new string[]{property, content}));

			property = stringHolder.lbl_FileSize.Text;
			content = fileSize.ToString() + " " + unit_filesize;
			lvFileProperties_.Items.Add(new ListViewItem(new string[]{property, content}));

			property = stringHolder.lbl_Duration.Text;
			content = sDuration;
			lvFileProperties_.Items.Add(new ListViewItem(new string[]{property, content}));
		}

		/// <summary>
		/// Fills three-column rows: property name, source value, destination value. The source
		/// encoding standard comes from the caller, and the destination standard comes from the
		/// component.
		/// </summary>
		public void PopulateDestinationProperty(TC_Component tc_Com_, int sourceEncodingStandard_, ListView lvFileProperties_)
		{
			lvFileProperties_.Items.Clear();

			long size = 0;
			string sDuration = null;
			double bitrate = 0;
			double framerate = 0;
			int aspectWidth = 0;
			int aspectHeight = 0;
			int pixelWidth = 0;
			int pixelHeight = 0;
			tc_Com_.GetSourceInfo(ref size,
									ref sDuration,
									ref bitrate,
									ref framerate,
									ref aspectWidth,
									ref aspectHeight,
									ref pixelWidth,
									ref pixelHeight);
			
			double fileSize = ((int)(size / 1024L) < 1000 ? size / 1024L : ((int)(size / 1024L / 1024L) < 1000 ? (int)(size / 1024L) / 1024 : (int)(size / 1048576L) / 1024));
			string unit_filesize = (int)(size / 1024L) < 1000 ? stringHolder.lbl_KB.Text : ((int)(size / 1024L / 1024L) < 1000 ? stringHolder.lbl_MB.Text : stringHolder.lbl_GB.Text);


			int estimated_filesize_video = 0, estimated_filesize_audio = 0;
			// Only the video estimate is shown. It is printed as an integer followed by the KB
			// label, with no scaling.
			tc_Com_.GetDestinationInfo(ref estimated_filesize_video, ref estimated_filesize_audio);

			string property = stringHolder.lbl_Estimated_FileSize.Text;
			string file_source_ = fileSize.ToString() + " " + unit_filesize;
			string file_dest_ = estimated_filesize_video.ToString() + " " + stringHolder.lbl_KB.Text;
			lvFileProperties_.Items.Add(new ListViewItem(new string[]{property, file_source_, file_dest_}));

			property = stringHolder.lbl_TotalBitrate.Text;
			file_source_ = (bitrate / 60d).ToString("F") + " " + stringHolder.lbl_mbps.Text;
			// The destination bitrate is the component's TargetBitrate passed through BpsToMBps.
			// The source column uses the same divide-by-60 rule as PopulateSourceProperty.
			file_dest_ = TC_Component.BpsToMBps(tc_Com_.TargetBitrate).ToString("F") + " " + stringHolder.lbl_mbps.Text;
			lvFileProperties_.Items.Add(new ListViewItem(new string[]{property, file_source_, file_dest_}));

			property = stringHolder.lbl_EncodingStandard.Text;
			// Both columns map a numeric standard id to its display alias through
			// TC_FileType.GetInstance.
			file_source_ = TC_FileType.GetInstance(sourceEncodingStandard_).Alias;
			file_dest_ = TC_FileType.GetInstance(tc_Com_.EncodingStandard).Alias;
			lvFileProperties_.Items.Add(new ListViewItem(new string[]{property, file_source_, file_dest_}));
		}

		/// <summary>
		/// Describes the finished output. The size is the real length of the file at
		/// EncodingDestination; bitrate and standard come from the component's settings.
		/// </summary>
		public void PopulateResultProperty(TC_Component tc_Com_, ListView lvFileProperties_)
		{
			lvFileProperties_.Items.Clear();

			// FileInfo.Length throws when the file does not exist, so this must run only after the
			// output file has been written.
			FileInfo file=new FileInfo(tc_Com_.EncodingDestination);
			long size=file.Length;

			// The row name reuses the estimated-size label even though the value is the measured
			// size.
			string property = stringHolder.lbl_Estimated_FileSize.Text;
			string file_dest_;
			double fileSize = ((int)(size / 1024L) < 1000 ? size / 1024L : ((int)(size / 1024L / 1024L) < 1000 ? (int)(size / 1024L) / 1024 : (int)(size / 1048576L) / 1024));
			string unit_filesize = (int)(size / 1024L) < 1000 ? stringHolder.lbl_KB.Text : ((int)(size / 1024L / 1024L) < 1000 ? stringHolder.lbl_MB.Text : stringHolder.lbl_GB.Text);

			file_dest_= fileSize.ToString()+" "+unit_filesize;
			lvFileProperties_.Items.Add(new ListViewItem(new string[]{property, file_dest_}));

			property = stringHolder.lbl_TotalBitrate.Text;
			file_dest_ = TC_Component.BpsToMBps(tc_Com_.TargetBitrate).ToString("F") + " " + stringHolder.lbl_mbps.Text;
			lvFileProperties_.Items.Add(new ListViewItem(new string[]{property, file_dest_}));

			property = stringHolder.lbl_EncodingStandard.Text;
			file_dest_ = TC_FileType.GetInstance(tc_Com_.EncodingStandard).Alias;
			lvFileProperties_.Items.Add(new ListViewItem(new string[]{property, file_dest_}));
		}

		/// <summary>
		/// Builds the source or destination summary depending on source_. It pushes the values into
		/// this control's list view and returns them as text laid out in two equal-width columns.
		/// </summary>
		public string UpdateProperty(TC_Component tc_Com_, bool source_, ListView lvFileProperties_)
		{
			// Starts below any real length so the first pair sets the width.
			int maxPropertyLength = -1;
			string strProperty;
			string strContent;
			// Keys are the label texts. Hashtable.Add throws if two rows ever resolve to the same
			// label text.
			Hashtable propertyContent = new Hashtable();

			if(source_)
			{		//	SOURCE FILE
				long size = 0;
				string sDuration = null;
				double bitrate = 0;
				double framerate = 0;
				int aspectWidth = 0;
				int aspectHeight = 0;
				int pixelWidth = 0;
				int pixelHeight = 0;
				tc_Com_.GetSourceInfo(ref size,
					ref sDuration,
					ref bitrate,
					ref framerate,
					ref aspectWidth,
					ref aspectHeight,
					ref pixelWidth,
					ref pixelHeight);

				strProperty = stringHolder.lbl_FileSize.Text;
				// Unlike the list views, the size is always printed in KB.
				strContent = (size / 1024L).ToString()+" "+stringHolder.lbl_KB.Text;
				propertyContent.Add(strProperty, strContent);
				// One width is kept for both columns: the longest label or value seen so far.
				maxPropertyLength = Math.Max(strProperty.Length, Math.Max(strContent.Length, maxPropertyLength));

				strProperty = stringHolder.lbl_Duration.Text;
				// GetSourceInfo must return a non-null duration here, because its Length is read
				// two lines below.
				strContent = sDuration;
				propertyContent.Add(strProperty, strContent);
				maxPropertyLength = Math.Max(strProperty.Length, Math.Max(strContent.Length, maxPropertyLength));

				strProperty = stringHolder.lbl_Bitrate.Text;
				// Unlike the list views, the raw bitrate is printed with the MB/MIN unit, with no
				// division by 60.
				strContent = bitrate.ToString("F")+" "+stringHolder.lbl_MB_MIN.Text;
				propertyContent.Add(strProperty, strContent);
				maxPropertyLength = Math.Max(strProperty.Length, Math.Max(strContent.Length, maxPropertyLength));

				strProperty = stringHolder.lbl_FrameRate.Text;
				strContent = framerate.ToString("F")+" "+stringHolder.lbl_Frames_Second.Text;
				propertyContent.Add(strProperty, strContent);
				maxPropertyLength = Math.Max(strProperty.Length, Math.Max(strContent.Length, maxPropertyLength));

				strProperty = stringHolder.lbl_Horizontal_Aspect_Ratio.Text;
				strContent = aspectWidth.ToString();
				propertyContent.Add(strProperty, strContent);
				maxPropertyLength = Math.Max(strProperty.Length, Math.Max(strContent.Length, maxPropertyLength));

				strProperty = stringHolder.lbl_Vertical_Aspect_Ratio.Text;
				strContent = aspectHeight.ToString();
				propertyContent.Add(strProperty, strContent);
				maxPropertyLength = Math.Max(strProperty.Length, Math.Max(strContent.Length, maxPropertyLength));

				strProperty = stringHolder.lbl_Resolution.Text;
				strContent = pixelWidth.ToString()+" x "+pixelHeight.ToString();
				propertyContent.Add(strProperty, strContent);
				maxPropertyLength = Math.Max(strProperty.Length, Math.Max(strContent.Length, maxPropertyLength));
			}
			else
			{		//	DESTINATION FILE

				int estimated_filesize_video = 0, estimated_filesize_audio = 0;

				tc_Com_.GetDestinationInfo(ref estimated_filesize_video, ref estimated_filesize_audio);

				strProperty = stringHolder.lbl_TotalBitrate.Text;
				// Total bitrate is the video maximum plus the audio bitrate, converted together.
				double d_ = TC_Component.BpsToMBps(tc_Com_.MaxBitrate + tc_Com_.AudioBitrate);
				strContent = d_.ToString("F") + " " + stringHolder.lbl_MB_SECOND.Text;
				propertyContent.Add(strProperty, strContent);
				maxPropertyLength = Math.Max(strProperty.Length, Math.Max(strContent.Length, maxPropertyLength));

				strProperty = stringHolder.lbl_Estimated_FileSize.Text;
				strContent = estimated_filesize_video.ToString()+" "+stringHolder.lbl_KB.Text;
				propertyContent.Add(strProperty, strContent);
				maxPropertyLength = Math.Max(strProperty.Length, Math.Max(strContent.Length, maxPropertyLength));

				strProperty = stringHolder.lbl_EncodingStandard.Text;
				strContent = TC_FileType.GetInstance(tc_Com_.EncodingStandard).Alias;
				propertyContent.Add(strProperty, strContent);
				maxPropertyLength = Math.Max(strProperty.Length, Math.Max(strContent.Length, maxPropertyLength));

				strProperty = stringHolder.lbl_Maximun_Bitrate_Video.Text;
				d_ = TC_Component.BpsToMBps(tc_Com_.MaxBitrate);
				strContent = d_.ToString("F") + " " + stringHolder.lbl_mbps.Text;
				propertyContent.Add(strProperty, strContent);
				maxPropertyLength = Math.Max(strProperty.Length, Math.Max(strContent.Length, maxPropertyLength));

				strProperty = stringHolder.lbl_Target_Bitrate_Video.Text;
				// File types that do not support a target bitrate show the not-applicable label
				// instead of a number.
				if(TC_FileType.GetInstance(tc_Com_.EncodingStandard).SupportBitrate)
				{
					double d = TC_Component.BpsToMBps(tc_Com_.TargetBitrate);
					strContent = d.ToString("F") + " " + stringHolder.lbl_mbps.Text;
				}
				else
					strContent = stringHolder.lbl_NA.Text;
				propertyContent.Add(strProperty, strContent);
				maxPropertyLength = Math.Max(strProperty.Length, Math.Max(strContent.Length, maxPropertyLength));

				strProperty = stringHolder.lbl_Resolution.Text;
				strContent = tc_Com_.VideoWidth.ToString()+" x "+tc_Com_.VideoHeight.ToString();
				propertyContent.Add(strProperty, strContent);
				maxPropertyLength = Math.Max(strProperty.Length, Math.Max(strContent.Length, maxPropertyLength));

				strProperty = stringHolder.lbl_AspectRatio.Text;
				// There is no default case. A mode outside these values leaves strContent holding
				// the resolution text from the previous row.
				switch((TC_AspectRatio)tc_Com_.AspectRatioMode)
				{
					case TC_AspectRatio.Auto:
						strContent = stringHolder.lbl_Auto.Text;
						break;
					case TC_AspectRatio.Standard43:
						strContent = stringHolder.lbl_4_3.Text;
						break;
					case TC_AspectRatio.Widescreen169:
						strContent = stringHolder.lbl_16_9.Text;
						break;
					case TC_AspectRatio.LetterBox43:
						strContent = stringHolder.lbl_4_3_LetterBox.Text;
						break;
					case TC_AspectRatio.Crop43:
						strContent = stringHolder.lbl_4_3_Crop.Text;
						break;
					case TC_AspectRatio.Squeeze43:
						strContent = stringHolder.lbl_4_3_Anamorphic_Squeeze.Text;
						break;
					case TC_AspectRatio.Pillarbox169:
						strContent = stringHolder.lbl_16_9_Pillarbox.Text;
						break;
					case TC_AspectRatio.Crop169:
						strContent = stringHolder.lbl_16_9_Crop.Text;
						break;
					case TC_AspectRatio.Stretch169:
						strContent = stringHolder.lbl_16_9_Anamorphic_Stretch.Text;
						break;
					case TC_AspectRatio.LetterBox43in169:
						strContent = stringHolder.lbl_169_149_Crop_Pillarbox.Text;
						break;
					case TC_AspectRatio.Pillarbox169in43:
						strContent = stringHolder.lbl_43_149_Crop_Letterbox.Text;
						break;
				}
				propertyContent.Add(strProperty, strContent);
				maxPropertyLength = Math.Max(strProperty.Length, Math.Max(strContent.Length, maxPropertyLength));
				
				strProperty = stringHolder.lbl_Rotation_Flip.Text;
				// Any value not listed, including no rotation, falls to the None label.
				switch((TC_FlipRotation) tc_Com_.FlipOrRotation)
				{
					case TC_FlipRotation.Rotate90:
						strContent = "90 " + stringHolder.lbl_Degrees.Text;
						break;
					case TC_FlipRotation.Rotate180:
						strContent = "180 " + stringHolder.lbl_Degrees.Text;
						break;
					case TC_FlipRotation.Rotate270:
						strContent = "270 " + stringHolder.lbl_Degrees.Text;
						break;
					case TC_FlipRotation.HorizonalFlip:
						strContent = stringHolder.lbl_Horizontal_Flip.Text;
						break;
					case TC_FlipRotation.VerticalFlip:
						strContent = stringHolder.lbl_Vertical_Flip.Text;
						break;
					default:
						strContent = stringHolder.lbl_None.Text;
						break;
				}
				propertyContent.Add(strProperty, strContent);
				maxPropertyLength = Math.Max(strProperty.Length, Math.Max(strContent.Length, maxPropertyLength));

				strProperty = stringHolder.lbl_GOP_Sequence.Text;
				strContent = TC_GOPSequence.GetInstance(tc_Com_.GOPSequence).Name;
				propertyContent.Add(strProperty, strContent);
				maxPropertyLength = Math.Max(strProperty.Length, Math.Max(strContent.Length, maxPropertyLength));

				strProperty = stringHolder.lbl_Frames_Per_GOP.Text;
				strContent = tc_Com_.FramesPerGOP.ToString();
				propertyContent.Add(strProperty, strContent);
				maxPropertyLength = Math.Max(strProperty.Length, Math.Max(strContent.Length, maxPropertyLength));

				strProperty = stringHolder.lbl_Deinterlacing.Text;
				// Mode 0 reads as Auto; every other value reads as Off.
				strContent = tc_Com_.DeinterlacingMode == 0 ? stringHolder.lbl_Auto.Text : stringHolder.lbl_Off.Text;
				propertyContent.Add(strProperty, strContent);
				maxPropertyLength = Math.Max(strProperty.Length, Math.Max(strContent.Length, maxPropertyLength));

				strProperty = stringHolder.lbl_Inverse_3_3_Pulldown.Text;
				// Zero means off; any nonzero value means on.
				strContent = tc_Com_.Inverse3x2Pulldown == 0 ? stringHolder.lbl_Off.Text : stringHolder.lbl_On.Text;
				propertyContent.Add(strProperty, strContent);
				maxPropertyLength = Math.Max(strProperty.Length, Math.Max(strContent.Length, maxPropertyLength));

				strProperty = stringHolder.lbl_Video_Soap.Text;
				// The strength percentage is appended in every branch, including None.
				switch((TC_VideoSoap)tc_Com_.VideoSoapMode)
				{
					case TC_VideoSoap.Spatial:
						strContent = stringHolder.lbl_Spatial.Text + " " + tc_Com_.VideoSoapStrength.ToString() + "%";
						break;
					case TC_VideoSoap.Temporal:
						strContent = stringHolder.lbl_Temporal.Text + " " + tc_Com_.VideoSoapStrength.ToString() + "%";
						break;
					default:
						strContent = stringHolder.lbl_None.Text + " " + tc_Com_.VideoSoapStrength.ToString() + "%";
						break;
				}
				propertyContent.Add(strProperty, strContent);
				maxPropertyLength = Math.Max(strProperty.Length, Math.Max(strContent.Length, maxPropertyLength));

				TC_FileType tt = TC_FileType.GetInstance(tc_Com_.EncodingStandard);
				// The returned index is a 1-based position in AudioFormats, 0 meaning auto.
				int format = tt.SelectFormat(tc_Com_.AudioChannelMode, tc_Com_.AudioSampleRate, tc_Com_.AudioStandard);

				strProperty = stringHolder.lbl_Audio_Format.Text;
				// For example, a returned index of 2 shows AudioFormats[1].
				strContent = format == 0 ? stringHolder.lbl_Auto.Text : tt.AudioFormats[format - 1];
				propertyContent.Add(strProperty, strContent);
				maxPropertyLength = Math.Max(strProperty.Length, Math.Max(strContent.Length, maxPropertyLength));

				strProperty = stringHolder.lbl_Bitrate_Audio.Text;
				// Bits per second are shown in thousands. For example, 192000 prints as 192.00
				// with the kb/second label.
				strContent = (tc_Com_.AudioBitrate/1000d).ToString("F") + " " + stringHolder.lbl_kb_second.Text;
				propertyContent.Add(strProperty, strContent);
				maxPropertyLength = Math.Max(strProperty.Length, Math.Max(strContent.Length, maxPropertyLength));
			}

			// Each existing row is matched by its first-column text. A row whose label is not in
			// the table gets a null second column.
			foreach(ListViewItem item in lvFileProperties.Items)
			{
				// Every row must already have a second subitem, or this index throws.
				item.SubItems[1].Text = propertyContent[item.Text] as string;
			}

			System.Text.StringBuilder strBuilder = new System.Text.StringBuilder(String.Empty);
			// Adds one column of spacing so the longest entry still has a trailing space. For a
			// longest entry of 12 characters, every cell is padded to 13.
			maxPropertyLength++;
			// Hashtable enumeration order is not insertion order, so the returned lines may come
			// in any order.
			foreach(string strKey in propertyContent.Keys)
			{
				strBuilder.Append(AlignString(strKey, maxPropertyLength));
				strBuilder.Append(AlignString((string)propertyContent[strKey], maxPropertyLength));
				strBuilder.Append("\r\n");
			}
			return strBuilder.ToString();
		}

		#endregion

		#region  --  P r i v a t e   M e t h o d   --

		/// <summary>
		/// Right-pads s with spaces up to length. For example, ("Bitrate", 10) adds three spaces; a
		/// string already at or over length is returned unchanged.
		/// </summary>
		private static string AlignString(string s, int length)
		{
			int spaceCount = length - s.Length;
			return spaceCount > 0 ? s + (new String(' ', spaceCount)) : s;
		}

		#endregion

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UC_FileProperties));
			this.lvFileProperties = new System.Windows.Forms.ListView();
			this.chProperty = new System.Windows.Forms.ColumnHeader();
			this.chValue = new System.Windows.Forms.ColumnHeader();
			this.SuspendLayout();
			// 
			// lvFileProperties
			// 
			this.lvFileProperties.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																								this.chProperty,
																								this.chValue});
			resources.ApplyResources(this.lvFileProperties, "lvFileProperties");
			this.lvFileProperties.FullRowSelect = true;
			this.lvFileProperties.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.lvFileProperties.Name = "lvFileProperties";
			this.lvFileProperties.UseCompatibleStateImageBehavior = false;
			this.lvFileProperties.View = System.Windows.Forms.View.Details;
			// 
			// chProperty
			// 
			resources.ApplyResources(this.chProperty, "chProperty");
			// 
			// chValue
			// 
			resources.ApplyResources(this.chValue, "chValue");
			// 
			// UC_FileProperties
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.lvFileProperties});
			this.Name = "UC_FileProperties";
			this.ResumeLayout(false);
		}
		#endregion
	}
}
