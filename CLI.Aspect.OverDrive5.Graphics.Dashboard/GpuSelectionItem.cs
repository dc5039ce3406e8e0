/*
 * Wraps an SAdapter for a GPU selection list and exposes both the adapter and a display name.
 * FriendlyName reads the adapter's name on every access and passes it to
 * ReplaceUnlocalizedDefaultName. That method swaps placeholder tokens for localized labels from
 * the OverDrive5 string resources. The longer tokens are tested before plain "default", so
 * "defaultlcd" gets the LCD label rather than having only its "default" part replaced.
 */
using System;

using VELVIVEX.CLI.Foundation;
using OverDrive5Strings = VELVIVEX.Localization.Foundation.Private.OverDrive5;

namespace VELVIVEX.CLI.Aspect.OverDrive5.Graphics.Dashboard
{		
		public class GpuSelectionItem
		{
				public SAdapter Adapter
				{
						get
						{
								return (SAdapter_);
						}
				}
			
				public string FriendlyName
				{
						get
						{
								// Not cached, so each read repeats the lookup and the replacement.
								string localizedAapterName = SAdapter_.FriendlyName;
								ReplaceUnlocalizedDefaultName(ref localizedAapterName);
						     	return (localizedAapterName);
						}
				}

				public GpuSelectionItem(SAdapter sAdapter)
				{
						SAdapter_ = sAdapter;
				}
				
				private void ReplaceUnlocalizedDefaultName(ref string localizedAapterName)
				{
						{
						  	string uiDisplayName;
						  	string pattern;
						  
						  // Each pass takes the first token found, in priority order, and replaces
						  // every occurrence of it. The name is then searched again, so
						  // "defaultcrt defaulttv" has both tokens replaced over two passes. The
						  // loop ends when no token is left or a label is empty.
						  for( ; ; )
						  {
						  	if ( -1 != localizedAapterName.IndexOf("defaultcrt") )
						  	{
						  		pattern = "defaultcrt";
						  		uiDisplayName = OverDrive5Strings.lblstrDefault_CRT_Name;
						  	}
						  		else
						  		if ( -1 != localizedAapterName.IndexOf("defaultdfp") )
						  		{
						  			pattern = "defaultdfp";
						  			uiDisplayName = OverDrive5Strings.lblstrDefault_DFP_Name;
						  		}
						  			else
						  			if ( -1 != localizedAapterName.IndexOf("defaultlcd") )
						  			{
						  				   pattern = "defaultlcd";
						  				   uiDisplayName = OverDrive5Strings.lblstrDefault_LCD_Name;
						  			}
						  				else
						  				if ( -1 != localizedAapterName.IndexOf("defaultcv") )
						  				{
						  					 pattern = "defaultcv";
						  					 uiDisplayName = OverDrive5Strings.lblstrDefault_CV_Name;
						  				}
						  					else
						  					if ( -1 != localizedAapterName.IndexOf("defaulttv") )
						  					{
						  						 pattern = "defaulttv";
						  						 uiDisplayName = OverDrive5Strings.lblstrDefault_TV_Name;
						  					}
						  						else
						  						if ( -1 != localizedAapterName.IndexOf("default") )
						  						{
						  							 pattern = "default";
						  							 uiDisplayName = OverDrive5Strings.lblstrDefault_Device_Name;
						  						}
						  						else
						  						  break;
						  
						  	 // A null or empty label leaves the name unchanged for that pattern and stops the loop.
						  	 if (string.IsNullOrEmpty(uiDisplayName))
						  	 	break;
						  	 if (uiDisplayName != null)
						  	 {						  		
						  	 	if (!uiDisplayName.Equals(string.Empty))
						  			localizedAapterName = localizedAapterName.Replace(pattern, uiDisplayName);
					 	   }
					 	 }
					 	}
				}
				
				/// <summary>
				/// Set only in the constructor; a null adapter surfaces only when FriendlyName
				/// reads from it.
				/// </summary>
				private SAdapter SAdapter_;
		}
}
