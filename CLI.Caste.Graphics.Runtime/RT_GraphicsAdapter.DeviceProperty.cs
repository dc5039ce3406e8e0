using VELVIVEX.CLI.Caste.Graphics.Shared;

namespace VELVIVEX.CLI.Caste.Graphics.Runtime
{
    /// <summary>
    /// What the device aspects report back to their adapter: the split display configuration of a
    /// display.
    /// </summary>
    public abstract partial class RT_GraphicsAdapter : IRTGraphicsAdapter
    {
        /// <summary>
        /// Keeps the display's split display configuration with the display; when the split was
        /// turned on or off the adapter's modes are read again, as the display offers others then.
        /// </summary>
        public void UpdateSplitDisplaySettings(int displayIndex, DisplaySplitDisplay splitDisplaySettings, bool refreshNeeded)
        {
            lock (LockCCAA)
            {
                int i = AvailableDisplays.FindIndex(d => d.DisplayIndex == displayIndex);
                if (0 <= i)
                {
                    DisplayInfo display = AvailableDisplays[i];
                    display.DisplaySplitDisplay = splitDisplaySettings;
                    AvailableDisplays[i] = display;
                }
            }
            if (refreshNeeded && RT_GraphicsCaste != null)
            {
                RT_GraphicsCaste.RequestRefreshAdapterModeLater(S.Index);
            }
        }
    }
}
