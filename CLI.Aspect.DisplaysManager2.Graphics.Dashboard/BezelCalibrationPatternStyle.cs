/*
 * Names the bezel calibration pattern styles: none or triangle.
 */
namespace VELVIVEX.CLI.Aspect.DisplaysManager2.Graphics.Dashboard
{
    public enum BezelCalibrationPatternStyle
    {
        /// <summary>
        /// Zero, so this is the default value.
        /// </summary>
        None,
        Triangle
    }
};
