/*
 * Builds the software section of the information centre for one graphics adapter.
 * PrivateInitialize adds label and value rows through AddInfoItem in a fixed order. Each value
 * comes from a small getter that substitutes the localized unavailable text when its source string
 * is null or empty. The Catalyst and 2D driver version rows are left out when their source is
 * empty or "0", and in that case the file path label also loses its "2D " text. A trailing block
 * adds optional driver versions only when they are non-empty; one of them is also gated by a
 * setting read at construction.
 */
using System;

using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Foundation.Client;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.LOG.Foundation.Private;

namespace VELVIVEX.CLI.Aspect.InfoCentre.Graphics.Dashboard
{   
    internal class GphSoftwareInfo : InfoCentreInformation
    {
        private const string strVersionSearchString = "Version=";

        /// <summary>
        /// Section path and setting name, used once by the constructor to decide whether the
        /// T550Pro driver row is suppressed.
        /// </summary>
        private static readonly string Dashboard_Name = "Dashboard";
        private static readonly string HideAVStreamDriverInfo_Name = "HideAVStreamDriverInfo";

        /// <summary>
        /// Fixed for the life of the instance and read only in AddWDMCompDriverVersionInfo.
        /// </summary>
        readonly private bool HideAVStreamDriver;

        internal GphSoftwareInfo() : base()
        {
            // The setting is read under the section {"Dashboard"} and turned into a flag by
            // Services.TRUE, so a changed setting only affects instances created afterwards.
            HideAVStreamDriver = Services.TRUE(Settings.ReadSetting(new string[] { Dashboard_Name }, HideAVStreamDriverInfo_Name));
        }

        #region InfoCentreInformation abstract methods        
        /// <summary>
        /// Localized caption that the form copies into its title label.
        /// </summary>
        internal override string Title { get { return StringHolder.lblstrInfoCentreGphSoftwareTitle.Text; } }

        /// <summary>
        /// Returns false when there is no SGraphicsAdapter or when any step throws; otherwise it
        /// returns the result of the optional driver block. The order of the AddInfoItem calls is
        /// the order in which the rows are displayed.
        /// </summary>
        protected internal override bool PrivateInitialize(InformationFormatType infoFmtType, InfoCentreAdapterType adapterType)
        {
            bool bOK = false;
            try
            {
                if (null != SGraphicsAdapter)
                {
                    AddInfoItem(StringHolder.lblstrInfoCentreDriverPackVersion.Text, GetDriverPackVersion());
                    if (!hideCatalystVersion())
                    {
                        AddInfoItem(StringHolder.lblstrInfoCentreCatalystVersion.Text, GetCatalystVersion());
                    }
                    AddInfoItem(StringHolder.lblstrInfoCentreProvider.Text, GetProvider());
                    if (!hide2DVersion())
                    {
                        AddInfoItem(StringHolder.lblstrInfoCentre2DDriverVersion.Text, Get2DDriverVersion());
                    }
                    // The label is chosen before the path row is added. When the 2D version row is
                    // hidden, any "2D " in the label is removed, so a label such as "2D Driver
                    // File Path" becomes "Driver File Path" and does not refer to a row that is
                    // not shown.
                    string strValueName = StringHolder.lblstrInfoCentre2DDriverFilePath.Text;
                    if (hide2DVersion())
                    {
                        strValueName = StringHolder.lblstrInfoCentre2DDriverFilePath.Text.Replace("2D ", "");
                    }
                    AddInfoItem(strValueName, Get2DDriverFilePath());
                    AddInfoItem(StringHolder.lblstrInfoCentreD3DVersion.Text, GetD3DVersion());
                    AddInfoItem(StringHolder.lblstrInfoCentreOGLVersion.Text, GetOGLVersion());
                    // This label comes from the shared localization class rather than from
                    // StringHolder.
                    AddInfoItem(Localization.Foundation.Private.Dashboard.VersionText, GetCatalystControlCenterVersion());

                    // Runs last so its optional rows follow the fixed ones, and its return value
                    // becomes this method's result.
                    bOK = AddWDMCompDriverVersionInfo();
                }
            }
            catch (System.Exception e1)
            {
                // The exception is logged, not rethrown, and bOK stays false.
                LogMessages.Exception(e1);
            }
            return bOK;
        }
        #endregion

        #region Get Info Methods
        /// <summary>
        /// Every getter below follows the same pattern: it reads one version string and falls back
        /// to the lblunavailableValue text on null or empty, so each of these rows is added with
        /// some value.
        /// </summary>
        private string GetDriverPackVersion()
        {
            string Value = GraphicsAdapterVersions.DriverRelease;
            if (IsNullOrEmpty(Value))
            {
                Value = StringHolder.lblunavailableValue.Text;
            }
            return Value;
        }

		private string GetProvider()
        {
			string Value = GraphicsCasteVersions.DriverProvider;
            if (IsNullOrEmpty(Value))
            {
                Value = StringHolder.lblunavailableValue.Text;
            }
            return Value;
        }

        private string Get2DDriverVersion()
        {
            string Value = GraphicsCasteVersions.DisplayDriverVersion;
            if (IsNullOrEmpty(Value))
            {
                Value = StringHolder.lblunavailableValue.Text;
            }
            return Value;
        }

        private string Get2DDriverFilePath()
        {
            string Value = SGraphicsAdapter.DriverPath;
            if (IsNullOrEmpty(Value))
            {
                Value = StringHolder.lblunavailableValue.Text;
            }
            // Backslashes become forward slashes, so C:\dir\file.sys is shown as C:/dir/file.sys;
            // the replacement also runs on the unavailable text.
            Value = Value.Replace(@"\", @"/");
            return Value;
        }

        private string GetD3DVersion() 
        {
            string Value = GraphicsCasteVersions.D3DVersion;
            if (IsNullOrEmpty(Value))
            {
                Value = StringHolder.lblunavailableValue.Text;
            }
            return Value;
        }

        private string GetOGLVersion() 
        {
            string Value = GraphicsAdapterVersions.OGLVersion;
            if (IsNullOrEmpty(Value))
            {
                Value = StringHolder.lblunavailableValue.Text;
            }
            return Value;
        }

        private string GetCatalystVersion()
        {
            string Value = GraphicsAdapterVersions.CatalystVersion;
            if (IsNullOrEmpty(Value))
            {
                Value = StringHolder.lblunavailableValue.Text;
            }
            return Value;
        }

        private string GetCatalystControlCenterVersion()
        {
            string Value = GraphicsCasteVersions.CatalystControlCentreVersion;
            if (IsNullOrEmpty(Value))
            {
                Value = StringHolder.lblunavailableValue.Text;
            }
            return Value;
        }
        #endregion
        /// <summary>
        /// Unlike the getters above, each optional driver version is added only when it is
        /// non-empty, so an absent value produces no row at all. The T550Pro row additionally needs
        /// HideAVStreamDriver to be false. Returns true once every check has run, and false if any
        /// property read or AddInfoItem call throws, which is logged.
        /// </summary>
        private bool AddWDMCompDriverVersionInfo()
        {
            bool bOK = false;
            try
            {
                string Value = GraphicsCasteVersions.ViVoDriverVersion;
                if (!IsNullOrEmpty(Value))
                {
                    AddInfoItem(StringHolder.lblstrInfoCentreViVoDriverVersion.Text, Value);
                }

                Value = GraphicsCasteVersions.ViVoSPDriverVersion;
                if (!IsNullOrEmpty(Value))
                {
                    AddInfoItem(StringHolder.lblstrInfoCentreViVoSPDriverVersion.Text, Value);
                }

                Value = GraphicsCasteVersions.ViVoNSPDriverVersion;
                if (!IsNullOrEmpty(Value))
                {
                    AddInfoItem(StringHolder.lblstrInfoCentreViVoNSPDriverVersion.Text, Value);
                }

                Value = GraphicsCasteVersions.EHomeDriverVersion;
                if (!IsNullOrEmpty(Value))
                {
                    AddInfoItem(StringHolder.lblstrInfoCentreeHomeDriverVersion.Text, Value);
                }

                Value = GraphicsCasteVersions.HDTVDriverVersion;
                if (!IsNullOrEmpty(Value))
                {
                    AddInfoItem(StringHolder.lblstrInfoCentreHDTVDriverVersion.Text, Value);
                }

                Value = GraphicsCasteVersions.USB2DriverVersion;
                if (!IsNullOrEmpty(Value))
                {
                    AddInfoItem(StringHolder.lblstrInfoCentreUSB2DriverVersion.Text, Value);
                }

                Value = GraphicsCasteVersions.TVWonderVEDriverVersion;
                if (!IsNullOrEmpty(Value))
                {
                    AddInfoItem(StringHolder.lblstrInfoCentreTVWonderVEDriverVersion.Text, Value);
                }

                Value = GraphicsCasteVersions.TVWonderProDriverVersion;
                if (!IsNullOrEmpty(Value))
                {
                    AddInfoItem(StringHolder.lblstrInfoCentreTVWonderProDriverVersion.Text, Value);
                }

                Value = GraphicsCasteVersions.RemoteWonderDriverVersion;
                if (!IsNullOrEmpty(Value))
                {
                    AddInfoItem(StringHolder.lblstrInfoCentreRemoteWonderDriverVersion.Text, Value);
                }

                Value = GraphicsCasteVersions.RemoteWonderDriverIIVersion;
                if (!IsNullOrEmpty(Value))
                {
                    AddInfoItem(StringHolder.lblstrInfoCentreRemoteWonderDriverIIVersion.Text, Value);
                }

                Value = GraphicsCasteVersions.T200ViVoDriverVersion;
                if (!IsNullOrEmpty(Value))
                {
                    AddInfoItem(StringHolder.lblstrInfoCentreT200ViVoDriverVersion.Text, Value);
                }

                Value = GraphicsCasteVersions.T550ProDriverVersion;
                if (!IsNullOrEmpty(Value) && !HideAVStreamDriver)
                {
                    AddInfoItem(StringHolder.lblstrInfoCentreT550ProDriverVersion.Text, Value);
                }

                bOK = true;
            }
            catch (System.Exception e1)
            {
                LogMessages.Exception(e1);
            }
            return bOK;
        }

        #region utility functions
        /// <summary>
        /// Both helpers treat null, empty and the literal "0" as having no version;
        /// PrivateInitialize uses them to skip a row and, for the 2D case, to reword the file path
        /// label.
        /// </summary>
        private bool hideCatalystVersion()
        {
            return ((IsNullOrEmpty(GraphicsAdapterVersions.CatalystVersion)) || (GraphicsAdapterVersions.CatalystVersion == "0"));
        }
        private bool hide2DVersion()
        {
            return (IsNullOrEmpty(GraphicsCasteVersions.DisplayDriverVersion) || (GraphicsCasteVersions.DisplayDriverVersion == "0"));
        }
        #endregion
    } // end of class GphSoftwareInfo
} // end of namespace VELVIVEX.CLI.Aspect.InfoCentre.Graphics.Dashboard
