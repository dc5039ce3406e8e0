/*
 * Builds the software section of the info centre's graphics page as a list of label and value
 * lines. The constructor reads one dashboard setting once, and that setting later decides whether
 * the T550 component line may appear. PrivateInitialize runs only when SGraphicsAdapter is set. It
 * adds the main driver lines through small getters that swap a blank value for the unavailable
 * label, then passes control to AddWDMCompDriverVersionInfo for the optional component lines. Two
 * hide helpers decide whether the Catalyst and 2D version lines appear, and the 2D helper also
 * shapes the driver path label. Exceptions raised while adding lines are logged and turn into a
 * false result instead of propagating.
 */
using System;

using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.LOG.Foundation.Private;

namespace VELVIVEX.CLI.Aspect.InfoCentre.Graphics.Wizard
{
    /// <summary>
    /// Decides only which lines appear, in what order and with what fallback text; AddInfoItem,
    /// IsNullOrEmpty and SGraphicsAdapter are used here but declared elsewhere.
    /// </summary>
    internal class GphSoftwareInfo : InfoCentreInformation
    {
        private const string strVersionSearchString = "Version=";

        /// <summary>
        /// Set once in the constructor, so a change to the setting after this object is created is
        /// not seen; it affects only the T550 line.
        /// </summary>
        private readonly bool HideAVStreamDriver;

        private static readonly string Dashboard_Name = "Dashboard";
        private static readonly string HideAVStreamDriverInfo_Name = "HideAVStreamDriverInfo";

        internal GphSoftwareInfo()
        {
            // The setting is read under the one-level path Dashboard with the key
            // HideAVStreamDriverInfo, and the raw value is passed through Services.TRUE to get the
            // flag.
            string[] path = { Dashboard_Name };
            HideAVStreamDriver = Services.TRUE(Settings.ReadSetting(path, HideAVStreamDriverInfo_Name));
        }

        internal override string Title
        {
            get
            {
                // The label text is fetched on every read rather than cached.
                return stringHolder.lblstrInfoCentreGphSoftwareTitle.Text;
            }
        }

        /// <summary>
        /// Writes the software lines in a fixed order. Unlike the hardware panel it adds no
        /// headline or grouping, and only the optional driver lines are left out when their value
        /// is empty.
        /// </summary>
        protected internal override bool PrivateInitialize(InformationFormatType infoFmtType, InfoCentreAdapterType adapterType)
        {
            // Stays false when SGraphicsAdapter is null, so no lines are added and the caller sees
            // a failed initialisation.
            bool retVal = false;// because cannot initialize 
            
            try
            {
                if (null != SGraphicsAdapter)
                {
                    // The driver pack, provider, path, D3D, OpenGL and control centre lines are
                    // added whenever this block runs to the end, showing the unavailable label
                    // when blank; only the Catalyst and 2D version lines can be left out here.
                    AddInfoItem(stringHolder.lblstrInfoCentreDriverPackVersion.Text, GetDriverPackVersion());
                    if (false == hideCatalystVersion())
                    {
                        AddInfoItem(stringHolder.lblstrInfoCentreCatalystVersion.Text, GetCatalystVersion());
                    }
                    AddInfoItem(stringHolder.lblstrInfoCentreProvider.Text, GetProvider());
                    if (false == hide2DVersion())
                    {
                        AddInfoItem(stringHolder.lblstrInfoCentre2DDriverVersion.Text, Get2DDriverVersion());
                    }
                    // When the 2D version line is hidden, "2D " is removed from the path label so
                    // that it does not refer to a line that is not shown.
                    string label = stringHolder.lblstrInfoCentre2DDriverFilePath.Text;
                    // hide2DVersion reads the version afresh here; e.g. a label "2D Driver Path"
                    // would become "Driver Path", while a label without "2D " followed by a space
                    // is left unchanged.
                    if (hide2DVersion())
                    {
                        label = stringHolder.lblstrInfoCentre2DDriverFilePath.Text.Replace("2D ", "");
                    }
                    AddInfoItem(label, Get2DDriverFilePath());
                    // The control centre label depends on the product type, but its line is added
                    // only after the D3D and OpenGL lines.
                    string cccVesionText = (AppProductType.CCCPro == Generations.ProductType)
                                            ? stringHolder.lblstrInfoCentreCCCProVersion.Text : 
                                                                stringHolder.lblstrInfoCentreCCCVersion.Text;
                    AddInfoItem(stringHolder.lblstrInfoCentreD3DVersion.Text, GetD3DVersion());
                    AddInfoItem(stringHolder.lblstrInfoCentreOGLVersion.Text, GetOGLVersion());
                    AddInfoItem(cccVesionText, GetCatalystControlCenterVersion());

                    // Its result becomes the overall result, so only an exception while adding
                    // these lines makes initialisation fail.
                    retVal = AddWDMCompDriverVersionInfo();
                }
            }
            catch (Exception ex)
            {
                // Nothing here removes lines already added before the exception, and the method
                // then returns false.
                LogMessages.Exception(ex);
            }
            return retVal;
        }

        /// <summary>
        /// Same pattern as the getters below: the source value is returned as is, or the
        /// unavailable label when IsNullOrEmpty reports it blank.
        /// </summary>
        private string GetDriverPackVersion()
        {
            string fieldValue = GraphicsAdapterVersions.DriverRelease;
            if (IsNullOrEmpty(fieldValue))
            {
                fieldValue = stringHolder.lblunavailableValue.Text;
            }
            return fieldValue;
        }

        private string GetProvider()
        {
            string fieldValue = GraphicsCasteVersions.DriverProvider;
            if (IsNullOrEmpty(fieldValue))
            {
                fieldValue = stringHolder.lblunavailableValue.Text;
            }
            return fieldValue;

        }

        /// <summary>
        /// PrivateInitialize calls this only after hide2DVersion has found the value non-blank and
        /// not "0", so there the fallback is reached only if the value changes between reads.
        /// </summary>
        private string Get2DDriverVersion()
        {
            string fieldValue = GraphicsCasteVersions.DisplayDriverVersion;
            if (IsNullOrEmpty(fieldValue))
            {
                fieldValue = stringHolder.lblunavailableValue.Text;
            }
            return fieldValue;
        }

        private string Get2DDriverFilePath()
        {
            // Read from SGraphicsAdapter directly, which PrivateInitialize has checked for null
            // before calling.
            string fieldValue = SGraphicsAdapter.DriverPath;
            if (IsNullOrEmpty(fieldValue))
            {
               fieldValue = stringHolder.lblunavailableValue.Text;
            }
            // Backslashes are shown as forward slashes, e.g. "C:\\a\\b.dll" becomes "C:/a/b.dll";
            // this also runs on the unavailable label.
            fieldValue = fieldValue.Replace("\\", "/");
            return fieldValue;
        }

        private string GetD3DVersion()
        {
            string fieldValue = GraphicsCasteVersions.D3DVersion;
            if (IsNullOrEmpty(fieldValue))
            {
                fieldValue = stringHolder.lblunavailableValue.Text;
            }
            return fieldValue;
        }

        private string GetOGLVersion()
        {
            string fieldValue = GraphicsAdapterVersions.OGLVersion;
            if(IsNullOrEmpty(fieldValue))
            {
                fieldValue = stringHolder.lblunavailableValue.Text;
            }
            return fieldValue;
        }

        /// <summary>
        /// As with the 2D version, PrivateInitialize calls this only after hideCatalystVersion has
        /// ruled out a blank or "0" value.
        /// </summary>
        private string GetCatalystVersion()
        {
            string fieldValue = GraphicsAdapterVersions.CatalystVersion;
            if (IsNullOrEmpty(fieldValue))
            {
                fieldValue = stringHolder.lblunavailableValue.Text;
            }
            return fieldValue;
        }

        /// <summary>
        /// The value comes from the same source whether the label chosen for it is the CCC Pro one
        /// or the standard one.
        /// </summary>
        private string GetCatalystControlCenterVersion()
        {
            string fieldValue = GraphicsCasteVersions.CatalystControlCentreVersion;
            if (IsNullOrEmpty(fieldValue))
            {
                fieldValue = stringHolder.lblunavailableValue.Text;
            }
            return fieldValue;
        }

        /// <summary>
        /// Adds one line for each component driver version that is present and skips blank ones;
        /// the T550 line is also hidden by the setting.
        /// </summary>
        private bool AddWDMCompDriverVersionInfo()
        {
            // Becomes true only after every component line has been considered; an exception
            // part-way leaves the earlier lines added and returns false, which PrivateInitialize
            // then returns as well.
            bool isSuccessful = false;

            try
            {
                // Each block below repeats one pattern: read one version and add its line only
                // when non-blank. Unlike the main lines, no unavailable label is shown, so a
                // missing component leaves no line at all.
                string wdmCompDriverVersion = GraphicsCasteVersions.ViVoDriverVersion;
                if (false == IsNullOrEmpty(wdmCompDriverVersion))
                {
                    AddInfoItem(stringHolder.lblstrInfoCentreViVoDriverVersion.Text, wdmCompDriverVersion);
                }
                
                wdmCompDriverVersion = GraphicsCasteVersions.ViVoSPDriverVersion;
                if (false == IsNullOrEmpty(wdmCompDriverVersion))
                {
                    AddInfoItem(stringHolder.lblstrInfoCentreViVoSPDriverVersion.Text, wdmCompDriverVersion);
                }

                wdmCompDriverVersion = GraphicsCasteVersions.ViVoNSPDriverVersion;
                if (false == IsNullOrEmpty(wdmCompDriverVersion))
                {
                    AddInfoItem(stringHolder.lblstrInfoCentreViVoNSPDriverVersion.Text, wdmCompDriverVersion);
                }

                wdmCompDriverVersion = GraphicsCasteVersions.EHomeDriverVersion;
                if (false == IsNullOrEmpty(wdmCompDriverVersion))
                {
                    AddInfoItem(stringHolder.lblstrInfoCentreeHomeDriverVersion.Text, wdmCompDriverVersion);
                }

                wdmCompDriverVersion = GraphicsCasteVersions.HDTVDriverVersion;
                if (false == IsNullOrEmpty(wdmCompDriverVersion))
                {
                    AddInfoItem(stringHolder.lblstrInfoCentreHDTVDriverVersion.Text, wdmCompDriverVersion);
                }

                wdmCompDriverVersion = GraphicsCasteVersions.USB2DriverVersion;
                if (false == IsNullOrEmpty(wdmCompDriverVersion))
                {
                    AddInfoItem(stringHolder.lblstrInfoCentreUSB2DriverVersion.Text, wdmCompDriverVersion);
                }

                wdmCompDriverVersion = GraphicsCasteVersions.TVWonderVEDriverVersion;
                if (false == IsNullOrEmpty(wdmCompDriverVersion))
                {
                    AddInfoItem(stringHolder.lblstrInfoCentreTVWonderVEDriverVersion.Text, wdmCompDriverVersion);
                }

                wdmCompDriverVersion = GraphicsCasteVersions.TVWonderProDriverVersion;
                if (false == IsNullOrEmpty(wdmCompDriverVersion))
                {
                    AddInfoItem(stringHolder.lblstrInfoCentreTVWonderProDriverVersion.Text, wdmCompDriverVersion);
                }

                wdmCompDriverVersion = GraphicsCasteVersions.RemoteWonderDriverVersion;
                if (false == IsNullOrEmpty(wdmCompDriverVersion))
                {
                    AddInfoItem(stringHolder.lblstrInfoCentreRemoteWonderDriverVersion.Text, wdmCompDriverVersion);
                }

                wdmCompDriverVersion = GraphicsCasteVersions.RemoteWonderDriverIIVersion;
                if (false == IsNullOrEmpty(wdmCompDriverVersion))
                {
                    AddInfoItem(stringHolder.lblstrInfoCentreRemoteWonderDriverIIVersion.Text, wdmCompDriverVersion);
                }

                wdmCompDriverVersion = GraphicsCasteVersions.T200ViVoDriverVersion;
                if (false == IsNullOrEmpty(wdmCompDriverVersion))
                {
                    AddInfoItem(stringHolder.lblstrInfoCentreT200ViVoDriverVersion.Text, wdmCompDriverVersion);
                }

                wdmCompDriverVersion = GraphicsCasteVersions.T550ProDriverVersion;
                // Both conditions must hold, a present version and the setting not hiding it; e.g.
                // version "1.0" with the setting on gives no line.
                if (false == IsNullOrEmpty(wdmCompDriverVersion) && false == HideAVStreamDriver)
                {
                    AddInfoItem(stringHolder.lblstrInfoCentreT550ProDriverVersion.Text, wdmCompDriverVersion);
                }

                isSuccessful = true;
            }
            catch (Exception ex)
            {
                // Logged here, so this failure never reaches the outer catch in PrivateInitialize
                // and shows only as the false result.
                LogMessages.Exception(ex);
            }
            return isSuccessful;
        }
        /// <summary>
        /// A version of "0" is treated like a missing one, so the line is left out instead of
        /// showing "0".
        /// </summary>
        private bool hideCatalystVersion()
        {
            // Only the exact string "0" counts as missing; "0.0" or " 0" would still be shown.
            return (IsNullOrEmpty(GraphicsAdapterVersions.CatalystVersion) || GraphicsAdapterVersions.CatalystVersion == "0");
        }
        private bool hide2DVersion()
        {
            // Same rule for the 2D version; PrivateInitialize calls this twice, once to decide the
            // version line and once to adjust the path label.
            return (IsNullOrEmpty(GraphicsCasteVersions.DisplayDriverVersion) || GraphicsCasteVersions.DisplayDriverVersion == "0");
        }
}
}
