/*
 * Persists transcode settings and a few UI values under one HKCU key and caches the last saved
 * settings in a static field. Each method opens or creates the key itself and closes it in
 * finally. The small Read/Write pairs swallow errors: reads fall back to a default and writes
 * silently do nothing. Update writes a whole TC_Property and then caches it; Initialize reads
 * stored values back, filling the cached object in place or a new one, so calling it after Update
 * overlays stored values onto the object Update was given.
 */
using System;

using Microsoft.Win32;

namespace VELVIVEX.CLI.Aspect.TransCode.Local.Shared
{
	/// <summary>
	/// Static holder for transcode settings under HKCU\Software\PRIRETIA\ACE\Settings\Local\TransCode.
	/// </summary>
	public sealed class TC_Config
	{
		static private TC_Property _property;

		/// <summary>
		/// Appended to the same base path in every method, so all values live under one key.
		/// </summary>
		private const string RegistryTC = @"\Settings\Local\TransCode";

		private TC_Config() {}

		public static TC_Property Property
		{
			get
			{
				// Null until Update or Initialize has run.
				return _property;
			}
		}

		public static string ReadInputDirectory()
		{
			// OpenSubKey returns null when the key is absent; that case and any read error give
			// the C:\ default, and the catch returns it in lower case.
			RegistryKey ackey = Registry.CurrentUser.OpenSubKey(@"Software\PRIRETIA\ACE" + RegistryTC);

			try
			{
				object value = (ackey != null) ? ackey.GetValue("InputDirectory") : null;

				return (value!=null) ? (string)value  : @"C:\";
			}
			catch
			{
				return "c:\\";
			}
			finally
			{
				if (ackey!=null)  ackey.Close();
			}
		}

		/// <summary>
		/// CreateSubKey makes the key if missing; failures are swallowed, so callers cannot tell
		/// whether the value was saved.
		/// </summary>
		public static void WriteInputDirectory(string directory)
		{
			RegistryKey ackey = Registry.CurrentUser.CreateSubKey(@"Software\PRIRETIA\ACE" + RegistryTC);

			try
			{
				if (ackey != null)
					ackey.SetValue("InputDirectory", directory);
			}
			catch
			{	
			}
			finally
			{
				if (ackey != null)
					ackey.Close();
			}
		}

		public static string ReadOutputDirectory()
		{
			RegistryKey ackey = Registry.CurrentUser.OpenSubKey(@"Software\PRIRETIA\ACE" + RegistryTC);

			try
			{
				object value = (ackey != null) ? ackey.GetValue("OutputDirectory") : null;

				return (value != null) ? (string)value : @"C:\";
			}
			catch
			{
				return "c:\\";
			}
			finally
			{
				if (ackey != null) ackey.Close();
			}
		}

		public static void WriteOutputDirectory(string directory)
		{
			RegistryKey ackey = Registry.CurrentUser.CreateSubKey(@"Software\PRIRETIA\ACE" + RegistryTC);

			try
			{
				if (ackey != null)
					ackey.SetValue("OutputDirectory", directory);
			}
			catch
			{		
			}
			finally
			{
				if (ackey != null)
					ackey.Close();
			}
		}

		public static bool ReadHideFullPath()
		{
			RegistryKey ackey = Registry.CurrentUser.OpenSubKey(@"Software\PRIRETIA\ACE" + RegistryTC);

			try
			{
				object value = (ackey != null) ? ackey.GetValue("HideFullPath") : null;

				// Stored as bool.ToString text such as "True"; text that does not parse falls to
				// the catch and returns false.
				return (value != null) ? bool.Parse(value.ToString()) : false;
			}
			catch
			{
				return false;
			}
			finally
			{
				if (ackey != null)  ackey.Close();
			}
		}

		public static void WriteHideFullPath(bool hideFullPath)
		{
			RegistryKey ackey = Registry.CurrentUser.CreateSubKey(@"Software\PRIRETIA\ACE" + RegistryTC);

			try
			{
				if (ackey != null)
					ackey.SetValue("HideFullPath", hideFullPath.ToString());
			}
			catch
			{	
			}
			finally
			{
				if (ackey != null)
					ackey.Close();
			}
		}
	
			public static int ReadVideoFormat()
			{
				RegistryKey ackey = Registry.CurrentUser.OpenSubKey(@"Software\PRIRETIA\ACE" + RegistryTC);

				try
				{
					object value = (ackey != null) ? ackey.GetValue("VideoFormat") : null;
					// The default 1 applies both when the value is missing and when its text does
					// not parse as an int.
					return (value != null) ? int.Parse(value.ToString()) : 1;
				}
				catch
				{
					return 1;
				}
				finally
				{
					if (ackey != null)  ackey.Close();
				}
			}

			public static void WriteVideoFormat(int videoFormat)
			{
				RegistryKey ackey = Registry.CurrentUser.CreateSubKey(@"Software\PRIRETIA\ACE" + RegistryTC);

				try
				{
					// Saved as a string, so ReadVideoFormat parses it back from text.
					if (ackey != null)
						ackey.SetValue("VideoFormat", videoFormat.ToString());
				}
				catch
				{	
				}
				finally
				{
					if (ackey != null)
						ackey.Close();
				}
			}	

		/// <summary>
		/// Throws when the key is missing. Numbers are unboxed directly, so a number stored with a
		/// different registry type throws InvalidCastException. Missing values leave earlier fields
		/// as they are.
		/// </summary>
		static public void Initialize()
		{
			RegistryKey ackey = Registry.CurrentUser.OpenSubKey(@"Software\PRIRETIA\ACE" + RegistryTC);

			if(ackey==null) 
				throw new ApplicationException(@"Can not open registry key --- Software\PRIRETIA\ACE"+RegistryTC);

			// Before any Update in this run nothing is cached, so the stored values fill a new set.
			if(_property==null)
			{
				_property = new TC_Property();
				_property.AudioProperty = new TC_AudioProperty();
			}

			try
			{	
				object value = ackey.GetValue("Alias");
				// GetInstance by alias returns null for an unknown alias, which then replaces any
				// earlier DstType.
				if(value!=null)	_property.DstType = TC_FileType.GetInstance((string)value);

				value = ackey.GetValue("Folder");
				if(value!=null)	_property.DstFolder = (string)value; 

				value = ackey.GetValue("SizeRestriction");
				// SetValue stores bools, longs and enums as strings, so those are parsed back from text.
				if(value!=null)	_property.SizeRestriction = Int64.Parse(value.ToString()); 

				value = ackey.GetValue("VideoBitrate");
				// Update writes these ints as DWORD values, which come back boxed as int, so the
				// direct cast works for values Update wrote.
				if(value!=null)	_property.VideoBitrate = (int)value; 

				value = ackey.GetValue("BalanceSQ");
				if(value!=null)	_property.BalanceSQ = (int)value; 

				value = ackey.GetValue("KeepAspectRatio");
				if(value!=null)	_property.KeepAspectRatio = bool.Parse(value.ToString()); 
				
				value = ackey.GetValue("ClosedGOP");
				if(value!=null)	_property.ClosedGOP = bool.Parse(value.ToString()); 

				value = ackey.GetValue("GOPSequence");
				// Looked up by the Name that Update stores.
				if(value!=null)	_property.GOPSequence = TC_GOPSequence.GetInstance((string)value); 

				value = ackey.GetValue("FramesPerGOP");
				if(value!=null)	_property.FramesPerGOP = (int)value; 

				value = ackey.GetValue("AspectRatioMode");
				if(value!=null)	_property.AspectRatioMode = (TC_AspectRatio)Enum.Parse(typeof(TC_AspectRatio), value.ToString()); 

				value = ackey.GetValue("FlipRotationMode");
				if(value!=null)	_property.FlipRotationMode = (TC_FlipRotation)Enum.Parse(typeof(TC_FlipRotation), value.ToString()); 

				value = ackey.GetValue("DeinterlacingOff");
				if(value!=null)	_property.DeinterlacingOff = bool.Parse(value.ToString()); 

                value = ackey.GetValue("Inverse3x2Pulldown");
                if (value != null) _property.Inverse3x2Pulldown = bool.Parse(value.ToString());

				value = ackey.GetValue("VideoSoapMode");
				if(value!=null)	_property.VideoSoapMode = (TC_VideoSoap)Enum.Parse(typeof(TC_VideoSoap), value.ToString()); 

				value = ackey.GetValue("VideoSoapStrength");
				if(value!=null)	_property.VideoSoapStrength = (int)value; 
	
				value = ackey.GetValue("AudioChannelMode");
				if(value!=null)	_property.AudioProperty.AudioChannelMode = (TC_AudioChannel)Enum.Parse(typeof(TC_AudioChannel), value.ToString()); 

				value = ackey.GetValue("AudioEncodingStandard");
				if(value!=null)	_property.AudioProperty.AudioEncodingStandard = (TC_AudioEncoding)Enum.Parse(typeof(TC_AudioEncoding), value.ToString()); 
				
				value = ackey.GetValue("AudioBitrate");
				if(value!=null)	_property.AudioProperty.AudioBitrate = (int)value;
			}
			finally
			{
				// Runs even when a parse or cast throws; fields read before the failure keep their
				// new values.
				ackey.Close();
			}
		}

		
		
		static public void Update(TC_Property property)
		{
			RegistryKey ackey = Registry.CurrentUser.CreateSubKey(@"Software\PRIRETIA\ACE" + RegistryTC);

			if(ackey==null) 
				throw new ApplicationException(@"Can not create registry key --- Software\PRIRETIA\ACE"+RegistryTC);

			try
			{	
				// A null DstType, DstFolder or GOPSequence skips its write, so the earlier stored
				// value remains.
				if(property.DstType != null) ackey.SetValue("Alias", property.DstType.Alias);

				if(property.DstFolder != null) ackey.SetValue("Folder", property.DstFolder); 

				ackey.SetValue("SizeRestriction", property.SizeRestriction); 
				ackey.SetValue("VideoBitrate", property.VideoBitrate); 
				ackey.SetValue("BalanceSQ", property.BalanceSQ); 
				ackey.SetValue("KeepAspectRatio", property.KeepAspectRatio); 
				ackey.SetValue("ClosedGOP", property.ClosedGOP); 

				if(property.GOPSequence != null) ackey.SetValue("GOPSequence", property.GOPSequence.Name); 

				ackey.SetValue("FramesPerGOP", property.FramesPerGOP); 
				ackey.SetValue("AspectRatioMode", property.AspectRatioMode); 
				ackey.SetValue("FlipRotationMode", property.FlipRotationMode); 
				ackey.SetValue("DeinterlacingOff", property.DeinterlacingOff); 
				ackey.SetValue("Inverse3x2Pulldown", property.Inverse3x2Pulldown);
				ackey.SetValue("VideoSoapMode", property.VideoSoapMode); 
				ackey.SetValue("VideoSoapStrength", property.VideoSoapStrength); 
				ackey.SetValue("AudioChannelMode", property.AudioProperty.AudioChannelMode); 
				ackey.SetValue("AudioEncodingStandard", property.AudioProperty.AudioEncodingStandard); 
				ackey.SetValue("AudioBitrate", property.AudioProperty.AudioBitrate); 
			}
			finally
			{
				ackey.Close();
			}

 			// Cached only after every write succeeds; a failing write leaves the previous cache.
 			_property = property;
		}
	}
}
