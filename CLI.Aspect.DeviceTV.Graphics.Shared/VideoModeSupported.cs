/*
 * Wraps one serializable flag marking whether a video mode is supported.
 */
namespace VELVIVEX.CLI.Aspect.DeviceTV.Graphics.Shared
{

    [System.Serializable]
    public struct VideoModeSupported
    {
        private bool _Supported;

        /// <summary>
        /// Copies the flag from another value; plain struct assignment would copy it too.
        /// </summary>
        public VideoModeSupported( VideoModeSupported videoModeSupported )
        {
            this._Supported = videoModeSupported._Supported;
        }

        public bool Supported
        {
            get { return this._Supported; }
            set { this._Supported = value; }
        }
    }

}
