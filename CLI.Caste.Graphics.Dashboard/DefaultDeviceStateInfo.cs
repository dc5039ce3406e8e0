/*
 * Carries two independent flags that the icon template selectors read to choose between a
 * default-audio icon, a default-communication icon, or a blank one.
 */
namespace VELVIVEX.CLI.Caste.Graphics.Dashboard
{
    public class DefaultDeviceStateInfo
    {
        /// <summary>
        /// Both flags start false, which the selectors map to IconBlank, and nothing stops both
        /// from being true at once.
        /// </summary>
        bool IsDefaultAudioDevice_ = false;
        bool IsDefaultCommunicationDevice_ = false;

        public bool IsDefaultAudioDevice
        {
            get
            {
                return IsDefaultAudioDevice_;
            }
            set
            {
                this.IsDefaultAudioDevice_ = value;
            }
        }

        public bool IsDefaultCommunicationDevice
        {
            get
            {
                return this.IsDefaultCommunicationDevice_;
            }
            set
            {
                IsDefaultCommunicationDevice_ = value;
            }
        }
    }
}
