/*
 * Decides which screen position and size buttons on the screen adjustment form are enabled, and
 * builds the graphical adjustment controls that sit inside groupBoxInterUI. Each check method
 * reads the requested values of the shared sDeviceTV field: per axis a supported flag, the current
 * value, and the minimum and maximum. It then compares the current value with those bounds so that
 * a button which would step past a limit is grayed out. The "1" methods work from
 * ScreenPosition1Ctrl and ScreenSizeCtrl alone. The "2" methods first disable everything when
 * automatic settings are on, and then judge position against the size range. The two create
 * methods build the adjustment control from the same device data and give it a background image,
 * and CheckAndUpdateScreenBoundary refreshes the form before updating the control's position and
 * size.
 */
using System;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using System.IO;

using VELVIVEX;
using VELVIVEX.CLI.Aspect.DeviceTV.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Dashboard;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Component.Client.Shared;
using VELVIVEX.LOG.Foundation.Private;

namespace VELVIVEX.CLI.Aspect.DeviceTV.Graphics.Dashboard
{
  internal sealed partial class ScreenAdjustmentForm : UserControl, IScreenAdjustmentControl, IDBPageForm
  {
    #region Private Additional Controls Enables / Disables    

    /// <summary>
    /// Sets the four position buttons from ScreenPosition1Ctrl, one axis at a time. If an axis is
    /// unsupported, both of its buttons are turned off. If it is supported, uiScrAdj is enabled,
    /// the button toward a bound already reached is disabled, and the opposite button is enabled
    /// only while OverscanCurrent is 0. When overscan is non-zero and the bound is not reached, the
    /// button's Enabled is left untouched, so it keeps whatever state earlier code gave it.
    /// Example: HorMin 0, HorMax 10, HorCurrent 10, overscan 0 gives Right disabled and Left
    /// enabled.
    /// </summary>
    private void ScreenPosition1ControlsCheck()
    {
      // Placeholder start values. Every branch that reads nPosH or nPosV overwrites them from the
      // device first, so -1 is never compared with a bound.
      const Int32           cInitialTValue = -1;
      const Int32           cInitialOValue = -1;

      // Local alias for the shared device state; all reads below go through it.
      SDeviceTV btnInternal = sDeviceTV;

      Int32 nPosH = cInitialTValue;
      Int32 nPosV = cInitialOValue;

      // desirable Position position
      // Note: By default all controls are disabled. If controls available they will be enabled below

      if (((btnInternal.ScreenAdjustment.ScreenPosition1Ctrl
        ).Requested.HorSupported
        )
        )
      {
        // Any supported axis turns the graphical control on. Nothing in this method turns it off
        // again.
        uiScrAdj.Enabled        = true;
        
        nPosH                   = ((btnInternal.ScreenAdjustment.ScreenPosition1Ctrl
                                  ).Requested.HorCurrent
                                  );
                
        // Uses ">=" rather than "==", so a current value already beyond HorMax also blocks further
        // steps to the right.
        if (nPosH >= ((btnInternal.ScreenAdjustment.ScreenPosition1Ctrl
          ).Requested.HorMax
          )
          )
        {
          buttonScrPosRight.Enabled = false;
        }
        else
        {
          // buttonScrPosRight is disabled if and only if Over Scan is enabled and current setting does not support screen adjustment
          // In this case the Screen Adjustment is grayed out
          if (((btnInternal.ScreenAdjustment.Overscan
               ).Requested.OverscanCurrent
               ) 
               == 0
             )
          {
            // Reached only when not at HorMax and overscan is 0. With non-zero overscan, Right
            // keeps its earlier state instead of being forced either way.
            buttonScrPosRight.Enabled = true;
          }
        }

        // Mirror of the Right check: Left is blocked once the current value is at or below HorMin.
        if (nPosH <= ((btnInternal.ScreenAdjustment.ScreenPosition1Ctrl
          ).Requested.HorMin
          )
          )
        {
          buttonScrPosLeft.Enabled = false;
        }
        else
        {
          if (((btnInternal.ScreenAdjustment.Overscan
               ).Requested.OverscanCurrent
               ) 
               == 0
             )
          {
            // Same overscan rule as Right: Left is enabled only with OverscanCurrent 0, and
            // otherwise its earlier state stands.
            buttonScrPosLeft.Enabled = true;
          }
        }
      }
      else
      {
        // Unsupported horizontal axis: both buttons are forced off, whatever the overscan value.
        buttonScrPosRight.Enabled = false;
        buttonScrPosLeft.Enabled  = false;
      }

      // Vertical pass, handled independently of the horizontal one. Down is tied to VerMax and Up
      // to VerMin, so a larger vertical value means the picture sits further down.
      if (((btnInternal.ScreenAdjustment.ScreenPosition1Ctrl
        ).Requested.VerSupported
        )
        )
      {
        uiScrAdj.Enabled        = true;
        
        nPosV                   = ((btnInternal.ScreenAdjustment.ScreenPosition1Ctrl
                                  ).Requested.VerCurrent
                                  );
        
        // Example: VerMax 20 and VerCurrent 20 give 20 >= 20, so Down is disabled; VerCurrent 19
        // lets Down be enabled if overscan is 0.
        if (nPosV >= ((btnInternal.ScreenAdjustment.ScreenPosition1Ctrl
          ).Requested.VerMax
          )
          )
        {
          buttonScrPosDown.Enabled = false;
        }
        else
        {
          // buttonScrPosDown is disabled if and only if Over Scan is enabled and current setting does not Position Horizontal adjustment
          // In this case the Screen Adjustment is grayed out
          if (((btnInternal.ScreenAdjustment.Overscan
               ).Requested.OverscanCurrent
               ) 
               == 0
             )
          {
            buttonScrPosDown.Enabled = true;
          }
        }

        // Up is blocked at or below VerMin, for example VerMin 0 with VerCurrent 0.
        if (nPosV <= ((btnInternal.ScreenAdjustment.ScreenPosition1Ctrl
          ).Requested.VerMin
          )
          )
        {
          buttonScrPosUp.Enabled = false;
        }
        else
        {
          if (((btnInternal.ScreenAdjustment.Overscan
               ).Requested.OverscanCurrent
               ) 
               == 0
             )
          {
            buttonScrPosUp.Enabled = true;
          }
        }
      }            
      else
      {
        // Unsupported vertical axis: both vertical buttons are forced off, whatever the overscan
        // value.
        buttonScrPosDown.Enabled = false;
        buttonScrPosUp.Enabled   = false;
      }
    }//End: ScreenPosition1ControlsCheck()

    /// <summary>
    /// When AutomaticSettings.Control.Current is true, all four position buttons are disabled
    /// through ScrPositionButtonsEnable and the method returns without touching uiScrAdj2.
    /// Otherwise position is judged against the size range, not against ScreenPosition2Ctrl's own
    /// limits. The far edge is position plus size, which may not reach the size maximum, and the
    /// near edge is 0. Enabling a button also requires trackBarOverscan to be below its Maximum;
    /// this reads the trackbar, not the device state.
    /// </summary>
    private void ScreenPosition2ControlsCheck()
    {
      const Int32           cInitialTValue = -1;
      const Int32           cInitialOValue = -1;

      SDeviceTV btnInternal = sDeviceTV;

      Int32 nPosH = cInitialTValue;
      Int32 nPosV = cInitialOValue;

      if (((btnInternal.AutomaticSettings.Control
            ).Current
           ) 
           == true
         )
      {
        // Refreshes the buttons immediately so the disabled look shows before returning.
        ScrPositionButtonsEnable(false);
        return;
      }
      else
      {
        // desirable position                                
        // Note: By default all controls are disabled. If controls available they will be enabled below
        if (((btnInternal.ScreenAdjustment.ScreenPosition2Ctrl
        ).Requested.HorSupported
        )
        )
        {
          // A supported axis turns on uiScrAdj2. The first control, uiScrAdj, is not touched here.
          uiScrAdj2.Enabled       = true;
          
          nPosH                   = ((btnInternal.ScreenAdjustment.ScreenPosition2Ctrl
                                     ).Requested.HorCurrent
                                     );
          
          // Far edge = position + size. Example: size HorMax 100, size HorCurrent 90, position 10
          // gives 100 >= 100, so Right is disabled; with position 9 the sum is 99 and Right may be
          // enabled.
          if ((nPosH + ((btnInternal.ScreenAdjustment.ScreenSizeCtrl
                        ).Requested.HorCurrent
                        )
              ) 
              >= ((btnInternal.ScreenAdjustment.ScreenSizeCtrl
                  ).Requested.HorMax
                  )
            )
          {
            buttonScrPosRight.Enabled = false;
          }
          else
          {
            // buttonScrPosRight is disabled if and only if Over Scan is enabled and current setting does not support screen adjustment
            // In this case the Screen Adjustment is grayed out
            if (trackBarOverscan.Maximum != trackBarOverscan.Value)
            {
              // Enabled only while the overscan trackbar is below its Maximum. At Maximum, Right
              // keeps its earlier state.
              buttonScrPosRight.Enabled = true;
            }
          }

          // The lower bound is fixed at 0, not taken from any HorMin field, so Left is disabled
          // once the position is 0 or negative.
          if (0 >= nPosH)
          {
            buttonScrPosLeft.Enabled = false;
          }
          else
          {
            // buttonScrPosLeft is disabled if and only if Over Scan is enabled and current setting does not Position Horizontal adjustment
            // In this case the Screen Adjustment is grayed out
            if (trackBarOverscan.Maximum != trackBarOverscan.Value)
            {
              // Same trackbar rule as Right: Left is enabled only while the trackbar is below its
              // Maximum.
              buttonScrPosLeft.Enabled = true;
            }
          }
        }
        else
        {
          // Unsupported horizontal position: both horizontal buttons are off.
          buttonScrPosRight.Enabled = false;
          buttonScrPosLeft.Enabled  = false;
        }

        if (((btnInternal.ScreenAdjustment.ScreenPosition2Ctrl
        ).Requested.VerSupported
        )
       )
        {
          uiScrAdj2.Enabled       = true;
          
          nPosV                   = ((btnInternal.ScreenAdjustment.ScreenPosition2Ctrl
                                     ).Requested.VerCurrent
                                     );
          
          // Same far-edge rule vertically. Example: size VerMax 50, size VerCurrent 45, position 5
          // gives 50 >= 50, so Down is disabled.
          if ((nPosV + ((btnInternal.ScreenAdjustment.ScreenSizeCtrl
                        ).Requested.VerCurrent
                        )
              ) 
              >= ((btnInternal.ScreenAdjustment.ScreenSizeCtrl
                  ).Requested.VerMax
                  )
            )
          {
            buttonScrPosDown.Enabled = false;
          }
          else
          {
            // buttonScrPosDown is disabled if and only if Over Scan is enabled and current setting does not Position Horizontal adjustment
            // In this case the Screen Adjustment is grayed out
            if (trackBarOverscan.Maximum != trackBarOverscan.Value)
            {
              buttonScrPosDown.Enabled = true;
            }
          }

          // Up is blocked once the vertical position reaches 0 or less.
          if (0 >= nPosV)
          {
            buttonScrPosUp.Enabled = false;
          }
          else
          {
            // buttonScrPosUp is disabled if and only if Over Scan is enabled and current setting does not Position Vertical adjustment
            // In this case the Screen Adjustment is grayed out
            if (trackBarOverscan.Maximum != trackBarOverscan.Value)
            {
              buttonScrPosUp.Enabled = true;
            }
          }
        }
        else
        {
          // Unsupported vertical position: both vertical buttons are off.
          buttonScrPosDown.Enabled = false;
          buttonScrPosUp.Enabled   = false;
        }
      }
    }//End: ScreenPosition2ControlsCheck()
    /// <summary>
    /// Sets the four size buttons from ScreenSizeCtrl by plain bounds, with no overscan or
    /// automatic-settings check. Stretch is disabled at or above the maximum and shrink at or below
    /// the minimum. Each supported axis assigns both of its buttons explicitly, so unlike the
    /// position checks no button keeps an earlier state.
    /// </summary>
    private void ScreeSize1ControlsCheck()
    {
      const Int32           cInitialTValue = -1;
      const Int32           cInitialOValue = -1;

      SDeviceTV btnInternal = sDeviceTV;

      Int32 nSizeH = cInitialTValue;
      Int32 nSizeV = cInitialOValue;

      // desirable size                                
      // Note: By default all controls are disabled. If controls available they will be enabled below
      if (((btnInternal.ScreenAdjustment.ScreenSizeCtrl
        ).Requested.HorSupported
        )
        )
      {
        nSizeH                    = ((btnInternal.ScreenAdjustment.ScreenSizeCtrl
                                    ).Requested.HorCurrent
                                      );
          
        // Example: HorMax 100, HorCurrent 100 disables Stretch; HorCurrent 99 enables it.
        if (nSizeH >= ((btnInternal.ScreenAdjustment.ScreenSizeCtrl
          ).Requested.HorMax
          )
          )
        {
          buttonScrSizeHorStretch.Enabled = false;
        }
        else
        {
          buttonScrSizeHorStretch.Enabled = true;
        }
          
        // Example: HorMin 10, HorCurrent 10 disables Shrink; 11 enables it.
        if (nSizeH <= ((btnInternal.ScreenAdjustment.ScreenSizeCtrl
          ).Requested.HorMin
          )
          )
        {
          buttonScrSizeHorShrink.Enabled = false;
        }
        else
        {
          buttonScrSizeHorShrink.Enabled = true;
        }
      }
      else
      {
        // Unsupported horizontal size: both horizontal size buttons are off.
        buttonScrSizeHorStretch.Enabled = false;
        buttonScrSizeHorShrink.Enabled  = false;
      }

      if (((btnInternal.ScreenAdjustment.ScreenSizeCtrl
        ).Requested.VerSupported
        )
        )
      {          
        nSizeV                    = ((btnInternal.ScreenAdjustment.ScreenSizeCtrl
                                      ).Requested.VerCurrent
                                      );
        // Vertical size follows the same plain bound rule as horizontal.
        if (nSizeV >= ((btnInternal.ScreenAdjustment.ScreenSizeCtrl
          ).Requested.VerMax
          )
          )
        {
          buttonScrSizeVerStretch.Enabled = false;
        }
        else
        {
          buttonScrSizeVerStretch.Enabled = true;
        }
          
        if (nSizeV <= ((btnInternal.ScreenAdjustment.ScreenSizeCtrl
          ).Requested.VerMin
          )
          )
        {
          buttonScrSizeVerShrink.Enabled = false;
        }
        else
        {
          buttonScrSizeVerShrink.Enabled = true;
        }
      }
      else
      {
        // Unsupported vertical size: both vertical size buttons are off.
        buttonScrSizeVerStretch.Enabled = false;
        buttonScrSizeVerShrink.Enabled  = false;
      }      
    }//End: ScreeSize1ControlsCheck()
    /// <summary>
    /// With automatic settings on, ScrSizeButtonsEnable is called with false and the method
    /// returns. Otherwise each size button needs a margin of more than 2 units from its bound,
    /// rather than the plain bound check used by ScreeSize1ControlsCheck.
    /// </summary>
    private void ScreeSize2ControlsCheck()
    {
      const Int32           cInitialTValue = -1;
      const Int32           cInitialOValue = -1;

      SDeviceTV btnInternal = sDeviceTV;

      Int32 nSizeH = cInitialTValue;
      Int32 nSizeV = cInitialOValue;

      if (((btnInternal.AutomaticSettings.Control
            ).Current
           ) 
           == true
         )
      {
        ScrSizeButtonsEnable(false);
        return;
      }
      else
      {
        // desirable size                                
        // Note: By default all controls are disabled. If controls available they will be enabled below
        if (((btnInternal.ScreenAdjustment.ScreenSizeCtrl
        ).Requested.HorSupported
        )
       )
        {
          nSizeH                    = ((btnInternal.ScreenAdjustment.ScreenSizeCtrl
                                      ).Requested.HorCurrent
                                        );
          
          // Example: HorMax 100 with HorCurrent 98 gives 2 <= 2, so Stretch is disabled;
          // HorCurrent 97 gives 3, so it is enabled. Stretch is offered only while at least 3
          // units remain below the maximum.
          if ((btnInternal.ScreenAdjustment.ScreenSizeCtrl
              ).Requested.HorMax - nSizeH <= 2
            )
          {
            buttonScrSizeHorStretch.Enabled = false;
          }
          else
          {
            buttonScrSizeHorStretch.Enabled = true;
          }
          
          // Example: HorMin 0 with HorCurrent 2 disables Shrink; HorCurrent 3 enables it.
          if (nSizeH - (btnInternal.ScreenAdjustment.ScreenSizeCtrl
            ).Requested.HorMin <= 2
            )
          {
            buttonScrSizeHorShrink.Enabled = false;
          }
          else
          {
            buttonScrSizeHorShrink.Enabled = true;
          }
        }
        else
        {
          // Unsupported horizontal size: both horizontal size buttons are off.
          buttonScrSizeHorStretch.Enabled = false;
          buttonScrSizeHorShrink.Enabled  = false;
        }

        if (((btnInternal.ScreenAdjustment.ScreenSizeCtrl
          ).Requested.VerSupported
          )
          )
        {          
          nSizeV                    = ((btnInternal.ScreenAdjustment.ScreenSizeCtrl
                                        ).Requested.VerCurrent
                                        );
          // Same margin of 2 vertically. Example: VerMax 60 with VerCurrent 58 disables Stretch.
          if ((btnInternal.ScreenAdjustment.ScreenSizeCtrl
              ).Requested.VerMax - nSizeV <= 2
            )
          {
            buttonScrSizeVerStretch.Enabled = false;
          }
          else
          {
            buttonScrSizeVerStretch.Enabled = true;
          }
          
          // Example: VerMin 10 with VerCurrent 12 disables Shrink; 13 enables it.
          if (nSizeV - (btnInternal.ScreenAdjustment.ScreenSizeCtrl
            ).Requested.VerMin <= 2
            )
          {
            buttonScrSizeVerShrink.Enabled = false;
          }
          else
          {
            buttonScrSizeVerShrink.Enabled = true;
          }
        }
        else
        {
          // Unsupported vertical size: both vertical size buttons are off.
          buttonScrSizeVerStretch.Enabled = false;
          buttonScrSizeVerShrink.Enabled  = false;
        }
      }
    }//End: ScreeSize2ControlsCheck()
    #endregion Private Additional Controls Enables / Disables    

    /// <summary>
    /// Builds uiScrAdj from the current ScreenPosition1Ctrl and ScreenSizeCtrl values, sizes and
    /// places it inside groupBoxInterUI, sets a background image, and adds it to the group box. The
    /// device values are read once, at creation time.
    /// </summary>
    private void CreateScrAdjControl()
    {
      SDeviceTV btnInternal = sDeviceTV;

      Int32 nWidth      = groupBoxInterUI.Width;
      // The 8 pixels taken off the height match the y offset of 8 set below, so the control runs
      // from y 8 down to the group box's bottom edge.
      Int32 nHeight     = groupBoxInterUI.Height - 8;

      // The first seven arguments cover owner and layout. Next come the current position and size,
      // then the position ranges, then the size ranges, in the order shown by the inline labels.
      uiScrAdj          = new ScreenAdjustmentsControl(this, 
                                                        nWidth, 
                                                        nHeight, 
                                                        SCRADJOBJECTWIDTHMIN,
                                                        SCRADJOBJECTWIDTHMAX,
                                                        SCRADJOBJECTHEIGHTMIN,
                                                        SCRADJOBJECTHEIGHTMAX,
                                                        ((btnInternal.ScreenAdjustment.ScreenPosition1Ctrl
                                                        ).Requested.HorCurrent                                                        
                                                        ), //Pos H
                                                        ((btnInternal.ScreenAdjustment.ScreenPosition1Ctrl
                                                        ).Requested.VerCurrent
                                                        ), //Pos V
                                                        ((btnInternal.ScreenAdjustment.ScreenSizeCtrl
                                                        ).Requested.HorCurrent                                                        
                                                        ), //Size H
                                                        ((btnInternal.ScreenAdjustment.ScreenSizeCtrl
                                                        ).Requested.VerCurrent
                                                        ), //Size V
                                                        ((btnInternal.ScreenAdjustment.ScreenPosition1Ctrl
                                                        ).Requested.HorMin
                                                        ), /* pos h min */
                                                        ((btnInternal.ScreenAdjustment.ScreenPosition1Ctrl
                                                        ).Requested.HorMax
                                                        ), /* pos h max*/
                                                        ((btnInternal.ScreenAdjustment.ScreenPosition1Ctrl
                                                        ).Requested.VerMin
                                                        ), /* pos v min */
                                                        ((btnInternal.ScreenAdjustment.ScreenPosition1Ctrl
                                                        ).Requested.VerMax
                                                        ),/* pos v max*/
                                                        ((btnInternal.ScreenAdjustment.ScreenSizeCtrl
                                                        ).Requested.HorMin
                                                        ), /* size h min */
                                                        ((btnInternal.ScreenAdjustment.ScreenSizeCtrl
                                                        ).Requested.HorMax
                                                        ), /* size h max*/
                                                        ((btnInternal.ScreenAdjustment.ScreenSizeCtrl
                                                        ).Requested.VerMin
                                                        ), /* size v min */
                                                        ((btnInternal.ScreenAdjustment.ScreenSizeCtrl
                                                        ).Requested.VerMax
                                                        )/* size v max*/
                                                        );

      // Resource manager for the form's own resources. It is used only as the fallback background
      // source.
      ResourceManager rm = new ResourceManager(typeof(ScreenAdjustmentForm));

      uiScrAdj.BackColor= System.Drawing.SystemColors.InactiveCaptionText;
      uiScrAdj.Location = new System.Drawing.Point(0, 8);
      uiScrAdj.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
      uiScrAdj.Name     = "uiScrAdj";
      uiScrAdj.Size     = new System.Drawing.Size(nWidth, nHeight);
      uiScrAdj.TabIndex = 0;

      // The background file's folder comes from the package settings keyed by CORE_STATIC.
      PackageInfo loc = Settings.ReadPackage(CORE_STATIC);
      string path = string.Empty;

      // With a null or empty Location, no background is set at all; the resource fallback below is
      // also skipped.
      if (loc.Location != null && !loc.Location.Equals(string.Empty))
      {
        path= loc.Location + @"\CCC_Background_transparent.jpg";

        if (File.Exists(path))
        {        
          // Image.FromFile is called twice, so the group box and the control each get their own
          // Image instance from the file.
          groupBoxInterUI.BackgroundImage = Image.FromFile(path);
          uiScrAdj.BackgroundImage = Image.FromFile(path);
        }
        else
        {
          // The fallback sets only the control's background from the form resources.
          // groupBoxInterUI keeps whatever background it already had.
          uiScrAdj.BackgroundImage = ((Image)(rm.GetObject("groupBoxInterUI.BackgroundImage")));
        }
      }  

      // Adding it to the group box makes the control a child, so Location (0, 8) is relative to
      // the group box.
      groupBoxInterUI.Controls.Add(uiScrAdj);      
    }//End: CreateScrAdjControl()

    /// <summary>
    /// Same construction as CreateScrAdjControl, but builds ScreenAdjustmentsControl2 from the
    /// current ScreenPosition2Ctrl values. Only size ranges are passed and no position ranges,
    /// which matches ScreenPosition2ControlsCheck judging position against the size range.
    /// </summary>
    private void CreateScrAdjControl2() 
    {
      SDeviceTV btnInternal = sDeviceTV;

      Int32 nWidth      = groupBoxInterUI.Width;
      // The height reduction of 8 again matches the y offset of 8 below.
      Int32 nHeight     = groupBoxInterUI.Height - 8;

      uiScrAdj2         = new ScreenAdjustmentsControl2( 
                                                        this, 
                                                        nWidth, 
                                                        nHeight, 
                                                        SCRADJOBJECTWIDTHMIN,
                                                        SCRADJOBJECTWIDTHMAX,
                                                        SCRADJOBJECTHEIGHTMIN,
                                                        SCRADJOBJECTHEIGHTMAX,
                                                        ((btnInternal.ScreenAdjustment.ScreenPosition2Ctrl
                                                        ).Requested.HorCurrent                                                        
                                                        ), //Pos H
                                                        ((btnInternal.ScreenAdjustment.ScreenPosition2Ctrl
                                                        ).Requested.VerCurrent
                                                        ), //Pos V
                                                        ((btnInternal.ScreenAdjustment.ScreenSizeCtrl
                                                        ).Requested.HorCurrent                                                        
                                                        ), //Size H
                                                        ((btnInternal.ScreenAdjustment.ScreenSizeCtrl
                                                        ).Requested.VerCurrent
                                                        ), //Size V
                                                        ((btnInternal.ScreenAdjustment.ScreenSizeCtrl
                                                        ).Requested.HorMin
                                                        ), /* size h min */
                                                        ((btnInternal.ScreenAdjustment.ScreenSizeCtrl
                                                        ).Requested.HorMax
                                                        ), /* size h max*/
                                                        ((btnInternal.ScreenAdjustment.ScreenSizeCtrl
                                                        ).Requested.VerMin
                                                        ), /* size v min */
                                                        ((btnInternal.ScreenAdjustment.ScreenSizeCtrl
                                                        ).Requested.VerMax
                                                        )/* size v max*/
                                                        );

      ResourceManager rm = new ResourceManager(typeof(ScreenAdjustmentForm));
      
      uiScrAdj2.BackColor= System.Drawing.SystemColors.InactiveCaptionText;
      uiScrAdj2.Location = new System.Drawing.Point(0, 8);
      uiScrAdj2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
      // This gets the same Name string, "uiScrAdj", as the control built by CreateScrAdjControl.
      uiScrAdj2.Name     = "uiScrAdj";
      uiScrAdj2.Size     = new System.Drawing.Size(nWidth, nHeight);
      uiScrAdj2.TabIndex = 0;

      PackageInfo loc = Settings.ReadPackage(CORE_STATIC);
      string path = string.Empty;

      // The same background rule applies: a null or empty Location leaves both backgrounds unset.
      if (loc.Location != null && !loc.Location.Equals(string.Empty))
      {
        path= loc.Location + @"\CCC_Background_transparent.jpg";

        if (File.Exists(path))
        {
          groupBoxInterUI.BackgroundImage = Image.FromFile(path);
          uiScrAdj2.BackgroundImage = Image.FromFile(path);
        }
        else
        {
          // The resource fallback applies to uiScrAdj2 only; the group box background is
          // unchanged.
          uiScrAdj2.BackgroundImage = ((Image)(rm.GetObject("groupBoxInterUI.BackgroundImage")));
        }
      }

      groupBoxInterUI.Controls.Add(uiScrAdj2);

    }//End: CreateScrAdjControl2()  

    /// <summary>
    /// UpdateFormGUI runs before UpdateScreenControlPosAndSizeWithTValues, so the form is updated
    /// first and the control's position and size second. Keep this order when editing.
    /// </summary>
    private void CheckAndUpdateScreenBoundary()
    {
      UpdateFormGUI();
      UpdateScreenControlPosAndSizeWithTValues();    
    }//End: CheckAndUpdateScreenBoundary()

    #region Buttons Auto-repeat Private Events

    /// <summary>
    /// Sets all four position buttons to one state, then calls Refresh on each. Refresh invalidates
    /// a control and repaints it at once, so the new enabled or disabled look shows immediately
    /// instead of waiting for the next paint cycle.
    /// </summary>
    private void ScrPositionButtonsEnable(Boolean enable)
    {
      buttonScrPosUp.Enabled    = enable;
      buttonScrPosDown.Enabled  = enable;
      buttonScrPosLeft.Enabled  = enable;
      buttonScrPosRight.Enabled = enable;

      buttonScrPosUp.Refresh();
      buttonScrPosDown.Refresh();
      buttonScrPosLeft.Refresh();
      buttonScrPosRight.Refresh();
    }

    #endregion Buttons Auto-repeat Private Events
  }
}
