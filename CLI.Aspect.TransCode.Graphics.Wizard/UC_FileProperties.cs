/*
 * Fills list views with properties of a transcoding job, taken from a TC_Component, for its
 * source, its planned destination and its finished result, and builds the same data as aligned
 * plain text. Each Populate method clears the list view passed to it and adds rows that pair a
 * label text from a UC_StringHolder with a value read or derived from the component.
 * UpdateProperty collects label/value pairs in a Hashtable, writes the values into the control's
 * own list view where a row's first column equals a label, and returns all pairs as space-padded
 * text lines. It only changes rows that are already there and adds none. UnitConvertion formats
 * byte counts with a KB, MB or GB label, and AlignString pads the text columns.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Text;
using System.IO;
using VELVIVEX.CLI.Aspect.TransCode.Graphics.Shared;

namespace VELVIVEX.CLI.Aspect.TransCode.Graphics.Wizard
{
    internal sealed partial class UC_FileProperties : UserControl
    {
        /// <summary>
        /// Every row label and unit word is the Text of a control in this instance. It is set in
        /// the constructor and not reassigned here, so it is ready before any Populate or
        /// UpdateProperty call.
        /// </summary>
        private UC_StringHolder stringHolder;
        private string _content = String.Empty;
        public UC_FileProperties()
        {
            InitializeComponent();
            VELVIVEX.ResourceManagement.Foundation.Private.ResourceManager.ApplyResources(this);
            stringHolder = new UC_StringHolder();
        }


        /// <summary>
        /// Adds eight two-column rows in a fixed order: file name, bitrate, frame rate, aspect
        /// ratio, resolution, date/time, file size and duration.
        /// </summary>
        public void PopulateSourceProperty(TC_Component tc_Com_,ListView lvFileProperties_)
        {
            // Clearing first makes each call replace the rows instead of appending to them.
            lvFileProperties_.Items.Clear();

            long fileSize;
            string duration;
            double bitrate, frameRate;
            int aspectRatioH, aspectRatioV, resolutionH, resolutionV;

            // All eight values come from this single call; this method uses every one except none,
            // the duration string being shown as returned.
            tc_Com_.GetSourceInfo(out fileSize, out duration, out bitrate, out frameRate, 
                out aspectRatioH, out aspectRatioV, out resolutionH, out resolutionV);

            String a, b;


            a = stringHolder.lbl_FileName.Text;
            b = tc_Com_.EncodingSource;
            lvFileProperties_.Items.Add(new ListViewItem(new string[] { a, b }));

            a = stringHolder.lbl_Bitrate.Text;
            // The raw bitrate is divided by 60 before it gets the lbl_mbps unit; UpdateProperty
            // shows the undivided value with lbl_MB_MIN instead. For example, 120.0 becomes "2.00"
            // plus the unit text, with "F" using the current culture's default decimal count.
            b = (bitrate / 60).ToString("F") + " " + stringHolder.lbl_mbps.Text;
            lvFileProperties_.Items.Add(new ListViewItem(new string[] { a, b }));

            a = stringHolder.lbl_FrameRate.Text;
            b = frameRate.ToString("F") + " " + stringHolder.lbl_Frames_Second.Text;
            lvFileProperties_.Items.Add(new ListViewItem(new string[] { a, b }));

            a = stringHolder.lbl_AspectRatio.Text;
            // Both parts are shown as stored integers with no reduction, so 1920 and 1080 give
            // "1920 : 1080".
            b = aspectRatioH.ToString() + " : " + aspectRatioV.ToString();
            lvFileProperties_.Items.Add(new ListViewItem(new string[] { a, b }));

            a = stringHolder.lbl_Resolution.Text;
            b = resolutionH.ToString() + " x " + resolutionV.ToString();
            lvFileProperties_.Items.Add(new ListViewItem(new string[] { a, b }));

            a = stringHolder.lbl_DateTime.Text;
            // This is the clock time of the call, not a time read from the file.
            b = DateTime.Now.ToString();
            lvFileProperties_.Items.Add(new ListViewItem(new string[] { a, b }));


            a = stringHolder.lbl_FileSize.Text;
            // The long size widens to double for UnitConvertion, which picks KB, MB or GB.
            b = UnitConvertion(fileSize);
            lvFileProperties_.Items.Add(new ListViewItem(new string[] { a, b }));


            a = stringHolder.lbl_Duration.Text;
            b = duration;
            lvFileProperties_.Items.Add(new ListViewItem(new string[] { a, b }));
        }

        /// <summary>
        /// Builds three-column rows: label, source value, destination value. The source column
        /// repeats the source figures, and the destination column comes from GetDestinationInfo and
        /// the target bitrate.
        /// </summary>
        public void PopulateDestinationProperty(TC_Component tc_Com_, Int32 sourceEncodingStandard_, ListView lvFileProperties_)
        {
            lvFileProperties_.Items.Clear();

            long fileSize;
            string duration;
            double bitrate, frameRate;
            int aspectRatioH, aspectRatioV, resolutionH, resolutionV;

            string a, b, c;
            a = stringHolder.lbl_Estimated_FileSize.Text;
            tc_Com_.GetSourceInfo(out fileSize, out duration, out bitrate, out frameRate,
                out aspectRatioH, out aspectRatioV, out resolutionH, out resolutionV);
            b = UnitConvertion(fileSize);

            long length;
            int bps;
            tc_Com_.GetDestinationInfo(out length, out bps);
            // The destination length is multiplied by 1000 before UnitConvertion, which then
            // divides by 1024 per unit step; UpdateProperty applies the same scaling.
            c = UnitConvertion(length * 1000);
            lvFileProperties_.Items.Add(new ListViewItem(new string[] { a, b, c }));

            a = stringHolder.lbl_TotalBitrate.Text;
            b = (bitrate / 60).ToString("F") + " " + stringHolder.lbl_mbps.Text;
            // The destination bitrate goes through BpsToMBps, while the source column uses the
            // divide-by-60 rule from PopulateSourceProperty.
            c = (TC_Component.BpsToMBps((double)tc_Com_.TargetBitrate)).ToString("F") + " " + stringHolder.lbl_mbps.Text;
            lvFileProperties_.Items.Add(new ListViewItem(new string[] { a, b, c }));
        }

        /// <summary>
        /// Shows figures for the finished output, so it reads the file named by EncodingDestination
        /// and the transcode status, not the planned settings.
        /// </summary>
        public void PopulateResultProperty(TC_Component tc_Com_, ListView lvFileProperties_)
        {
            lvFileProperties_.Items.Clear();

            FileInfo fileInfo = new FileInfo(tc_Com_.EncodingDestination);
            // FileInfo.Length throws FileNotFoundException when the file does not exist, so this
            // must run only after the output has been written.
            double fileSize = fileInfo.Length;

            string a, b;
            // The row reuses the estimated-size label, but its value is the measured length of the
            // file on disk.
            a = stringHolder.lbl_Estimated_FileSize.Text;
            b = UnitConvertion(fileSize);
            lvFileProperties_.Items.Add(new ListViewItem(new string[] { a, b }));
            a = stringHolder.lbl_TotalBitrate.Text;
            // The average bitrate from the status info goes through KBpsToMBps, not the BpsToMBps
            // used for the planned target.
            b = (TC_Component.KBpsToMBps((double)tc_Com_.TransCodeStatusInfo.dAvgBitrate)).ToString("F") + " " + stringHolder.lbl_mbps.Text;
            lvFileProperties_.Items.Add(new ListViewItem(new string[] { a, b }));
            a = stringHolder.lbl_EncodingStandard.Text;
            b = TC_FileType.GetInstance(tc_Com_.EncodingStandard).Alias;
            lvFileProperties_.Items.Add(new ListViewItem(new string[] { a, b }));
        }
        /// <param name="source_">true for source, false for destination</param>
        public String UpdateProperty(TC_Component tc_Com_, bool source_, ListView lvFileProperties_)
        {
            // Starting at -1 lets the first Math.Max take the first label or value length. Because
            // both branches add rows, the value is at least 0 afterwards.
            int maxLength = -1;
            String a, b;
            // Keys are label texts. Hashtable.Add throws ArgumentException on a duplicate key, so
            // the label texts used in one branch must stay distinct after localization.
            Hashtable hashtable = new Hashtable();


            // check the source or destination
            if (source_)
            {
                // update source property

                long fileSize;
                string duration;
                double bitrate, frameRate;
                int aspectRatioH, aspectRatioV, resolutionH, resolutionV;
                tc_Com_.GetSourceInfo(out fileSize, out duration, out bitrate, out frameRate,
                    out aspectRatioH, out aspectRatioV, out resolutionH, out resolutionV);

                // fileSize / 1024 is long division and truncates, so 1,535 bytes shows as 1.
                a = stringHolder.lbl_FileSize.Text;
                // Here the file size is always shown in KB, without going through UnitConvertion.
                b = (fileSize / 1024).ToString() + " " + stringHolder.lbl_KB.Text;
                hashtable.Add(a, b);
                maxLength = Math.Max(a.Length, Math.Max(b.Length, maxLength));

                a = stringHolder.lbl_Duration.Text;
                b = duration;
                hashtable.Add(a, b);
                maxLength = Math.Max(a.Length, Math.Max(b.Length, maxLength));

                a = stringHolder.lbl_Bitrate.Text;
                // Unlike the Populate methods, the bitrate is not divided by 60 here and is
                // labelled with lbl_MB_MIN.
                b = bitrate.ToString("F") + " " + stringHolder.lbl_MB_MIN.Text;
                hashtable.Add(a, b);
                maxLength = Math.Max(a.Length, Math.Max(b.Length, maxLength));

                a = stringHolder.lbl_FrameRate.Text;
                b = frameRate.ToString("F") + " " + stringHolder.lbl_Frames_Second.Text;
                hashtable.Add(a, b);
                maxLength = Math.Max(a.Length, Math.Max(b.Length, maxLength));

                // Here the aspect ratio is split into two rows, where PopulateSourceProperty joins
                // it as "H : V".
                a = stringHolder.lbl_Horizontal_Aspect_Ratio.Text;
                b = aspectRatioH.ToString();
                hashtable.Add(a, b);
                maxLength = Math.Max(a.Length, Math.Max(b.Length, maxLength));

                a = stringHolder.lbl_Vertical_Aspect_Ratio.Text;
                b = aspectRatioV.ToString();
                hashtable.Add(a, b);
                maxLength = Math.Max(a.Length, Math.Max(b.Length, maxLength));

                a = stringHolder.lbl_Resolution.Text;
                b = resolutionH.ToString() + " x " + resolutionV.ToString();
                hashtable.Add(a, b);
                maxLength = Math.Max(a.Length, Math.Max(b.Length, maxLength));


            }//source
            else
            {
                long length;
                int bps;
                tc_Com_.GetDestinationInfo(out length, out bps);

                a = stringHolder.lbl_TotalBitrate.Text;
                // The total is MaxBitrate plus AudioBitrate, converted by BpsToMBps and labelled
                // with lbl_MB_SECOND.
                b = (TC_Component.BpsToMBps((double)(tc_Com_.MaxBitrate + tc_Com_.AudioBitrate))).ToString("F") + " " + stringHolder.lbl_MB_SECOND.Text;
                hashtable.Add(a, b);
                maxLength = Math.Max(a.Length, Math.Max(b.Length, maxLength));

                a = stringHolder.lbl_Estimated_FileSize.Text;
                // Scaled by 1000 as in PopulateDestinationProperty, so both show the same size.
                b = UnitConvertion(length * 1000);
                hashtable.Add(a, b);
                maxLength = Math.Max(a.Length, Math.Max(b.Length, maxLength));

                a = stringHolder.lbl_EncodingStandard.Text;
                b = TC_FileType.GetInstance(tc_Com_.EncodingStandard).Alias;
                hashtable.Add(a, b);
                maxLength = Math.Max(a.Length, Math.Max(b.Length, maxLength));

                a = stringHolder.lbl_Maximun_Bitrate_Video.Text;
                b = (TC_Component.BpsToMBps((double)tc_Com_.MaxBitrate)).ToString("F") + " " + stringHolder.lbl_mbps.Text;
                hashtable.Add(a, b);
                maxLength = Math.Max(a.Length, Math.Max(b.Length, maxLength));

                a = stringHolder.lbl_Target_Bitrate_Video.Text;
                // A file type whose SupportBitrate is false shows the NA text instead of a target
                // figure.
                if (TC_FileType.GetInstance(tc_Com_.EncodingStandard).SupportBitrate)
                {
                    b = (TC_Component.BpsToMBps((double)tc_Com_.TargetBitrate)).ToString("F") + " " + stringHolder.lbl_mbps.Text;
                }
                else
                {
                    b = stringHolder.lbl_NA.Text;
                }
                hashtable.Add(a, b);
                maxLength = Math.Max(a.Length, Math.Max(b.Length, maxLength));

                a = stringHolder.lbl_Resolution.Text;
                b = tc_Com_.VideoWidth.ToString() + " x " + tc_Com_.VideoHeight.ToString();
                hashtable.Add(a, b);
                maxLength = Math.Max(a.Length, Math.Max(b.Length, maxLength));

                a = stringHolder.lbl_AspectRatio.Text;
                // AspectRatioMode is cast to TC_AspectRatio, and each listed mode maps to its own
                // label text.
                switch ((TC_AspectRatio)tc_Com_.AspectRatioMode)
                {
                    case TC_AspectRatio.Auto:
                        b = stringHolder.lbl_Auto.Text;
                        break;
                    case TC_AspectRatio.Square04x3:
                        b = stringHolder.lbl_4_3.Text;
                        break;
                    case TC_AspectRatio.LetterboxFilm16x9:
                        b = stringHolder.lbl_16_9.Text;
                        break;
                    case TC_AspectRatio.LetterboxTV04x3:
                        b = stringHolder.lbl_4_3_LetterBox.Text;
                        break;
                    case TC_AspectRatio.Crop04x3:
                        b = stringHolder.lbl_4_3_Crop.Text;
                        break;
                    case TC_AspectRatio.Anamorphic16x9:
                        b = stringHolder.lbl_4_3_Anamorphic_Squeeze.Text;
                        break;
                    case TC_AspectRatio.Pillarbox16x9:
                        b = stringHolder.lbl_16_9_Pillarbox.Text;
                        break;
                    case TC_AspectRatio.Crop16x9:
                        b = stringHolder.lbl_16_9_Crop.Text;
                        break;
                    case TC_AspectRatio.AnamorphicTV04x3:
                        b = stringHolder.lbl_16_9_Anamorphic_Stretch.Text;
                        break;
                    case TC_AspectRatio.CropAnamorphicPillarbox:
                        b = stringHolder.lbl_169_149_Crop_Pillarbox.Text;
                        break;
                    case TC_AspectRatio.CropAnamorphicLetterbox:
                        b = stringHolder.lbl_43_149_Crop_Letterbox.Text;
                        break;
                }
                hashtable.Add(a, b);
                maxLength = Math.Max(a.Length, Math.Max(b.Length, maxLength)); 

                a = stringHolder.lbl_Rotation_Flip.Text;
                // The three rotations show their angle with the degrees label. Any value not
                // listed, not only an explicit "none", falls to the default and shows the None
                // text.
                switch ((TC_FlipRotation)tc_Com_.FlipOrRotation)
                {
                    case TC_FlipRotation.Rotation90:
                        b = "90 " + stringHolder.lbl_Degrees.Text;
                        break;
                    case TC_FlipRotation.Rotation180:
                        b = "180 " + stringHolder.lbl_Degrees.Text;
                        break;
                    case TC_FlipRotation.Rotation270:
                        b = "270 " + stringHolder.lbl_Degrees.Text;
                        break;
                    case TC_FlipRotation.HorizontalFlip:
                        b = stringHolder.lbl_Horizontal_Flip.Text;
                        break;
                    case TC_FlipRotation.VerticalFlip:
                        b = stringHolder.lbl_Vertical_Flip.Text;
                        break;
                    default:
                        b = stringHolder.lbl_None.Text;
                        break;
                }
                hashtable.Add(a, b);
                maxLength = Math.Max(a.Length, Math.Max(b.Length, maxLength));

                a = stringHolder.lbl_GOP_Sequence.Text;
                b = TC_GOPSequence.GetInstance(tc_Com_.GOPSequence).Name;
                hashtable.Add(a, b);
                maxLength = Math.Max(a.Length, Math.Max(b.Length, maxLength));

                a = stringHolder.lbl_Frames_Per_GOP.Text;
                b = tc_Com_.FramesPerGOP.ToString();
                hashtable.Add(a, b);
                maxLength = Math.Max(a.Length, Math.Max(b.Length, maxLength));

                a = stringHolder.lbl_Deinterlacing.Text;
                // A DeinterlacingMode of 0 shows Auto, and any other value shows Off.
                if (tc_Com_.DeinterlacingMode != 0)
                {
                    b = stringHolder.lbl_Off.Text;
                }
                else
                {
                    b = stringHolder.lbl_Auto.Text;
                }
                hashtable.Add(a, b);
                maxLength = Math.Max(a.Length, Math.Max(b.Length, maxLength));

                a = stringHolder.lbl_Inverse_3_3_Pulldown.Text;
                // Any nonzero Inverse3x2Pulldown shows On, and 0 shows Off.
                if (tc_Com_.Inverse3x2Pulldown != 0)
                {
                    b = stringHolder.lbl_On.Text;
                }
                else
                {
                    b = stringHolder.lbl_Off.Text;
                }
                hashtable.Add(a, b);
                maxLength = Math.Max(a.Length, Math.Max(b.Length, maxLength)); 
                a = stringHolder.lbl_Video_Soap.Text;
                // The strength percentage is appended in every case, the default included, so a
                // mode not listed shows e.g. the None text followed by "50%".
                switch ((TC_VideoSoap)tc_Com_.VideoSoapMode)
                {
                    case TC_VideoSoap.Spatial:
                        b = stringHolder.lbl_Spatial.Text + " " + tc_Com_.VideoSoapStrength.ToString() + "%";
                        break;
                    case TC_VideoSoap.Temporal:
                        b = stringHolder.lbl_Temporal.Text + " " + tc_Com_.VideoSoapStrength.ToString() + "%";
                        break;
                    default:
                        b = stringHolder.lbl_None.Text + " " + tc_Com_.VideoSoapStrength.ToString() + "%";
                        break;
                }
                hashtable.Add(a, b);
                maxLength = Math.Max(a.Length, Math.Max(b.Length, maxLength));

                // Audio Parameters
                TC_FileType fileType = TC_FileType.GetInstance(tc_Com_.EncodingStandard);
                // The format is chosen from channel mode, sample rate and audio standard together;
                // the index meaning is explained below.
                int index = fileType.SelectFormat(tc_Com_.AudioChannelMode, tc_Com_.AudioSampleRate, tc_Com_.AudioStandard);
                a = stringHolder.lbl_Audio_Format.Text;
                // SelectFormat gives a 1-based position in AudioFormats, 0 meaning auto.
                b = index == 0 ? stringHolder.lbl_Auto.Text : fileType.AudioFormats[index - 1];
                hashtable.Add(a, b);
                maxLength = Math.Max(a.Length, Math.Max(b.Length, maxLength));

                a = stringHolder.lbl_Bitrate_Audio.Text;
                // Dividing by 1000 as a double keeps fractions, so 192000 shows as "192.00" and
                // 128500 as "128.50".
                b = ((double)tc_Com_.AudioBitrate / 1000).ToString("F") + " " + stringHolder.lbl_kb_second.Text;
                hashtable.Add(a, b);
                maxLength = Math.Max(a.Length, Math.Max(b.Length, maxLength));
            }//destination

            // The lookup uses each row's first-column text. A row whose label is not a key gets
            // null from the "as" cast, and every row needs at least two subitems or SubItems[1]
            // throws.
            foreach (ListViewItem item in lvFileProperties.Items)
            {
                item.SubItems[1].Text = hashtable[item.Text] as string;
            }

            StringBuilder strBldr = new StringBuilder(String.Empty);
            // The extra character keeps at least one space after the longest text. If the longest
            // label or value is 12 characters, every field is padded to 13.
            maxLength++; // get one more space.
            // Hashtable enumeration order is unspecified, so the returned lines need not follow
            // the order in which the rows were added.
            foreach (string key in hashtable.Keys)
            {
                strBldr.Append(AlignString(key, maxLength));
                strBldr.Append(AlignString((string)hashtable[key], maxLength));
                // Every line, the last included, ends with CR LF.
                strBldr.Append("\r\n");
            }

            return strBldr.ToString();


        }
        // this function will return string formatted and unit.
        private String UnitConvertion(double fileSize)
        {
            // Find the measure to show the file size
            double resultNum = fileSize / 1024 < 1000 ? fileSize / 1024 :
                fileSize / 1024 / 1024 < 1000 ? fileSize / 1024 / 1024 : (fileSize / (1024 * 1024)) / 1024;

            // Units and number are picked by the same thresholds, so they always agree. Each step
            // moves on at 1000, not 1024: 1,024,000 bytes is 1000 KB, so it falls through to MB
            // and shows 0.977, while 5,242,880 bytes shows 5.000 with the MB label.
            String units = (int)(fileSize / 1024) < 1000 ? stringHolder.lbl_KB.Text :
                (int)(fileSize / 1024 / 1024) < 1000 ? stringHolder.lbl_MB.Text :
                stringHolder.lbl_GB.Text;

            // Always three decimals, with the unit text appended directly and no space, so 0 bytes
            // gives "0.000" followed by the KB text.
            return String.Format("{0:f3}{1}", resultNum, units);
        }
        // this function will return a string of formatted.
        private static string AlignString(string s, int length)
        {
            // Pads on the right with spaces up to length. Text that is already as long or longer
            // is returned unchanged, never cut. For example, "Duration" at length 12 gains four
            // spaces.
            int spaceNum = length - s.Length;
            if (spaceNum <= 0)
            {
                return s;
            }

            return s + new string(' ', spaceNum);
        }

    }
}
