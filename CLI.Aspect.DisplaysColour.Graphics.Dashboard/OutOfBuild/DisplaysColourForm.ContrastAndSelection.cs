/*
 * A Windows Forms control exposes one contrast value that reads and writes the desktop or the
 * full-screen 3D colour settings, chosen by DisplaySelection, and within that target a red, green
 * or blue channel or all channels, chosen by that target's colour mode. Both accessors take the
 * settings object from dbColour on every call. The getter only reads channel fields, while the
 * setter writes single channels directly and hands Normal mode to the aspect interface. dbColour
 * and both colour modes must hold values before Contrast is used.
 */
using System.Windows.Forms;

using VELVIVEX.CLI.Aspect.DisplaysColour.Graphics.Shared;

namespace VELVIVEX.CLI.Aspect.DisplaysColour.Graphics.Dashboard
{
    #region using

    #endregion

    public class DisplaysColourForm : UserControl
    {
        #region Constructors & Destructors
        #endregion

        #region Variables
        /// <summary>
        /// Contrast casts sAspect to SDisplaysColour for channel values and sAspect.iAspect to
        /// IAspect_DisplaysColour for all-channel writes; nothing is cached between calls.
        /// </summary>
        private DB_DisplaysColour dbColour;

        DisplaysColourSelection _DisplaySelection;

        /// <summary>
        /// Each target keeps its own mode, and Contrast consults only the one matching
        /// DisplaySelection.
        /// </summary>
        ColourMode ColourMode3D;
        ColourMode ColourModeDesktop;

        #endregion

        #region Properties

        public float Contrast
        {
            get
            {
                // Default value if no colour mode matches
                float tValue = 100;

                // The as-cast gives null when sAspect is not an SDisplaysColour, and the channel
                // access below then throws.
                SDisplaysColour tSDisplaysColour = dbColour.sAspect as SDisplaysColour;

                // Every selection other than Desktop, Fullscreen3D included, falls to the
                // full-screen 3D branch.
                if (DisplaySelection == DisplaysColourSelection.Desktop)
                {
                    switch (ColourModeDesktop)
                    {
                        // Normal reports the red channel, so if channels differ the Normal reading
                        // is red's. Example: Desktop in GreenChannel mode with
                        // ContrastGreenControl.T at 80 returns 80; a mode value not listed here
                        // leaves the default 100.
                        case ColourMode.Normal:
                        case ColourMode.RedChannel:
                            {
                                tValue = tSDisplaysColour.Desktop.ContrastRedControl.T;
                                break;
                            }
                        case ColourMode.GreenChannel:
                            {
                                tValue = tSDisplaysColour.Desktop.ContrastGreenControl.T;
                                break;
                            }
                        case ColourMode.BlueChannel:
                            {
                                tValue = tSDisplaysColour.Desktop.ContrastBlueControl.T;
                                break;
                            }
                    }
                }
                else
                {
                    // Mirrors the desktop branch against the FullScreen3D settings.
                    switch (ColourMode3D)
                    {
                        case ColourMode.Normal:
                        case ColourMode.RedChannel:
                            {
                                tValue = tSDisplaysColour.FullScreen3D.ContrastRedControl.T;
                                break;
                            }
                        case ColourMode.GreenChannel:
                            {
                                tValue = tSDisplaysColour.FullScreen3D.ContrastGreenControl.T;
                                break;
                            }
                        case ColourMode.BlueChannel:
                            {
                                tValue = tSDisplaysColour.FullScreen3D.ContrastBlueControl.T;
                                break;
                            }
                    }
                }

                return tValue;
            }
            set
            {
                // Only the Normal cases use iAspect; the channel cases write through
                // tSDisplaysColour.
                IAspect_DisplaysColour iAspect = (dbColour.sAspect.iAspect as IAspect_DisplaysColour);

                SDisplaysColour tSDisplaysColour = dbColour.sAspect as SDisplaysColour;

                if (DisplaySelection == DisplaysColourSelection.Desktop)
                {
                    switch (ColourModeDesktop)
                    {
                        case ColourMode.Normal:
                            {
                                // Normal passes the target and the property name "Contrast" to
                                // SetAllChannel instead of assigning the three T fields here.
                                iAspect.SetAllChannel(DisplaysColourSelection.Desktop, "Contrast", value);
                                break;
                            }
                        // Single-channel modes change one channel and leave the other two as they
                        // were.
                        case ColourMode.RedChannel:
                            {
                                tSDisplaysColour.Desktop.ContrastRedControl.T = value;
                                break;
                            }
                        case ColourMode.GreenChannel:
                            {
                                tSDisplaysColour.Desktop.ContrastGreenControl.T = value;
                                break;
                            }
                        case ColourMode.BlueChannel:
                            {
                                tSDisplaysColour.Desktop.ContrastBlueControl.T = value;
                                break;
                            }
                    }
                }
                else
                {
                    switch (ColourMode3D)
                    {
                        // Same pattern as the desktop Normal case, with Fullscreen3D as the
                        // target.
                        case ColourMode.Normal:
                            {
                                iAspect.SetAllChannel(DisplaysColourSelection.Fullscreen3D, "Contrast", value);
                                break;
                            }
                        case ColourMode.RedChannel:
                            {
                                tSDisplaysColour.FullScreen3D.ContrastRedControl.T = value;
                                break;
                            }
                        case ColourMode.GreenChannel:
                            {
                                tSDisplaysColour.FullScreen3D.ContrastGreenControl.T = value;
                                break;
                            }
                        case ColourMode.BlueChannel:
                            {
                                tSDisplaysColour.FullScreen3D.ContrastBlueControl.T = value;
                                break;
                            }
                    }
                }

            }
        }

        /// <summary>
        /// Changing the selection moves no stored values; it only redirects later Contrast reads
        /// and writes to the other target and its mode.
        /// </summary>
        public DisplaysColourSelection DisplaySelection
        {
            get
            {
                return _DisplaySelection;
            }
            set
            {
                _DisplaySelection = value;
            }
        }
        #endregion

        #region Methods
        #endregion
    }
}
