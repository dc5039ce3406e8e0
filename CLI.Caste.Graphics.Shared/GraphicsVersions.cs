using System;

namespace VELVIVEX.CLI.Caste.Graphics.Shared
{
    /// <summary>
    /// The versions and identifiers of one adapter as the driver reports them (InfoCentre);
    /// every value is text, null when the driver does not report it.
    /// </summary>
    [Serializable]
    public struct GraphicsAdapterVersions
    {
        public string BIOSVersion;
        public string BIOSDate;
        public string BIOSPartNumber;
        public string DriverRelease;
        public string CatalystVersion;
        public string OGLVersion;
        /// <summary>
        /// Hexadecimal, as the PnP device ID gives it.
        /// </summary>
        public string VendorID;
        public string SubSystemVendorID;
        public string SubSystemID;
    }

    /// <summary>
    /// The versions of the graphics software installed on the system (InfoCentre); every value
    /// is text, null when the component is not installed.
    /// </summary>
    [Serializable]
    public struct GraphicsCasteVersions
    {
        public string DriverProvider;
        public string DisplayDriverVersion;
        public string D3DVersion;
        public string CatalystControlCentreVersion;
        public string ViVoDriverVersion;
        public string ViVoSPDriverVersion;
        public string ViVoNSPDriverVersion;
        public string EHomeDriverVersion;
        public string HDTVDriverVersion;
        public string USB2DriverVersion;
        public string TVWonderVEDriverVersion;
        public string TVWonderProDriverVersion;
        public string RemoteWonderDriverVersion;
        public string RemoteWonderDriverIIVersion;
        public string T200ViVoDriverVersion;
        public string T550ProDriverVersion;
    }
}
