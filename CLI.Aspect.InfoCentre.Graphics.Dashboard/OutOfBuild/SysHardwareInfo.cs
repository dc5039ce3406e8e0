/*
 * Fills the inherited infoList, at construction time, with a fixed sequence of label/value rows
 * describing the machine's hardware. Labels come from the StringHolder. Values come from fields of
 * the info-centre aspect, a WMI query, a registry read through the base GetKeyValue, and Kernel32
 * calls. An empty or unobtainable value is replaced by sInfoAspect.unavailableValue, and several
 * rows show that placeholder unconditionally. Rows with empty label and value act as blank
 * separators between groups.
 */
using System;
using VELVIVEX.LOG.Foundation;


namespace VELVIVEX.CLI.Aspect.InfoCentre.Graphics.Dashboard
{
	/// <summary>
	/// Hardware information of the system
	/// </summary>
	internal class SysHardwareInfo : InfoCentreInformation
	{
		/// <summary>
		/// Both paths name the same registry key; the individual values are told apart by the value
		/// names below.
		/// </summary>
		private const string regPathBIOSVersion		=	"Hardware\\DESCRIPTION\\System";
		private const string regPathBIOSDate		=	"Hardware\\DESCRIPTION\\System";
		private const string regNameCPUType			=	"Identifier";
		private const string regNameBIOSVersion		=	"SystemBiosVersion";
		private const string regNameBIOSDate		=	"SystemBiosDate";
		
		public SysHardwareInfo(VELVIVEX.CLI.Aspect.InfoCentre.Graphics.Shared.SInfoCentre sInfoAspect, VELVIVEX.CLI.Caste.Graphics.Shared.SGraphicsAdapter sGraphicsAdapter, StringHolder inStringHolder) : base(sInfoAspect, sGraphicsAdapter, inStringHolder)
		{
			// A failed Initialize is only logged, so the object still exists with whatever rows
			// were added before the failure.
			if( !Initialize() )
			{
				VELVIVEX.LOG.Foundation.Services.LogError("Unable to initialize SysHardwareInfo");
			}
		}

		#region Private Methods

		private bool Initialize()
		{
			bool bResult = false;

			try 
			{
				// Depends on the base constructor having set sInfoAspect and infoList; if either
				// is null, no rows are added and false is returned. The order of the Add calls is
				// the displayed row order. If a getter throws, the rows already added remain and
				// the rest are skipped.
				if( sInfoAspect != null && infoList != null)
				{
					infoList.Add(new Info(stringHolder.lblstrInfoCentreCPUType.Text, this.GetCPUType()));
					infoList.Add(new Info(stringHolder.lblstrInfoCentreCPUSpeed.Text, this.GetCPUSpeed()));
					infoList.Add(new Info("", ""));
					infoList.Add(new Info(stringHolder.lblstrInfoCentreIRQTable.Text, this.GetIRQTable()));
					infoList.Add(new Info("", ""));
					infoList.Add(new Info(stringHolder.lblstrInfoCentreBIOSVersion.Text, this.GetBIOSVersion()));
					infoList.Add(new Info(stringHolder.lblstrInfoCentreBIOSDate.Text, this.GetBIOSDate()));
					infoList.Add(new Info("", ""));
					infoList.Add(new Info(stringHolder.lblstrInfoCentreRDTSC.Text, this.GetRDTSC()));
					infoList.Add(new Info("", ""));
					infoList.Add(new Info(stringHolder.lblstrInfoCentreNBVendorID.Text, this.GetNBVendorID()));
					infoList.Add(new Info(stringHolder.lblstrInfoCentreNBDeviceID.Text, this.GetNBDeviceID()));
					infoList.Add(new Info(stringHolder.lblstrInfoCentreNBRevision.Text, this.GetNBRevision()));
					infoList.Add(new Info(stringHolder.lblstrInfoCentreNBDriversVersion.Text, this.GetNBDriversVersion()));
					infoList.Add(new Info(stringHolder.lblstrInfoCentreNBDriversDate.Text, this.GetNBDriversDate()));
					infoList.Add(new Info("", ""));
					infoList.Add(new Info(stringHolder.lblstrInfoCentreSBVendorID.Text, this.GetSBVendorID()));
					infoList.Add(new Info(stringHolder.lblstrInfoCentreSBDeviceID.Text, this.GetSBDeviceID()));
					infoList.Add(new Info(stringHolder.lblstrInfoCentreSBRevision.Text, this.GetSBRevision()));
					infoList.Add(new Info(stringHolder.lblstrInfoCentreSBDriversVersion.Text, this.GetSBDriversVersion()));
					infoList.Add(new Info(stringHolder.lblstrInfoCentreSBDriversDate.Text, this.GetSBDriversDate()));
					infoList.Add(new Info("", ""));
					infoList.Add(new Info(stringHolder.lblstrInfoCentreDualCPU.Text, this.GetDualCPU()));
					infoList.Add(new Info(stringHolder.lblstrInfoCentreRAM.Text, this.GetRAM()));

					bResult = true;
				}
			}
			catch (Exception exc)
			{
				VELVIVEX.LOG.Foundation.Services.Exception(exc);
			}

			return bResult;
		}

		private string GetCPUType()
		{	
			// Asks WMI on the local machine for Win32_Processor names. With several processor
			// objects the loop keeps overwriting, so the last non-null name wins. No results, or
			// an exception, leaves the placeholder.
			string strRetVal = sInfoAspect.unavailableValue;

			try
			{
				System.Management.ConnectionOptions Conn = new System.Management.ConnectionOptions();
                
				System.Management.ManagementScope Scope = new System.Management.ManagementScope("\\\\localhost", Conn);
				System.Management.ObjectQuery Query = new System.Management.ObjectQuery("select Name from Win32_Processor");
				System.Management.ManagementObjectSearcher searcher = new System.Management.ManagementObjectSearcher(Scope, Query);

				foreach(System.Management.ManagementObject WmiObject in searcher.Get())
				{
					if (WmiObject["Name"] != null)
					{
						strRetVal = ((string)WmiObject["Name"]).Trim();
					}
				}
			}
			catch (Exception exc)
			{
				VELVIVEX.LOG.Foundation.Services.Exception(exc);
			}

			return strRetVal;
		}

		private string GetCPUSpeed()
		{	
			// An empty speed string becomes the placeholder; otherwise " MHz" is appended, e.g.
			// "2400" becomes "2400 MHz".
			string strRetVal = sInfoAspect.CPUSpeed;
			if (strRetVal == "")
			{				
				strRetVal = sInfoAspect.unavailableValue;
			}
			else
			{				
				strRetVal = strRetVal + " MHz";
			}

			return strRetVal;
		}

		private string GetIRQTable()
		{
			return sInfoAspect.unavailableValue;
		}

		private string GetBIOSVersion()
		{
			return sInfoAspect.unavailableValue;
		}

		private string GetBIOSDate()
		{
			// Reads the SystemBiosDate value under Hardware\DESCRIPTION\System; an empty result
			// becomes the placeholder.
			string strRetVal = GetKeyValue(regPathBIOSDate, regNameBIOSDate);
			if (strRetVal.Length == 0)
			{
				strRetVal = sInfoAspect.unavailableValue;
			}

			return strRetVal;
		}

		private string GetRDTSC()
		{
			// The buffer starts empty and nothing fills it, so the check always returns the
			// placeholder.
			string strRetVal = "";
			
			if (strRetVal.Length == 0)
			{
				strRetVal = sInfoAspect.unavailableValue;
			}

			return strRetVal;
		}

		private string GetNBVendorID()
		{
			// Empty vendor and device ID strings from the aspect, here and in the three getters
			// below, are swapped for the placeholder.
			string strRetVal = sInfoAspect.NBVendorID;
			if (strRetVal.Length == 0)
			{
				strRetVal = sInfoAspect.unavailableValue;
			}
			return strRetVal;
		}

		private string GetNBDeviceID()
		{
			string strRetVal = sInfoAspect.NBDeviceID;
			if (strRetVal.Length == 0)
			{
				strRetVal = sInfoAspect.unavailableValue;
			}
			return strRetVal;
		}

		/// <summary>
		/// The revision, driver version and driver date getters for both bridge groups return the
		/// placeholder, so those rows always show it.
		/// </summary>
		private string GetNBRevision()
		{
			return sInfoAspect.unavailableValue;
		}

		private string GetNBDriversVersion()
		{
			return sInfoAspect.unavailableValue;
		}

		private string GetNBDriversDate()
		{
			return sInfoAspect.unavailableValue;
		}

		private string GetSBVendorID()
		{	
			string strRetVal = sInfoAspect.SBVendorID;
			if (strRetVal.Length == 0)
			{
				strRetVal = sInfoAspect.unavailableValue;
			}
			return strRetVal;
		}

		private string GetSBDeviceID()
		{	
			string strRetVal = sInfoAspect.SBDeviceID;
			if (strRetVal.Length == 0)
			{
				strRetVal = sInfoAspect.unavailableValue;
			}
			return strRetVal;
		}

		private string GetSBRevision()
		{
			return sInfoAspect.unavailableValue;
		}

		private string GetSBDriversVersion()
		{
			return sInfoAspect.unavailableValue;
		}

		private string GetSBDriversDate()
		{
			return sInfoAspect.unavailableValue;
		}

		private string GetDualCPU()
		{
			string strRetVal = sInfoAspect.unavailableValue;
			
			try
			{
				// More than one reported processor yields the localized "Yes" text and exactly one
				// yields "No"; if the call throws, the placeholder stays.
				Kernel32.SYSTEM_INFO systemInfo = new Kernel32.SYSTEM_INFO();
				Kernel32.GetSystemInfo(ref systemInfo);
				if (systemInfo.dwNumberOfProcessors > 1)
				{
					strRetVal = stringHolder.lblstrInfoValueYes.Text;
				}
				else
				{
					strRetVal = stringHolder.lblstrInfoValueNo.Text;
				}
			}
			catch (Exception exc)
			{
				VELVIVEX.LOG.Foundation.Services.Exception(exc);
			}

			return strRetVal;
		}

		private string GetRAM()
		{	
			// The aspect's PhysicalMemory only survives if the Kernel32 call below throws. On
			// success, the total physical byte count is divided twice by 1024 with integer
			// truncation and overwrites it, e.g. 536870912 bytes becomes "512 MB".
			string strRetVal = sInfoAspect.PhysicalMemory;
			if (strRetVal.Length == 0)
			{				
				strRetVal = sInfoAspect.unavailableValue;
			}
			else
			{				
				strRetVal = strRetVal + " MB";
			}
			
			try
			{
				Kernel32.MEMORYSTATUS memoryStatus = new Kernel32.MEMORYSTATUS();
				Kernel32.GlobalMemoryStatus(ref memoryStatus);

				strRetVal = (memoryStatus.dwTotalPhys / 1024 / 1024).ToString() + " MB";
			}
			catch (Exception exc)
			{
				VELVIVEX.LOG.Foundation.Services.Exception(exc);
			}

			return strRetVal;
		}

		#endregion // Private Methods
	}
}
