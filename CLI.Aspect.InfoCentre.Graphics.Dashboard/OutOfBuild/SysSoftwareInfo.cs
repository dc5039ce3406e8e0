/*
 * Fills the inherited infoList at construction with four label/value rows about installed
 * software. The Windows version comes from the aspect, and the DirectX version from a registry
 * value read through the base GetKeyValue. The hardware-acceleration and driver-capability rows
 * always show sInfoAspect.unavailableValue. Empty values are replaced by that placeholder.
 */
using System;
using VELVIVEX.LOG.Foundation;
using Microsoft.Win32;


namespace VELVIVEX.CLI.Aspect.InfoCentre.Graphics.Dashboard
{
	/// <summary>
	/// Software information of the system
	/// </summary>
	internal class SysSoftwareInfo : InfoCentreInformation
	{
		private const string	regPathDirectXVersion			=	"Software\\Microsoft\\DirectX";
		private const string	regNameDirectXVersion			=	"Version";

		public SysSoftwareInfo(VELVIVEX.CLI.Aspect.InfoCentre.Graphics.Shared.SInfoCentre sInfoAspect, VELVIVEX.CLI.Caste.Graphics.Shared.SGraphicsAdapter sGraphicsAdapter, StringHolder stringHolder) : base(sInfoAspect, sGraphicsAdapter, stringHolder)
		{	
			// Failure is only logged; the object is still usable with any rows added before the
			// failure.
			if( !Initialize() )
			{
				VELVIVEX.LOG.Foundation.Services.LogError("Unable to initialize SysSoftwareInfo");
			}
		}

		#region Private Methods
		
		private bool Initialize()
		{
			bool bResult = false;

			try 
			{
				// Needs the base constructor to have set sInfoAspect and infoList, otherwise
				// nothing is added and false is returned. The Add order is the displayed row
				// order.
				if( sInfoAspect != null && infoList != null)
				{				
					infoList.Add(new Info(stringHolder.lblstrInfoCentreWinVersion.Text, this.GetWinVersion()));
					infoList.Add(new Info(stringHolder.lblstrInfoCentreDirectXVersion.Text, this.GetDirectXVersion()));
					infoList.Add(new Info(stringHolder.lblstrInfoCentreHardwareAccSetting.Text, this.GetHardwareAccSetting()));
					infoList.Add(new Info(stringHolder.lblstrInfoCentreDriverCaps.Text, this.GetDriverCaps()));
					
					bResult = true;
				}
			}
			catch (Exception exc)
			{
				VELVIVEX.LOG.Foundation.Services.Exception(exc);
			}

			return bResult;
		}

		private string GetWinVersion()
		{
			string strRetVal = sInfoAspect.WindowsVersion;
			if (strRetVal == "")
			{				
				strRetVal = sInfoAspect.unavailableValue;
			}

			return strRetVal;
		}

		private string GetDirectXVersion()
		{	
			// Reads the "Version" value under Software\Microsoft\DirectX; an empty result becomes
			// the placeholder.
			string strRetVal = GetKeyValue(regPathDirectXVersion, regNameDirectXVersion);
			if (strRetVal.Length == 0)
			{				
				strRetVal = sInfoAspect.unavailableValue;
			}
			return strRetVal;
		}

		private string GetHardwareAccSetting()
		{
			return sInfoAspect.unavailableValue;
		}

		private string GetDriverCaps()
		{
			return sInfoAspect.unavailableValue;
		}
		
		#endregion // Private Methods
	}
}
