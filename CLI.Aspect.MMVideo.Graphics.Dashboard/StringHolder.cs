/*
 * Creates a control whose labels get their text and settings from resources, keyed by each label's
 * name. The designer method creates every label, applies its resource entry, names it, and adds it
 * to this control's Controls collection. The constructor then passes the finished control to the
 * project's own resource manager. Code in the same assembly can reach each label through its
 * internal field.
 */
#region Imports

using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

#endregion

namespace VELVIVEX.CLI.Aspect.MMVideo.Graphics.Dashboard
{
  class StringHolder : UserControl
  {
    #region Private/Internal/Protected Storages

    /// <summary>
    /// The string passed with each label to ApplyResources in InitializeComponent is its resource
    /// key, so changing that string without changing the resource entries leaves the label without
    /// its stored values.
    /// </summary>
    internal Label lblstrBannerText;
    internal Label lblstrSubMenuStandard;
    internal Label lblstrSubMenuOverlay;
    internal Label lblstrBannerOverlay;
    internal Label lblstrTTSaturationAdjust;
    internal Label lblstrTTApplication;
    internal Label lblstrTTHueAdjust;
    internal Label lblstrTTGammaAdjust;
    internal Label lblstrTTContrastAdjust;
    internal Label label1;
    internal Label lblstrTTBrightnessAdjust;
    internal Label lblstrTTPulldown;
    internal Label lblExtended;
    internal Label lblClone;
    internal Label lblTheaterMode;
    internal Label lblSameOnAllDisplay;
    internal Label lblstrTTExtendedMode;
    internal Label lblstrTTCloneMode;
    internal Label lblstrTTFullScreen;
    internal Label lblstrTTSourceVideo;
    internal Label lblStandardMode;
    internal Label lblSecondDisplay;
    internal Label lblMainDisplay;
    internal Label lblVectorAdaptive;
    internal Label lblstrTTDeinterlacing;
    internal Label lblWeaveMode;
    internal Label lblWeave;
    internal Label lblMotionAdaptive;
    internal Label lblAdaptive;
    internal Label lblBob;
    internal Label lblAutoDetect;
    internal Label lblstrTTWindowsMedia;
    internal Label lblstrDualMode;
    internal Label lblstrSubMenuVidColor;
    internal Label lblstrSubMenuVidQuality;
    internal Label lblOTMNotSupport;
    internal Label lblExtendedDesktopMode;
    internal Label lblSingleDispMode;
    internal Label lblOTMSingleDispWarn;
    internal Label lblCurrDispMode;
    internal Label lblstrTTDenoiseEnable;
    internal Label lblstrTTEdgeEnhanceEnable;
    internal Label lblstrTTDenoiseAdjust;
    internal Label lblstrTTEdgeEnhanceAdjust;
    internal Label lblstrTTTrueWhiteEnable;
    internal Label lblstrTTTrueWhiteAdjust;
    internal Label lblstrTTFleshToneEnable;
    internal Label lblstrTTFleshToneAdjust;
    internal Label lblstrTTVibranceEnable;
    internal Label lblstrTTVibranceAdjust;
    internal Label lblstrTTAutoDeinterlace;
    internal Label lblstrTTDynamicContrast;
    internal Label lblDynamicRange_Limited;
    internal Label lblDynamicRange_Full;
    internal Label lblstrTTStaticGamma;
    internal Label lblstrTTVideoPlayback;
    internal Label lblstrTTBlueStretch;
    internal Label lblstrTTDynamicRange;
    internal Label lblstrTTDynamicRange_Items;
    internal Label lblstrTTStaticGammaEnable;
    internal Label lblStrEnableVideoGamma;
    internal Label lblStrEnableBrighterWhites;
    internal Label lblStrEnableDynamicRange;
    internal Label lblStrSmoothVideoPlayback;
    internal Label lblStrVPBSettings;
    internal Label lblstrTTDemoMode;
    internal Label lblStrTTDMSplitScreen;
    internal Label lblStrTTDMFSEnhancedVideoOn;
    internal Label lblStrTTDMFSEnhancedVideoOff;
    internal Label lblMNREnableTooltip;
    internal Label lblDeblockingEnableTooltip;
    internal Label lblMNRSliderToolTip;
    internal Label lblDeblockingSliderTooltip;
    internal Label lblstrTTBrightness;
    internal Label lblstrTTSaturation;
    internal Label lblstrTTContrast;
    internal Label lblstrTTTint;
    internal Label lblStrTTInternetVideo;
    internal Label lblOTMlinkDesc;
    internal Label lblOTMlink2DM;

    /// <summary>
    /// Container for designer components; Dispose releases it only when it is non-null.
    /// </summary>
    private IContainer components;

    #endregion Private/Internal/Protected Storages

    #region Constructor

    /// <summary>
    /// Internal, so only code in the same assembly can construct this control.
    /// </summary>
    internal StringHolder()
    {
      // Must run first, because it creates every label field; the fields are null until then.
      InitializeComponent();

      // Runs only after all labels exist and have been added to this control, so the fully built
      // control tree is handed over in one call.
      ResourceManagement.Foundation.Private.ResourceManager.
        ApplyResources(this);
    }

    #endregion Constructor

    #region Protected Methods

    protected override void Dispose(bool disposing)
    {
      // disposing is true only for an explicit Dispose call, so the finalizer path never touches
      // the managed container.
      if (disposing && (components != null))
      {
        components.Dispose();
        // Clearing the field makes a repeated Dispose call skip the container instead of disposing
        // it twice.
        components = null;
      }

      // Base Control disposal also disposes the labels held in Controls, so they need no separate
      // release here.
      base.Dispose(disposing);
    }

    #endregion Protected Methods

    #region Designer generated code

    /// <summary>
    /// required method for designer support - do not modify the contents of
    /// this method with the code editor
    /// </summary>
    private void InitializeComponent()
    {
      var resources = new ComponentResourceManager(typeof(StringHolder));
      this.lblstrSubMenuStandard = new Label();
      this.lblstrSubMenuOverlay = new Label();
      this.lblstrBannerText = new Label();
      this.lblstrBannerOverlay = new Label();
      this.lblstrTTSaturationAdjust = new Label();
      this.lblstrTTApplication = new Label();
      this.lblstrTTHueAdjust = new Label();
      this.lblstrTTGammaAdjust = new Label();
      this.lblstrTTContrastAdjust = new Label();
      this.label1 = new Label();
      this.lblstrTTBrightnessAdjust = new Label();
      this.lblstrTTPulldown = new Label();
      this.lblExtended = new Label();
      this.lblClone = new Label();
      this.lblTheaterMode = new Label();
      this.lblSameOnAllDisplay = new Label();
      this.lblstrTTExtendedMode = new Label();
      this.lblstrTTCloneMode = new Label();
      this.lblstrTTFullScreen = new Label();
      this.lblstrTTSourceVideo = new Label();
      this.lblStandardMode = new Label();
      this.lblSecondDisplay = new Label();
      this.lblMainDisplay = new Label();
      this.lblVectorAdaptive = new Label();
      this.lblstrTTDeinterlacing = new Label();
      this.lblWeaveMode = new Label();
      this.lblWeave = new Label();
      this.lblMotionAdaptive = new Label();
      this.lblAdaptive = new Label();
      this.lblBob = new Label();
      this.lblAutoDetect = new Label();
      this.lblstrTTWindowsMedia = new Label();
      this.lblstrDualMode = new Label();
      this.lblstrSubMenuVidColor = new Label();
      this.lblstrSubMenuVidQuality = new Label();
      this.lblOTMNotSupport = new Label();
      this.lblExtendedDesktopMode = new Label();
      this.lblSingleDispMode = new Label();
      this.lblOTMSingleDispWarn = new Label();
      this.lblCurrDispMode = new Label();
      this.lblstrTTDenoiseEnable = new Label();
      this.lblstrTTEdgeEnhanceEnable = new Label();
      this.lblstrTTDenoiseAdjust = new Label();
      this.lblstrTTEdgeEnhanceAdjust = new Label();
      this.lblstrTTTrueWhiteEnable = new Label();
      this.lblstrTTTrueWhiteAdjust = new Label();
      this.lblstrTTFleshToneEnable = new Label();
      this.lblstrTTFleshToneAdjust = new Label();
      this.lblstrTTVibranceEnable = new Label();
      this.lblstrTTVibranceAdjust = new Label();
      this.lblstrTTAutoDeinterlace = new Label();
      this.lblstrTTDynamicContrast = new Label();
      this.lblDynamicRange_Limited = new Label();
      this.lblDynamicRange_Full = new Label();
      this.lblstrTTStaticGamma = new Label();
      this.lblstrTTVideoPlayback = new Label();
      this.lblstrTTBlueStretch = new Label();
      this.lblstrTTDynamicRange = new Label();
      this.lblstrTTDynamicRange_Items = new Label();
      this.lblstrTTStaticGammaEnable = new Label();
      this.lblStrEnableVideoGamma = new Label();
      this.lblStrEnableBrighterWhites = new Label();
      this.lblStrEnableDynamicRange = new Label();
      this.lblStrSmoothVideoPlayback = new Label();
      this.lblStrVPBSettings = new Label();
      this.lblstrTTDemoMode = new Label();
      this.lblStrTTDMSplitScreen = new Label();
      this.lblStrTTDMFSEnhancedVideoOn = new Label();
      this.lblStrTTDMFSEnhancedVideoOff = new Label();
      this.lblMNREnableTooltip = new Label();
      this.lblDeblockingEnableTooltip = new Label();
      this.lblMNRSliderToolTip = new Label();
      this.lblDeblockingSliderTooltip = new Label();
      this.lblstrTTBrightness = new Label();
      this.lblstrTTSaturation = new Label();
      this.lblstrTTContrast = new Label();
      this.lblstrTTTint = new Label();
      this.lblStrTTInternetVideo = new Label();
      this.lblOTMlinkDesc = new Label();
      this.lblOTMlink2DM = new Label();
      this.SuspendLayout();
      // 
      // lblstrSubMenuStandard
      // 
      resources.ApplyResources(this.lblstrSubMenuStandard, "lblstrSubMenuStandard");
      this.lblstrSubMenuStandard.Name = "lblstrSubMenuStandard";
      // 
      // lblstrSubMenuOverlay
      // 
      resources.ApplyResources(this.lblstrSubMenuOverlay, "lblstrSubMenuOverlay");
      this.lblstrSubMenuOverlay.Name = "lblstrSubMenuOverlay";
      // 
      // lblstrBannerText
      // 
      resources.ApplyResources(this.lblstrBannerText, "lblstrBannerText");
      this.lblstrBannerText.Name = "lblstrBannerText";
      // 
      // lblstrBannerOverlay
      // 
      resources.ApplyResources(this.lblstrBannerOverlay, "lblstrBannerOverlay");
      this.lblstrBannerOverlay.Name = "lblstrBannerOverlay";
      // 
      // lblstrTTSaturationAdjust
      // 
      resources.ApplyResources(this.lblstrTTSaturationAdjust, "lblstrTTSaturationAdjust");
      this.lblstrTTSaturationAdjust.Name = "lblstrTTSaturationAdjust";
      // 
      // lblstrTTApplication
      // 
      resources.ApplyResources(this.lblstrTTApplication, "lblstrTTApplication");
      this.lblstrTTApplication.Name = "lblstrTTApplication";
      // 
      // lblstrTTHueAdjust
      // 
      resources.ApplyResources(this.lblstrTTHueAdjust, "lblstrTTHueAdjust");
      this.lblstrTTHueAdjust.Name = "lblstrTTHueAdjust";
      // 
      // lblstrTTGammaAdjust
      // 
      resources.ApplyResources(this.lblstrTTGammaAdjust, "lblstrTTGammaAdjust");
      this.lblstrTTGammaAdjust.Name = "lblstrTTGammaAdjust";
      // 
      // lblstrTTContrastAdjust
      // 
      resources.ApplyResources(this.lblstrTTContrastAdjust, "lblstrTTContrastAdjust");
      this.lblstrTTContrastAdjust.Name = "lblstrTTContrastAdjust";
      // 
      // label1
      // 
      resources.ApplyResources(this.label1, "label1");
      this.label1.Name = "label1";
      // 
      // lblstrTTBrightnessAdjust
      // 
      resources.ApplyResources(this.lblstrTTBrightnessAdjust, "lblstrTTBrightnessAdjust");
      this.lblstrTTBrightnessAdjust.Name = "lblstrTTBrightnessAdjust";
      // 
      // lblstrTTPulldown
      // 
      resources.ApplyResources(this.lblstrTTPulldown, "lblstrTTPulldown");
      this.lblstrTTPulldown.Name = "lblstrTTPulldown";
      // 
      // lblExtended
      // 
      resources.ApplyResources(this.lblExtended, "lblExtended");
      this.lblExtended.Name = "lblExtended";
      // 
      // lblClone
      // 
      resources.ApplyResources(this.lblClone, "lblClone");
      this.lblClone.Name = "lblClone";
      // 
      // lblTheaterMode
      // 
      resources.ApplyResources(this.lblTheaterMode, "lblTheaterMode");
      this.lblTheaterMode.Name = "lblTheaterMode";
      // 
      // lblSameOnAllDisplay
      // 
      resources.ApplyResources(this.lblSameOnAllDisplay, "lblSameOnAllDisplay");
      this.lblSameOnAllDisplay.Name = "lblSameOnAllDisplay";
      // 
      // lblstrTTExtendedMode
      // 
      resources.ApplyResources(this.lblstrTTExtendedMode, "lblstrTTExtendedMode");
      this.lblstrTTExtendedMode.Name = "lblstrTTExtendedMode";
      // 
      // lblstrTTCloneMode
      // 
      resources.ApplyResources(this.lblstrTTCloneMode, "lblstrTTCloneMode");
      this.lblstrTTCloneMode.Name = "lblstrTTCloneMode";
      // 
      // lblstrTTFullScreen
      // 
      resources.ApplyResources(this.lblstrTTFullScreen, "lblstrTTFullScreen");
      this.lblstrTTFullScreen.Name = "lblstrTTFullScreen";
      // 
      // lblstrTTSourceVideo
      // 
      resources.ApplyResources(this.lblstrTTSourceVideo, "lblstrTTSourceVideo");
      this.lblstrTTSourceVideo.Name = "lblstrTTSourceVideo";
      // 
      // lblStandardMode
      // 
      resources.ApplyResources(this.lblStandardMode, "lblStandardMode");
      this.lblStandardMode.Name = "lblStandardMode";
      // 
      // lblSecondDisplay
      // 
      resources.ApplyResources(this.lblSecondDisplay, "lblSecondDisplay");
      this.lblSecondDisplay.Name = "lblSecondDisplay";
      // 
      // lblMainDisplay
      // 
      resources.ApplyResources(this.lblMainDisplay, "lblMainDisplay");
      this.lblMainDisplay.Name = "lblMainDisplay";
      // 
      // lblVectorAdaptive
      // 
      resources.ApplyResources(this.lblVectorAdaptive, "lblVectorAdaptive");
      this.lblVectorAdaptive.Name = "lblVectorAdaptive";
      // 
      // lblstrTTDeinterlacing
      // 
      resources.ApplyResources(this.lblstrTTDeinterlacing, "lblstrTTDeinterlacing");
      this.lblstrTTDeinterlacing.Name = "lblstrTTDeinterlacing";
      // 
      // lblWeaveMode
      // 
      resources.ApplyResources(this.lblWeaveMode, "lblWeaveMode");
      this.lblWeaveMode.Name = "lblWeaveMode";
      // 
      // lblWeave
      // 
      resources.ApplyResources(this.lblWeave, "lblWeave");
      this.lblWeave.Name = "lblWeave";
      // 
      // lblMotionAdaptive
      // 
      resources.ApplyResources(this.lblMotionAdaptive, "lblMotionAdaptive");
      this.lblMotionAdaptive.Name = "lblMotionAdaptive";
      // 
      // lblAdaptive
      // 
      resources.ApplyResources(this.lblAdaptive, "lblAdaptive");
      this.lblAdaptive.Name = "lblAdaptive";
      // 
      // lblBob
      // 
      resources.ApplyResources(this.lblBob, "lblBob");
      this.lblBob.Name = "lblBob";
      // 
      // lblAutoDetect
      // 
      resources.ApplyResources(this.lblAutoDetect, "lblAutoDetect");
      this.lblAutoDetect.Name = "lblAutoDetect";
      // 
      // lblstrTTWindowsMedia
      // 
      resources.ApplyResources(this.lblstrTTWindowsMedia, "lblstrTTWindowsMedia");
      this.lblstrTTWindowsMedia.Name = "lblstrTTWindowsMedia";
      // 
      // lblstrDualMode
      // 
      resources.ApplyResources(this.lblstrDualMode, "lblstrDualMode");
      this.lblstrDualMode.Name = "lblstrDualMode";
      // 
      // lblstrSubMenuVidColor
      // 
      resources.ApplyResources(this.lblstrSubMenuVidColor, "lblstrSubMenuVidColor");
      this.lblstrSubMenuVidColor.Name = "lblstrSubMenuVidColor";
      // 
      // lblstrSubMenuVidQuality
      // 
      resources.ApplyResources(this.lblstrSubMenuVidQuality, "lblstrSubMenuVidQuality");
      this.lblstrSubMenuVidQuality.Name = "lblstrSubMenuVidQuality";
      // 
      // lblOTMNotSupport
      // 
      resources.ApplyResources(this.lblOTMNotSupport, "lblOTMNotSupport");
      this.lblOTMNotSupport.FlatStyle = FlatStyle.Standard;
      this.lblOTMNotSupport.Name = "lblOTMNotSupport";
      // 
      // lblExtendedDesktopMode
      // 
      resources.ApplyResources(this.lblExtendedDesktopMode, "lblExtendedDesktopMode");
      this.lblExtendedDesktopMode.FlatStyle = FlatStyle.Standard;
      this.lblExtendedDesktopMode.Name = "lblExtendedDesktopMode";
      // 
      // lblSingleDispMode
      // 
      resources.ApplyResources(this.lblSingleDispMode, "lblSingleDispMode");
      this.lblSingleDispMode.FlatStyle = FlatStyle.Standard;
      this.lblSingleDispMode.Name = "lblSingleDispMode";
      // 
      // lblOTMSingleDispWarn
      // 
      resources.ApplyResources(this.lblOTMSingleDispWarn, "lblOTMSingleDispWarn");
      this.lblOTMSingleDispWarn.FlatStyle = FlatStyle.Standard;
      this.lblOTMSingleDispWarn.Name = "lblOTMSingleDispWarn";
      // 
      // lblCurrDispMode
      // 
      resources.ApplyResources(this.lblCurrDispMode, "lblCurrDispMode");
      this.lblCurrDispMode.FlatStyle = FlatStyle.Standard;
      this.lblCurrDispMode.Name = "lblCurrDispMode";
      // 
      // lblstrTTDenoiseEnable
      // 
      this.lblstrTTDenoiseEnable.FlatStyle = FlatStyle.Standard;
      resources.ApplyResources(this.lblstrTTDenoiseEnable, "lblstrTTDenoiseEnable");
      this.lblstrTTDenoiseEnable.ForeColor = SystemColors.ControlText;
      this.lblstrTTDenoiseEnable.Name = "lblstrTTDenoiseEnable";
      // 
      // lblstrTTEdgeEnhanceEnable
      // 
      this.lblstrTTEdgeEnhanceEnable.FlatStyle = FlatStyle.Standard;
      resources.ApplyResources(this.lblstrTTEdgeEnhanceEnable, "lblstrTTEdgeEnhanceEnable");
      this.lblstrTTEdgeEnhanceEnable.ForeColor = SystemColors.ControlText;
      this.lblstrTTEdgeEnhanceEnable.Name = "lblstrTTEdgeEnhanceEnable";
      // 
      // lblstrTTDenoiseAdjust
      // 
      this.lblstrTTDenoiseAdjust.FlatStyle = FlatStyle.Standard;
      resources.ApplyResources(this.lblstrTTDenoiseAdjust, "lblstrTTDenoiseAdjust");
      this.lblstrTTDenoiseAdjust.ForeColor = SystemColors.ControlText;
      this.lblstrTTDenoiseAdjust.Name = "lblstrTTDenoiseAdjust";
      // 
      // lblstrTTEdgeEnhanceAdjust
      // 
      this.lblstrTTEdgeEnhanceAdjust.FlatStyle = FlatStyle.Standard;
      resources.ApplyResources(this.lblstrTTEdgeEnhanceAdjust, "lblstrTTEdgeEnhanceAdjust");
      this.lblstrTTEdgeEnhanceAdjust.ForeColor = SystemColors.ControlText;
      this.lblstrTTEdgeEnhanceAdjust.Name = "lblstrTTEdgeEnhanceAdjust";
      // 
      // lblstrTTTrueWhiteEnable
      // 
      this.lblstrTTTrueWhiteEnable.FlatStyle = FlatStyle.Standard;
      resources.ApplyResources(this.lblstrTTTrueWhiteEnable, "lblstrTTTrueWhiteEnable");
      this.lblstrTTTrueWhiteEnable.ForeColor = SystemColors.ControlText;
      this.lblstrTTTrueWhiteEnable.Name = "lblstrTTTrueWhiteEnable";
      // 
      // lblstrTTTrueWhiteAdjust
      // 
      this.lblstrTTTrueWhiteAdjust.FlatStyle = FlatStyle.Standard;
      resources.ApplyResources(this.lblstrTTTrueWhiteAdjust, "lblstrTTTrueWhiteAdjust");
      this.lblstrTTTrueWhiteAdjust.ForeColor = SystemColors.ControlText;
      this.lblstrTTTrueWhiteAdjust.Name = "lblstrTTTrueWhiteAdjust";
      // 
      // lblstrTTFleshToneEnable
      // 
      this.lblstrTTFleshToneEnable.FlatStyle = FlatStyle.Standard;
      resources.ApplyResources(this.lblstrTTFleshToneEnable, "lblstrTTFleshToneEnable");
      this.lblstrTTFleshToneEnable.ForeColor = SystemColors.ControlText;
      this.lblstrTTFleshToneEnable.Name = "lblstrTTFleshToneEnable";
      // 
      // lblstrTTFleshToneAdjust
      // 
      this.lblstrTTFleshToneAdjust.FlatStyle = FlatStyle.Standard;
      resources.ApplyResources(this.lblstrTTFleshToneAdjust, "lblstrTTFleshToneAdjust");
      this.lblstrTTFleshToneAdjust.ForeColor = SystemColors.ControlText;
      this.lblstrTTFleshToneAdjust.Name = "lblstrTTFleshToneAdjust";
      // 
      // lblstrTTVibranceEnable
      // 
      this.lblstrTTVibranceEnable.FlatStyle = FlatStyle.Standard;
      resources.ApplyResources(this.lblstrTTVibranceEnable, "lblstrTTVibranceEnable");
      this.lblstrTTVibranceEnable.ForeColor = SystemColors.ControlText;
      this.lblstrTTVibranceEnable.Name = "lblstrTTVibranceEnable";
      // 
      // lblstrTTVibranceAdjust
      // 
      this.lblstrTTVibranceAdjust.FlatStyle = FlatStyle.Standard;
      resources.ApplyResources(this.lblstrTTVibranceAdjust, "lblstrTTVibranceAdjust");
      this.lblstrTTVibranceAdjust.ForeColor = SystemColors.ControlText;
      this.lblstrTTVibranceAdjust.Name = "lblstrTTVibranceAdjust";
      // 
      // lblstrTTAutoDeinterlace
      // 
      this.lblstrTTAutoDeinterlace.FlatStyle = FlatStyle.Standard;
      resources.ApplyResources(this.lblstrTTAutoDeinterlace, "lblstrTTAutoDeinterlace");
      this.lblstrTTAutoDeinterlace.ForeColor = SystemColors.ControlText;
      this.lblstrTTAutoDeinterlace.Name = "lblstrTTAutoDeinterlace";
      // 
      // lblstrTTDynamicContrast
      // 
      this.lblstrTTDynamicContrast.FlatStyle = FlatStyle.Standard;
      resources.ApplyResources(this.lblstrTTDynamicContrast, "lblstrTTDynamicContrast");
      this.lblstrTTDynamicContrast.ForeColor = SystemColors.ControlText;
      this.lblstrTTDynamicContrast.Name = "lblstrTTDynamicContrast";
      // 
      // lblDynamicRange_Limited
      // 
      resources.ApplyResources(this.lblDynamicRange_Limited, "lblDynamicRange_Limited");
      this.lblDynamicRange_Limited.Name = "lblDynamicRange_Limited";
      // 
      // lblDynamicRange_Full
      // 
      resources.ApplyResources(this.lblDynamicRange_Full, "lblDynamicRange_Full");
      this.lblDynamicRange_Full.Name = "lblDynamicRange_Full";
      // 
      // lblstrTTStaticGamma
      // 
      this.lblstrTTStaticGamma.FlatStyle = FlatStyle.Standard;
      resources.ApplyResources(this.lblstrTTStaticGamma, "lblstrTTStaticGamma");
      this.lblstrTTStaticGamma.ForeColor = SystemColors.ControlText;
      this.lblstrTTStaticGamma.Name = "lblstrTTStaticGamma";
      // 
      // lblstrTTVideoPlayback
      // 
      this.lblstrTTVideoPlayback.FlatStyle = FlatStyle.Standard;
      resources.ApplyResources(this.lblstrTTVideoPlayback, "lblstrTTVideoPlayback");
      this.lblstrTTVideoPlayback.ForeColor = SystemColors.ControlText;
      this.lblstrTTVideoPlayback.Name = "lblstrTTVideoPlayback";
      // 
      // lblstrTTBlueStretch
      // 
      this.lblstrTTBlueStretch.FlatStyle = FlatStyle.Standard;
      resources.ApplyResources(this.lblstrTTBlueStretch, "lblstrTTBlueStretch");
      this.lblstrTTBlueStretch.ForeColor = SystemColors.ControlText;
      this.lblstrTTBlueStretch.Name = "lblstrTTBlueStretch";
      // 
      // lblstrTTDynamicRange
      // 
      this.lblstrTTDynamicRange.FlatStyle = FlatStyle.Standard;
      resources.ApplyResources(this.lblstrTTDynamicRange, "lblstrTTDynamicRange");
      this.lblstrTTDynamicRange.ForeColor = SystemColors.ControlText;
      this.lblstrTTDynamicRange.Name = "lblstrTTDynamicRange";
      // 
      // lblstrTTDynamicRange_Items
      // 
      this.lblstrTTDynamicRange_Items.FlatStyle = FlatStyle.Standard;
      resources.ApplyResources(this.lblstrTTDynamicRange_Items, "lblstrTTDynamicRange_Items");
      this.lblstrTTDynamicRange_Items.ForeColor = SystemColors.ControlText;
      this.lblstrTTDynamicRange_Items.Name = "lblstrTTDynamicRange_Items";
      // 
      // lblstrTTStaticGammaEnable
      // 
      this.lblstrTTStaticGammaEnable.FlatStyle = FlatStyle.Standard;
      resources.ApplyResources(this.lblstrTTStaticGammaEnable, "lblstrTTStaticGammaEnable");
      this.lblstrTTStaticGammaEnable.ForeColor = SystemColors.ControlText;
      this.lblstrTTStaticGammaEnable.Name = "lblstrTTStaticGammaEnable";
      // 
      // lblStrEnableVideoGamma
      // 
      resources.ApplyResources(this.lblStrEnableVideoGamma, "lblStrEnableVideoGamma");
      this.lblStrEnableVideoGamma.Name = "lblStrEnableVideoGamma";
      // 
      // lblStrEnableBrighterWhites
      // 
      resources.ApplyResources(this.lblStrEnableBrighterWhites, "lblStrEnableBrighterWhites");
      this.lblStrEnableBrighterWhites.Name = "lblStrEnableBrighterWhites";
      // 
      // lblStrEnableDynamicRange
      // 
      resources.ApplyResources(this.lblStrEnableDynamicRange, "lblStrEnableDynamicRange");
      this.lblStrEnableDynamicRange.Name = "lblStrEnableDynamicRange";
      // 
      // lblStrSmoothVideoPlayback
      // 
      resources.ApplyResources(this.lblStrSmoothVideoPlayback, "lblStrSmoothVideoPlayback");
      this.lblStrSmoothVideoPlayback.Name = "lblStrSmoothVideoPlayback";
      // 
      // lblStrVPBSettings
      // 
      resources.ApplyResources(this.lblStrVPBSettings, "lblStrVPBSettings");
      this.lblStrVPBSettings.Name = "lblStrVPBSettings";
      // 
      // lblstrTTDemoMode
      // 
      this.lblstrTTDemoMode.FlatStyle = FlatStyle.Standard;
      resources.ApplyResources(this.lblstrTTDemoMode, "lblstrTTDemoMode");
      this.lblstrTTDemoMode.ForeColor = SystemColors.ControlText;
      this.lblstrTTDemoMode.Name = "lblstrTTDemoMode";
      // 
      // lblStrTTDMSplitScreen
      // 
      this.lblStrTTDMSplitScreen.FlatStyle = FlatStyle.Standard;
      resources.ApplyResources(this.lblStrTTDMSplitScreen, "lblStrTTDMSplitScreen");
      this.lblStrTTDMSplitScreen.ForeColor = SystemColors.ControlText;
      this.lblStrTTDMSplitScreen.Name = "lblStrTTDMSplitScreen";
      // 
      // lblStrTTDMFSEnhancedVideoOn
      // 
      this.lblStrTTDMFSEnhancedVideoOn.FlatStyle = FlatStyle.Standard;
      resources.ApplyResources(this.lblStrTTDMFSEnhancedVideoOn, "lblStrTTDMFSEnhancedVideoOn");
      this.lblStrTTDMFSEnhancedVideoOn.ForeColor = SystemColors.ControlText;
      this.lblStrTTDMFSEnhancedVideoOn.Name = "lblStrTTDMFSEnhancedVideoOn";
      // 
      // lblStrTTDMFSEnhancedVideoOff
      // 
      this.lblStrTTDMFSEnhancedVideoOff.FlatStyle = FlatStyle.Standard;
      resources.ApplyResources(this.lblStrTTDMFSEnhancedVideoOff, "lblStrTTDMFSEnhancedVideoOff");
      this.lblStrTTDMFSEnhancedVideoOff.ForeColor = SystemColors.ControlText;
      this.lblStrTTDMFSEnhancedVideoOff.Name = "lblStrTTDMFSEnhancedVideoOff";
      // 
      // lblMNREnableTooltip
      // 
      this.lblMNREnableTooltip.FlatStyle = FlatStyle.Standard;
      resources.ApplyResources(this.lblMNREnableTooltip, "lblMNREnableTooltip");
      this.lblMNREnableTooltip.ForeColor = SystemColors.ControlText;
      this.lblMNREnableTooltip.Name = "lblMNREnableTooltip";
      // 
      // lblDeblockingEnableTooltip
      // 
      this.lblDeblockingEnableTooltip.FlatStyle = FlatStyle.Standard;
      resources.ApplyResources(this.lblDeblockingEnableTooltip, "lblDeblockingEnableTooltip");
      this.lblDeblockingEnableTooltip.ForeColor = SystemColors.ControlText;
      this.lblDeblockingEnableTooltip.Name = "lblDeblockingEnableTooltip";
      // 
      // lblMNRSliderToolTip
      // 
      this.lblMNRSliderToolTip.FlatStyle = FlatStyle.Standard;
      resources.ApplyResources(this.lblMNRSliderToolTip, "lblMNRSliderToolTip");
      this.lblMNRSliderToolTip.ForeColor = SystemColors.ControlText;
      this.lblMNRSliderToolTip.Name = "lblMNRSliderToolTip";
      // 
      // lblDeblockingSliderTooltip
      // 
      this.lblDeblockingSliderTooltip.FlatStyle = FlatStyle.Standard;
      resources.ApplyResources(this.lblDeblockingSliderTooltip, "lblDeblockingSliderTooltip");
      this.lblDeblockingSliderTooltip.ForeColor = SystemColors.ControlText;
      this.lblDeblockingSliderTooltip.Name = "lblDeblockingSliderTooltip";
      // 
      // lblstrTTBrightness
      // 
      resources.ApplyResources(this.lblstrTTBrightness, "lblstrTTBrightness");
      this.lblstrTTBrightness.FlatStyle = FlatStyle.Standard;
      this.lblstrTTBrightness.ForeColor = SystemColors.ControlText;
      this.lblstrTTBrightness.Name = "lblstrTTBrightness";
      // 
      // lblstrTTSaturation
      // 
      resources.ApplyResources(this.lblstrTTSaturation, "lblstrTTSaturation");
      this.lblstrTTSaturation.FlatStyle = FlatStyle.Standard;
      this.lblstrTTSaturation.ForeColor = SystemColors.ControlText;
      this.lblstrTTSaturation.Name = "lblstrTTSaturation";
      // 
      // lblstrTTContrast
      // 
      resources.ApplyResources(this.lblstrTTContrast, "lblstrTTContrast");
      this.lblstrTTContrast.FlatStyle = FlatStyle.Standard;
      this.lblstrTTContrast.ForeColor = SystemColors.ControlText;
      this.lblstrTTContrast.Name = "lblstrTTContrast";
      // 
      // lblstrTTTint
      // 
      resources.ApplyResources(this.lblstrTTTint, "lblstrTTTint");
      this.lblstrTTTint.FlatStyle = FlatStyle.Standard;
      this.lblstrTTTint.ForeColor = SystemColors.ControlText;
      this.lblstrTTTint.Name = "lblstrTTTint";
      // 
      // lblStrTTInternetVideo
      // 
      resources.ApplyResources(this.lblStrTTInternetVideo, "lblStrTTInternetVideo");
      this.lblStrTTInternetVideo.Name = "lblStrTTInternetVideo";
      // 
      // lblOTMlinkDesc
      // 
      resources.ApplyResources(this.lblOTMlinkDesc, "lblOTMlinkDesc");
      this.lblOTMlinkDesc.FlatStyle = FlatStyle.Standard;
      this.lblOTMlinkDesc.Name = "lblOTMlinkDesc";
      // 
      // lblOTMlink2DM
      // 
      resources.ApplyResources(this.lblOTMlink2DM, "lblOTMlink2DM");
      this.lblOTMlink2DM.FlatStyle = FlatStyle.Standard;
      this.lblOTMlink2DM.Name = "lblOTMlink2DM";
      // 
      // StringHolder
      // 
      this.Controls.Add(this.lblOTMlink2DM);
      this.Controls.Add(this.lblOTMlinkDesc);
      this.Controls.Add(this.lblStrTTInternetVideo);
      this.Controls.Add(this.lblstrTTTint);
      this.Controls.Add(this.lblstrTTContrast);
      this.Controls.Add(this.lblstrTTSaturation);
      this.Controls.Add(this.lblstrTTBrightness);
      this.Controls.Add(this.lblDeblockingSliderTooltip);
      this.Controls.Add(this.lblMNRSliderToolTip);
      this.Controls.Add(this.lblDeblockingEnableTooltip);
      this.Controls.Add(this.lblMNREnableTooltip);
      this.Controls.Add(this.lblStrTTDMFSEnhancedVideoOff);
      this.Controls.Add(this.lblStrTTDMFSEnhancedVideoOn);
      this.Controls.Add(this.lblStrTTDMSplitScreen);
      this.Controls.Add(this.lblstrTTDemoMode);
      this.Controls.Add(this.lblStrVPBSettings);
      this.Controls.Add(this.lblStrSmoothVideoPlayback);
      this.Controls.Add(this.lblStrEnableDynamicRange);
      this.Controls.Add(this.lblStrEnableBrighterWhites);
      this.Controls.Add(this.lblStrEnableVideoGamma);
      this.Controls.Add(this.lblstrTTStaticGammaEnable);
      this.Controls.Add(this.lblstrTTDynamicRange_Items);
      this.Controls.Add(this.lblstrTTDynamicRange);
      this.Controls.Add(this.lblstrTTBlueStretch);
      this.Controls.Add(this.lblstrTTVideoPlayback);
      this.Controls.Add(this.lblstrTTStaticGamma);
      this.Controls.Add(this.lblDynamicRange_Full);
      this.Controls.Add(this.lblDynamicRange_Limited);
      this.Controls.Add(this.lblstrTTDynamicContrast);
      this.Controls.Add(this.lblstrTTAutoDeinterlace);
      this.Controls.Add(this.lblstrTTVibranceEnable);
      this.Controls.Add(this.lblstrTTVibranceAdjust);
      this.Controls.Add(this.lblstrTTFleshToneEnable);
      this.Controls.Add(this.lblstrTTFleshToneAdjust);
      this.Controls.Add(this.lblstrTTTrueWhiteEnable);
      this.Controls.Add(this.lblstrTTTrueWhiteAdjust);
      this.Controls.Add(this.lblstrTTDenoiseEnable);
      this.Controls.Add(this.lblstrTTEdgeEnhanceEnable);
      this.Controls.Add(this.lblstrTTDenoiseAdjust);
      this.Controls.Add(this.lblstrTTEdgeEnhanceAdjust);
      this.Controls.Add(this.lblCurrDispMode);
      this.Controls.Add(this.lblOTMSingleDispWarn);
      this.Controls.Add(this.lblSingleDispMode);
      this.Controls.Add(this.lblExtendedDesktopMode);
      this.Controls.Add(this.lblOTMNotSupport);
      this.Controls.Add(this.lblstrSubMenuVidQuality);
      this.Controls.Add(this.lblstrSubMenuVidColor);
      this.Controls.Add(this.lblstrDualMode);
      this.Controls.Add(this.lblstrTTWindowsMedia);
      this.Controls.Add(this.lblVectorAdaptive);
      this.Controls.Add(this.lblstrTTDeinterlacing);
      this.Controls.Add(this.lblWeaveMode);
      this.Controls.Add(this.lblWeave);
      this.Controls.Add(this.lblMotionAdaptive);
      this.Controls.Add(this.lblAdaptive);
      this.Controls.Add(this.lblBob);
      this.Controls.Add(this.lblAutoDetect);
      this.Controls.Add(this.lblSecondDisplay);
      this.Controls.Add(this.lblMainDisplay);
      this.Controls.Add(this.lblStandardMode);
      this.Controls.Add(this.lblExtended);
      this.Controls.Add(this.lblClone);
      this.Controls.Add(this.lblTheaterMode);
      this.Controls.Add(this.lblSameOnAllDisplay);
      this.Controls.Add(this.lblstrTTExtendedMode);
      this.Controls.Add(this.lblstrTTCloneMode);
      this.Controls.Add(this.lblstrTTFullScreen);
      this.Controls.Add(this.lblstrTTSourceVideo);
      this.Controls.Add(this.lblstrTTPulldown);
      this.Controls.Add(this.lblstrTTApplication);
      this.Controls.Add(this.lblstrTTHueAdjust);
      this.Controls.Add(this.lblstrTTGammaAdjust);
      this.Controls.Add(this.lblstrTTContrastAdjust);
      this.Controls.Add(this.label1);
      this.Controls.Add(this.lblstrTTBrightnessAdjust);
      this.Controls.Add(this.lblstrTTSaturationAdjust);
      this.Controls.Add(this.lblstrBannerOverlay);
      this.Controls.Add(this.lblstrBannerText);
      this.Controls.Add(this.lblstrSubMenuOverlay);
      this.Controls.Add(this.lblstrSubMenuStandard);
      resources.ApplyResources(this, "$this");
      this.Name = "StringHolder";
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    #endregion Designer generated code
  }
}
