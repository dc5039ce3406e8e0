#region Using
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using VELVIVEX.ResourceManagement.Foundation.Private;
#endregion

#pragma warning disable 1591
#region Code

namespace VELVIVEX.CLI.Aspect.OverDrive5.Graphics.Dashboard
{
    internal sealed class StringHolder : UserControl
    {

        #region Constants

        /// <summary>
        ///     Default new line/line feed control.
        /// </summary>
        internal const String BSlash_BSlash_n = "\\n";

        /// <summary>
        ///     Default new line/line feed character.
        /// </summary>
        internal const String BSlash_n = "\n";

        #endregion

        #region Standard_References

        internal Label lblStrUnlocked;
        internal Label lblstrTTDiagnostic;
        internal Label lblstrTTtbCoreClock;
        internal Label lblstrTTtbMemoryClock;
        internal Label lblstrC;
        internal Label lblstrMHz;
        internal PictureBox pbOverdrive12;
        internal PictureBox pbOverdrive11;
        internal PictureBox pbOverdrive10;
        internal PictureBox pbOverdrive09;
        internal PictureBox pbOverdrive08;
        internal PictureBox pbOverdrive07;
        internal PictureBox pbOverdrive06;
        internal PictureBox pbOverdrive05;
        internal PictureBox pbOverdrive04;
        internal PictureBox pbOverdrive03;
        internal PictureBox pbOverdrive02;
        internal PictureBox pbOverdrive01;
        internal Label lblStrAll;
        internal Label lblStrGPU;
        internal Label lblStrOf;
        internal Label lblStrLocked;
        internal Label lblStrResume;
        internal Label lblStrTesting;
        internal Label lblStrPassed;
        internal Label lblStrFailed;
        internal Label lblStrDone;
        internal PictureBox pbOverdrive13;
        internal Label lblStrAbort;
        internal Label lblstrTTTestOnce;
        internal Label lblstrTTcheckboxRequestedClockSettings;
        internal Label lblstrMsgOD5WarningPPMode;
        internal Label lblstrMsgOD5WarningACUnplugged;
        internal Label lblstrMsgOD5WarningTitle;
        internal Label lblstrMsgOD5ConfigurationTitle;
        internal Label lblstrGBTitleEnableSelbeNex;
        internal Label lblstrGBTitleRequestedClockSettings;
        internal Label lblStrOK;
        internal Label lblstrPercent;
        internal Label lblstrRPM;
        internal Label lblstrTTtbFanSpeed;
        internal Label lblstrTTcbFanSpeed;
        internal PictureBox pbFanSpeed1;
        internal PictureBox pbFanSpeed3;
        internal PictureBox pbFanSpeed6;
        internal PictureBox pbFanSpeed4;
        internal PictureBox pbFanSpeed5;
        internal PictureBox pbFanSpeed2;
        internal Label lblstrDefault_CRT_Name;
        internal Label lblstrDefault_CV_Name;
        internal Label lblstrDefault_Device_Name;
        internal Label lblstrDefault_DFP_Name;
        internal Label lblstrDefault_LCD_Name;
        internal Label lblstrDefault_TV_Name;
        internal Label lblstrTTtbPC;

        #endregion

        #region Load and Dispose

        internal StringHolder()
        {
            InitializeComponent();
            ResourceManager.ApplyResources(this);
        }

        protected override void Dispose(Boolean isDisposing_)
        {
            base.Dispose(isDisposing_);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(CLI.Aspect.OverDrive5.Graphics.Dashboard.StringHolder));
            this.lblStrUnlocked = new System.Windows.Forms.Label();
            this.lblstrTTDiagnostic = new System.Windows.Forms.Label();
            this.lblstrTTtbCoreClock = new System.Windows.Forms.Label();
            this.lblstrTTtbMemoryClock = new System.Windows.Forms.Label();
            this.lblstrC = new System.Windows.Forms.Label();
            this.lblstrMHz = new System.Windows.Forms.Label();
            this.pbOverdrive04 = new System.Windows.Forms.PictureBox();
            this.pbOverdrive12 = new System.Windows.Forms.PictureBox();
            this.pbOverdrive11 = new System.Windows.Forms.PictureBox();
            this.pbOverdrive10 = new System.Windows.Forms.PictureBox();
            this.pbOverdrive09 = new System.Windows.Forms.PictureBox();
            this.pbOverdrive08 = new System.Windows.Forms.PictureBox();
            this.pbOverdrive07 = new System.Windows.Forms.PictureBox();
            this.pbOverdrive06 = new System.Windows.Forms.PictureBox();
            this.pbOverdrive05 = new System.Windows.Forms.PictureBox();
            this.pbOverdrive03 = new System.Windows.Forms.PictureBox();
            this.pbOverdrive02 = new System.Windows.Forms.PictureBox();
            this.pbOverdrive01 = new System.Windows.Forms.PictureBox();
            this.lblStrAll = new System.Windows.Forms.Label();
            this.lblStrGPU = new System.Windows.Forms.Label();
            this.lblStrOf = new System.Windows.Forms.Label();
            this.lblStrLocked = new System.Windows.Forms.Label();
            this.lblStrResume = new System.Windows.Forms.Label();
            this.lblStrTesting = new System.Windows.Forms.Label();
            this.lblStrPassed = new System.Windows.Forms.Label();
            this.lblStrFailed = new System.Windows.Forms.Label();
            this.lblStrDone = new System.Windows.Forms.Label();
            this.pbOverdrive13 = new System.Windows.Forms.PictureBox();
            this.lblStrAbort = new System.Windows.Forms.Label();
            this.lblstrTTTestOnce = new System.Windows.Forms.Label();
            this.lblstrTTcheckboxRequestedClockSettings = new System.Windows.Forms.Label();
            this.lblstrMsgOD5WarningPPMode = new System.Windows.Forms.Label();
            this.lblstrMsgOD5WarningACUnplugged = new System.Windows.Forms.Label();
            this.lblstrMsgOD5WarningTitle = new System.Windows.Forms.Label();
            this.lblstrMsgOD5ConfigurationTitle = new System.Windows.Forms.Label();
            this.lblstrGBTitleEnableSelbeNex = new System.Windows.Forms.Label();
            this.lblstrGBTitleRequestedClockSettings = new System.Windows.Forms.Label();
            this.lblStrOK = new System.Windows.Forms.Label();
            this.lblstrPercent = new System.Windows.Forms.Label();
            this.lblstrRPM = new System.Windows.Forms.Label();
            this.lblstrTTtbFanSpeed = new System.Windows.Forms.Label();
            this.lblstrTTcbFanSpeed = new System.Windows.Forms.Label();
            this.pbFanSpeed1 = new System.Windows.Forms.PictureBox();
            this.pbFanSpeed3 = new System.Windows.Forms.PictureBox();
            this.pbFanSpeed6 = new System.Windows.Forms.PictureBox();
            this.pbFanSpeed4 = new System.Windows.Forms.PictureBox();
            this.pbFanSpeed5 = new System.Windows.Forms.PictureBox();
            this.pbFanSpeed2 = new System.Windows.Forms.PictureBox();
            this.lblstrDefault_CRT_Name = new System.Windows.Forms.Label();
            this.lblstrDefault_CV_Name = new System.Windows.Forms.Label();
            this.lblstrDefault_Device_Name = new System.Windows.Forms.Label();
            this.lblstrDefault_DFP_Name = new System.Windows.Forms.Label();
            this.lblstrDefault_LCD_Name = new System.Windows.Forms.Label();
            this.lblstrDefault_TV_Name = new System.Windows.Forms.Label();
            this.lblstrTTtbPC = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pbOverdrive04)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbOverdrive12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbOverdrive11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbOverdrive10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbOverdrive09)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbOverdrive08)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbOverdrive07)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbOverdrive06)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbOverdrive05)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbOverdrive03)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbOverdrive02)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbOverdrive01)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbOverdrive13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbFanSpeed1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbFanSpeed3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbFanSpeed6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbFanSpeed4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbFanSpeed5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbFanSpeed2)).BeginInit();
            this.SuspendLayout();
            // 
            // lblStrUnlocked
            // 
            this.lblStrUnlocked.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblStrUnlocked, "lblStrUnlocked");
            this.lblStrUnlocked.Name = "lblStrUnlocked";
            // 
            // lblstrTTDiagnostic
            // 
            this.lblstrTTDiagnostic.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblstrTTDiagnostic, "lblstrTTDiagnostic");
            this.lblstrTTDiagnostic.Name = "lblstrTTDiagnostic";
            // 
            // lblstrTTtbCoreClock
            // 
            this.lblstrTTtbCoreClock.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblstrTTtbCoreClock, "lblstrTTtbCoreClock");
            this.lblstrTTtbCoreClock.Name = "lblstrTTtbCoreClock";
            // 
            // lblstrTTtbMemoryClock
            // 
            this.lblstrTTtbMemoryClock.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblstrTTtbMemoryClock, "lblstrTTtbMemoryClock");
            this.lblstrTTtbMemoryClock.Name = "lblstrTTtbMemoryClock";
            // 
            // lblstrC
            // 
            resources.ApplyResources(this.lblstrC, "lblstrC");
            this.lblstrC.Name = "lblstrC";
            // 
            // lblstrMHz
            // 
            resources.ApplyResources(this.lblstrMHz, "lblstrMHz");
            this.lblstrMHz.Name = "lblstrMHz";
            // 
            // pbOverdrive04
            // 
            resources.ApplyResources(this.pbOverdrive04, "pbOverdrive04");
            this.pbOverdrive04.Name = "pbOverdrive04";
            this.pbOverdrive04.TabStop = false;
            // 
            // pbOverdrive12
            // 
            resources.ApplyResources(this.pbOverdrive12, "pbOverdrive12");
            this.pbOverdrive12.Name = "pbOverdrive12";
            this.pbOverdrive12.TabStop = false;
            // 
            // pbOverdrive11
            // 
            resources.ApplyResources(this.pbOverdrive11, "pbOverdrive11");
            this.pbOverdrive11.Name = "pbOverdrive11";
            this.pbOverdrive11.TabStop = false;
            // 
            // pbOverdrive10
            // 
            resources.ApplyResources(this.pbOverdrive10, "pbOverdrive10");
            this.pbOverdrive10.Name = "pbOverdrive10";
            this.pbOverdrive10.TabStop = false;
            // 
            // pbOverdrive09
            // 
            resources.ApplyResources(this.pbOverdrive09, "pbOverdrive09");
            this.pbOverdrive09.Name = "pbOverdrive09";
            this.pbOverdrive09.TabStop = false;
            // 
            // pbOverdrive08
            // 
            resources.ApplyResources(this.pbOverdrive08, "pbOverdrive08");
            this.pbOverdrive08.Name = "pbOverdrive08";
            this.pbOverdrive08.TabStop = false;
            // 
            // pbOverdrive07
            // 
            resources.ApplyResources(this.pbOverdrive07, "pbOverdrive07");
            this.pbOverdrive07.Name = "pbOverdrive07";
            this.pbOverdrive07.TabStop = false;
            // 
            // pbOverdrive06
            // 
            resources.ApplyResources(this.pbOverdrive06, "pbOverdrive06");
            this.pbOverdrive06.Name = "pbOverdrive06";
            this.pbOverdrive06.TabStop = false;
            // 
            // pbOverdrive05
            // 
            resources.ApplyResources(this.pbOverdrive05, "pbOverdrive05");
            this.pbOverdrive05.Name = "pbOverdrive05";
            this.pbOverdrive05.TabStop = false;
            // 
            // pbOverdrive03
            // 
            resources.ApplyResources(this.pbOverdrive03, "pbOverdrive03");
            this.pbOverdrive03.Name = "pbOverdrive03";
            this.pbOverdrive03.TabStop = false;
            // 
            // pbOverdrive02
            // 
            resources.ApplyResources(this.pbOverdrive02, "pbOverdrive02");
            this.pbOverdrive02.Name = "pbOverdrive02";
            this.pbOverdrive02.TabStop = false;
            // 
            // pbOverdrive01
            // 
            resources.ApplyResources(this.pbOverdrive01, "pbOverdrive01");
            this.pbOverdrive01.Name = "pbOverdrive01";
            this.pbOverdrive01.TabStop = false;
            // 
            // lblStrAll
            // 
            resources.ApplyResources(this.lblStrAll, "lblStrAll");
            this.lblStrAll.Name = "lblStrAll";
            // 
            // lblStrGPU
            // 
            resources.ApplyResources(this.lblStrGPU, "lblStrGPU");
            this.lblStrGPU.Name = "lblStrGPU";
            // 
            // lblStrOf
            // 
            resources.ApplyResources(this.lblStrOf, "lblStrOf");
            this.lblStrOf.Name = "lblStrOf";
            // 
            // lblStrLocked
            // 
            this.lblStrLocked.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblStrLocked, "lblStrLocked");
            this.lblStrLocked.Name = "lblStrLocked";
            // 
            // lblStrResume
            // 
            this.lblStrResume.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblStrResume, "lblStrResume");
            this.lblStrResume.Name = "lblStrResume";
            // 
            // lblStrTesting
            // 
            this.lblStrTesting.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblStrTesting, "lblStrTesting");
            this.lblStrTesting.Name = "lblStrTesting";
            // 
            // lblStrPassed
            // 
            this.lblStrPassed.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblStrPassed, "lblStrPassed");
            this.lblStrPassed.Name = "lblStrPassed";
            // 
            // lblStrFailed
            // 
            this.lblStrFailed.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblStrFailed, "lblStrFailed");
            this.lblStrFailed.Name = "lblStrFailed";
            // 
            // lblStrDone
            // 
            this.lblStrDone.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblStrDone, "lblStrDone");
            this.lblStrDone.Name = "lblStrDone";
            // 
            // pbOverdrive13
            // 
            resources.ApplyResources(this.pbOverdrive13, "pbOverdrive13");
            this.pbOverdrive13.Name = "pbOverdrive13";
            this.pbOverdrive13.TabStop = false;
            // 
            // lblStrAbort
            // 
            this.lblStrAbort.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblStrAbort, "lblStrAbort");
            this.lblStrAbort.Name = "lblStrAbort";
            // 
            // lblstrTTTestOnce
            // 
            this.lblstrTTTestOnce.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblstrTTTestOnce, "lblstrTTTestOnce");
            this.lblstrTTTestOnce.Name = "lblstrTTTestOnce";
            // 
            // lblstrTTcheckboxRequestedClockSettings
            // 
            this.lblstrTTcheckboxRequestedClockSettings.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblstrTTcheckboxRequestedClockSettings, "lblstrTTcheckboxRequestedClockSettings");
            this.lblstrTTcheckboxRequestedClockSettings.Name = "lblstrTTcheckboxRequestedClockSettings";
            // 
            // lblstrMsgOD5WarningPPMode
            // 
            this.lblstrMsgOD5WarningPPMode.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblstrMsgOD5WarningPPMode, "lblstrMsgOD5WarningPPMode");
            this.lblstrMsgOD5WarningPPMode.Name = "lblstrMsgOD5WarningPPMode";
            // 
            // lblstrMsgOD5WarningACUnplugged
            // 
            this.lblstrMsgOD5WarningACUnplugged.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblstrMsgOD5WarningACUnplugged, "lblstrMsgOD5WarningACUnplugged");
            this.lblstrMsgOD5WarningACUnplugged.Name = "lblstrMsgOD5WarningACUnplugged";
            // 
            // lblstrMsgOD5WarningTitle
            // 
            this.lblstrMsgOD5WarningTitle.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblstrMsgOD5WarningTitle, "lblstrMsgOD5WarningTitle");
            this.lblstrMsgOD5WarningTitle.Name = "lblstrMsgOD5WarningTitle";
            // 
            // lblstrMsgOD5ConfigurationTitle
            // 
            this.lblstrMsgOD5ConfigurationTitle.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblstrMsgOD5ConfigurationTitle, "lblstrMsgOD5ConfigurationTitle");
            this.lblstrMsgOD5ConfigurationTitle.Name = "lblstrMsgOD5ConfigurationTitle";
            // 
            // lblstrGBTitleEnableSelbeNex
            // 
            this.lblstrGBTitleEnableSelbeNex.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblstrGBTitleEnableSelbeNex, "lblstrGBTitleEnableSelbeNex");
            this.lblstrGBTitleEnableSelbeNex.Name = "lblstrGBTitleEnableSelbeNex";
            // 
            // lblstrGBTitleRequestedClockSettings
            // 
            this.lblstrGBTitleRequestedClockSettings.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblstrGBTitleRequestedClockSettings, "lblstrGBTitleRequestedClockSettings");
            this.lblstrGBTitleRequestedClockSettings.Name = "lblstrGBTitleRequestedClockSettings";
            // 
            // lblStrOK
            // 
            this.lblStrOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblStrOK, "lblStrOK");
            this.lblStrOK.Name = "lblStrOK";
            // 
            // lblstrPercent
            // 
            resources.ApplyResources(this.lblstrPercent, "lblstrPercent");
            this.lblstrPercent.Name = "lblstrPercent";
            // 
            // lblstrRPM
            // 
            resources.ApplyResources(this.lblstrRPM, "lblstrRPM");
            this.lblstrRPM.Name = "lblstrRPM";
            // 
            // lblstrTTtbFanSpeed
            // 
            this.lblstrTTtbFanSpeed.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblstrTTtbFanSpeed, "lblstrTTtbFanSpeed");
            this.lblstrTTtbFanSpeed.Name = "lblstrTTtbFanSpeed";
            // 
            // lblstrTTcbFanSpeed
            // 
            this.lblstrTTcbFanSpeed.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblstrTTcbFanSpeed, "lblstrTTcbFanSpeed");
            this.lblstrTTcbFanSpeed.Name = "lblstrTTcbFanSpeed";
            // 
            // pbFanSpeed1
            // 
            resources.ApplyResources(this.pbFanSpeed1, "pbFanSpeed1");
            this.pbFanSpeed1.Name = "pbFanSpeed1";
            this.pbFanSpeed1.TabStop = false;
            // 
            // pbFanSpeed3
            // 
            resources.ApplyResources(this.pbFanSpeed3, "pbFanSpeed3");
            this.pbFanSpeed3.Name = "pbFanSpeed3";
            this.pbFanSpeed3.TabStop = false;
            // 
            // pbFanSpeed6
            // 
            resources.ApplyResources(this.pbFanSpeed6, "pbFanSpeed6");
            this.pbFanSpeed6.Name = "pbFanSpeed6";
            this.pbFanSpeed6.TabStop = false;
            // 
            // pbFanSpeed4
            // 
            resources.ApplyResources(this.pbFanSpeed4, "pbFanSpeed4");
            this.pbFanSpeed4.Name = "pbFanSpeed4";
            this.pbFanSpeed4.TabStop = false;
            // 
            // pbFanSpeed5
            // 
            resources.ApplyResources(this.pbFanSpeed5, "pbFanSpeed5");
            this.pbFanSpeed5.Name = "pbFanSpeed5";
            this.pbFanSpeed5.TabStop = false;
            // 
            // pbFanSpeed2
            // 
            resources.ApplyResources(this.pbFanSpeed2, "pbFanSpeed2");
            this.pbFanSpeed2.Name = "pbFanSpeed2";
            this.pbFanSpeed2.TabStop = false;
            // 
            // lblstrDefault_CRT_Name
            // 
            resources.ApplyResources(this.lblstrDefault_CRT_Name, "lblstrDefault_CRT_Name");
            this.lblstrDefault_CRT_Name.Name = "lblstrDefault_CRT_Name";
            // 
            // lblstrDefault_CV_Name
            // 
            resources.ApplyResources(this.lblstrDefault_CV_Name, "lblstrDefault_CV_Name");
            this.lblstrDefault_CV_Name.Name = "lblstrDefault_CV_Name";
            // 
            // lblstrDefault_Device_Name
            // 
            resources.ApplyResources(this.lblstrDefault_Device_Name, "lblstrDefault_Device_Name");
            this.lblstrDefault_Device_Name.Name = "lblstrDefault_Device_Name";
            // 
            // lblstrDefault_DFP_Name
            // 
            resources.ApplyResources(this.lblstrDefault_DFP_Name, "lblstrDefault_DFP_Name");
            this.lblstrDefault_DFP_Name.Name = "lblstrDefault_DFP_Name";
            // 
            // lblstrDefault_LCD_Name
            // 
            resources.ApplyResources(this.lblstrDefault_LCD_Name, "lblstrDefault_LCD_Name");
            this.lblstrDefault_LCD_Name.Name = "lblstrDefault_LCD_Name";
            // 
            // lblstrDefault_TV_Name
            // 
            resources.ApplyResources(this.lblstrDefault_TV_Name, "lblstrDefault_TV_Name");
            this.lblstrDefault_TV_Name.Name = "lblstrDefault_TV_Name";
            // 
            // lblstrTTtbPC
            // 
            this.lblstrTTtbPC.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblstrTTtbPC, "lblstrTTtbPC");
            this.lblstrTTtbPC.Name = "lblstrTTtbPC";
            // 
            // StringHolder
            // 
            this.Controls.Add(this.lblstrTTtbPC);
            this.Controls.Add(this.lblstrDefault_TV_Name);
            this.Controls.Add(this.lblstrDefault_LCD_Name);
            this.Controls.Add(this.lblstrDefault_DFP_Name);
            this.Controls.Add(this.lblstrDefault_Device_Name);
            this.Controls.Add(this.lblstrDefault_CV_Name);
            this.Controls.Add(this.lblstrDefault_CRT_Name);
            this.Controls.Add(this.pbFanSpeed2);
            this.Controls.Add(this.pbFanSpeed5);
            this.Controls.Add(this.pbFanSpeed4);
            this.Controls.Add(this.pbFanSpeed6);
            this.Controls.Add(this.pbFanSpeed3);
            this.Controls.Add(this.pbFanSpeed1);
            this.Controls.Add(this.lblstrTTcbFanSpeed);
            this.Controls.Add(this.lblstrTTtbFanSpeed);
            this.Controls.Add(this.lblstrRPM);
            this.Controls.Add(this.lblstrPercent);
            this.Controls.Add(this.lblStrOK);
            this.Controls.Add(this.lblstrGBTitleRequestedClockSettings);
            this.Controls.Add(this.lblstrGBTitleEnableSelbeNex);
            this.Controls.Add(this.lblstrMsgOD5ConfigurationTitle);
            this.Controls.Add(this.lblstrMsgOD5WarningTitle);
            this.Controls.Add(this.lblstrMsgOD5WarningACUnplugged);
            this.Controls.Add(this.lblstrMsgOD5WarningPPMode);
            this.Controls.Add(this.lblstrTTcheckboxRequestedClockSettings);
            this.Controls.Add(this.lblstrTTTestOnce);
            this.Controls.Add(this.lblStrAbort);
            this.Controls.Add(this.pbOverdrive13);
            this.Controls.Add(this.lblStrDone);
            this.Controls.Add(this.lblStrFailed);
            this.Controls.Add(this.lblStrPassed);
            this.Controls.Add(this.lblStrTesting);
            this.Controls.Add(this.lblStrResume);
            this.Controls.Add(this.lblStrLocked);
            this.Controls.Add(this.lblStrOf);
            this.Controls.Add(this.lblStrGPU);
            this.Controls.Add(this.lblStrAll);
            this.Controls.Add(this.pbOverdrive04);
            this.Controls.Add(this.pbOverdrive12);
            this.Controls.Add(this.pbOverdrive11);
            this.Controls.Add(this.pbOverdrive10);
            this.Controls.Add(this.pbOverdrive09);
            this.Controls.Add(this.pbOverdrive08);
            this.Controls.Add(this.pbOverdrive07);
            this.Controls.Add(this.pbOverdrive06);
            this.Controls.Add(this.pbOverdrive05);
            this.Controls.Add(this.pbOverdrive03);
            this.Controls.Add(this.pbOverdrive02);
            this.Controls.Add(this.pbOverdrive01);
            this.Controls.Add(this.lblstrC);
            this.Controls.Add(this.lblstrMHz);
            this.Controls.Add(this.lblstrTTtbMemoryClock);
            this.Controls.Add(this.lblstrTTtbCoreClock);
            this.Controls.Add(this.lblstrTTDiagnostic);
            this.Controls.Add(this.lblStrUnlocked);
            resources.ApplyResources(this, "$this");
            this.Name = "StringHolder";
            ((System.ComponentModel.ISupportInitialize)(this.pbOverdrive04)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbOverdrive12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbOverdrive11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbOverdrive10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbOverdrive09)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbOverdrive08)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbOverdrive07)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbOverdrive06)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbOverdrive05)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbOverdrive03)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbOverdrive02)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbOverdrive01)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbOverdrive13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbFanSpeed1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbFanSpeed3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbFanSpeed6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbFanSpeed4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbFanSpeed5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbFanSpeed2)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

    }

}
    
#endregion

#pragma warning restore 1591
