using System;
using Microsoft.Win32;
using System.Text;

namespace VELVIVEX.CLI.Aspect.TransCode.Graphics.Shared
{
	/// <summary>
	/// Static store for converter settings in the per-user registry. The private constructor stops
	/// instances; _property caches the last set passed to Update, or the set Initialize loaded.
	/// </summary>
	public sealed class TC_Config
	{
		/// <summary>
		/// Every method appends this suffix to "Software\PRIRETIA\ACE" under HKEY_CURRENT_USER. Changing
		/// it moves all stored settings at once and orphans the old ones.
		/// </summary>
		const string RegistryTC = "\\Settings\\Local\\TransCode";
		
		/// <summary>
		/// Property returns this field unchanged, so it reads null until Initialize or Update has
		/// run.
		/// </summary>
		static TC_Property _property = null;
		/// <summary>
		/// C:\ also marks "not resolved yet". While the field holds exactly that text, the next
		/// lookup asks the shell again; once it holds any other path, that path is reused.
		/// </summary>
		static string _DefOutputFolder = "C:\\";

		private TC_Config() {}

		public static string ReadInputDirectory()
		{
			// OpenSubKey opens the key read-only and returns null when it is absent, so the null
			// checks below lead to the default instead of an exception.
			RegistryKey root = Registry.CurrentUser.OpenSubKey("Software\\PRIRETIA\\ACE" + RegistryTC);
			try 
			{
				object o = (root != null ? root.GetValue("InputDirectory") : null);
				// A stored value that isn't a string makes the cast throw. The catch then returns
				// lower-case c:\, not the C:\ used for a missing value.
				return (o != null ? (string)o : "C:\\");
			} 
			catch 
			{
				//OK to have empty key. Default to C:\\ with registry miss
				return "c:\\";
			}
			finally 
			{
				if(root != null)
					root.Close();
			}
		}

		public static void WriteInputDirectory(string directory)
		{
			// CreateSubKey opens the key for writing and creates it if needed. It sits outside the
			// try, so an exception from it reaches the caller, while one from SetValue is
			// swallowed.
			RegistryKey root = Registry.CurrentUser.CreateSubKey("Software\\PRIRETIA\\ACE" + RegistryTC);
			try 
			{
				if(root != null)
					root.SetValue("InputDirectory", directory);
			} 
			catch {}
			finally 
			{
				if(root != null)
					root.Close();
			}
		}

		public static string ReadOutputDirectory()
		{
			RegistryKey root = Registry.CurrentUser.OpenSubKey("Software\\PRIRETIA\\ACE" + RegistryTC);
			try 
			{
				object o = (root != null ? root.GetValue("OutputDirectory") : null);
				// A missing value falls through to DefaultOutputFolder, which may call the shell.
				// The result is not written back to the registry.
				return (o != null ? (string)o : DefaultOutputFolder);
			} 
			catch 
			{
				return "c:\\";
			}
			finally 
			{
				if(root != null)
					root.Close();
			}
		}

		/// <summary>
		/// Example: if the shell fills the buffer with D:\Docs, that path is cached and later calls
		/// skip the shell. An empty buffer keeps the C:\ marker, so the next call tries again. An
		/// exception returns c:\ here without touching the cache.
		/// </summary>
		static string GetDefaultOutputDirectory() 
		{
			string FullPath = "C:\\";
			if (_DefOutputFolder != "C:\\")
				return _DefOutputFolder;
			try 
			{
				StringBuilder path = new StringBuilder(260);  
				Shell32.SHGetFolderPath(System.IntPtr.Zero,  
						0x8005, //"My Documents", created if missing
						System.IntPtr.Zero,  
						1u, //default path
						path);  
				FullPath = path.ToString();
				_DefOutputFolder = ((FullPath.Length) > 0 ? FullPath : @"C:\");
				return _DefOutputFolder;
			} 
			catch 
			{
				return (@"c:\");
			}
		}

		public static string DefaultOutputFolder
		{
			get
			{
				// This assignment also caches the c:\ returned after a shell exception. Because
				// the != test is case-sensitive, c:\ differs from C:\, so later calls return it
				// without asking the shell again.
				_DefOutputFolder = GetDefaultOutputDirectory();
				return _DefOutputFolder;
			}
		}

		public static void WriteOutputDirectory(string directory)
		{
			RegistryKey root = Registry.CurrentUser.CreateSubKey("Software\\PRIRETIA\\ACE" + RegistryTC);
			try 
			{
				if(root != null)
					root.SetValue("OutputDirectory", directory);
			} 
			catch {}
			finally 
			{
				if(root != null)
					root.Close();
			}
		}

		public static bool ReadHideFullPath()
		{
			RegistryKey root = Registry.CurrentUser.OpenSubKey("Software\\PRIRETIA\\ACE" + RegistryTC);
			try 
			{
				object o = (root != null ? root.GetValue("HideFullPath") : null);
				// WriteHideFullPath stores the flag as True/False text. Boolean.Parse accepts that
				// text case-insensitively; any other text throws and yields false.
				return (o != null ? Boolean.Parse(o.ToString()) : false);
			} 
			catch 
			{
				return false;
			}
			finally 
			{
				if(root != null)
					root.Close();
			}
		}

		public static void WriteHideFullPath(bool hideFullPath)
		{
			RegistryKey root = Registry.CurrentUser.CreateSubKey("Software\\PRIRETIA\\ACE" + RegistryTC);
			try 
			{
				if(root != null)
					root.SetValue("HideFullPath", hideFullPath.ToString());
			} 
			catch {}
			finally 
			{
				if(root != null)
					root.Close();
			}
		}

		/// <summary>
		/// Read Output Format in registry
		/// </summary>
		/// <returns>0 for NTSC, 1 for PAL.</returns>
		public static int ReadVideoFormat()
		{
			RegistryKey root = Registry.CurrentUser.OpenSubKey("Software\\PRIRETIA\\ACE" + RegistryTC);
			try 
			{
				object o = (root != null ? root.GetValue("VideoFormat") : null);
				// Both a missing value and unparsable text give 1. Any integer that parses is
				// returned as read, with no range check.
				return (o != null ? Int32.Parse(o.ToString()) : 1);
			} 
			catch 
			{
				return 1;
			}
			finally 
			{
				if(root != null)
					root.Close();
			}
		}

		public static void WriteVideoFormat(int videoFormat)
		{
			RegistryKey root = Registry.CurrentUser.CreateSubKey("Software\\PRIRETIA\\ACE" + RegistryTC);
			try 
			{
				if(root != null)
					root.SetValue("VideoFormat", videoFormat.ToString());
			} 
			catch {}
			finally 
			{
				if(root != null)
					root.Close();
			}
		}

		/// <summary>
		/// Unlike the Read* methods, a missing key throws here instead of defaulting. Each value is
		/// optional: an absent one leaves the matching field of _property unchanged. Bool, long and enum
		/// values are parsed from the text Update stores; the other casts are unboxing casts, so a
		/// stored value of another kind throws; there is no catch, so the exception reaches the
		/// caller after the key is closed.
		/// </summary>
		public static void Initialize()
		{
			RegistryKey root = Registry.CurrentUser.OpenSubKey("Software\\PRIRETIA\\ACE" + RegistryTC);
			if(root == null)
				throw new ApplicationException(
					"Can not open registry key --- Software\\PRIRETIA\\ACE" + 
					RegistryTC);

			// Before any Update in this run nothing is cached, so the stored values fill a new set.
			if(_property == null)
			{
				// AudioProperty is created as well, because the audio values below are assigned
				// through it.
				_property = new TC_Property();
				_property.AudioProperty = new TC_AudioProperty();
			}
			
			try
			{
				object o = root.GetValue("Alias");
				// GetInstance returns null for an alias that isn't registered, including when
				// TC_FileType.Initialize hasn't run, so DstType can become null here.
				if(o != null)					
					_property.DstType = TC_FileType.GetInstance((string)o);
      
				o = root.GetValue("Folder");
				if(o != null)					
					_property.DstFolder = (string)o;

				o = root.GetValue("SizeRestriction");
				if(o != null)					
					_property.SizeRestriction = Int64.Parse(o.ToString());
		
				o = root.GetValue("VideoBitrate");
				if(o != null)					
					_property.VideoBitrate = Int64.Parse(o.ToString());

				o = root.GetValue("BalanceSQ");
				if(o != null)					
					_property.BalanceSQ = (int)o;

				o = root.GetValue("KeepAspectRatio");
				if(o != null)					
					_property.KeepAspectRatio = Boolean.Parse(o.ToString());

				o = root.GetValue("ClosedGOP");
				if(o != null)					
					_property.ClosedGOP = Boolean.Parse(o.ToString());
              
				o = root.GetValue("GOPSequence");
				if(o != null)					
					_property.GOPSequence = TC_GOPSequence.GetInstance((string)o);
                
				o = root.GetValue("FramesPerGOP");
				if(o != null)					
					_property.FramesPerGOP = (int)o;

				o = root.GetValue("AspectRatioMode");
				if(o != null)					
					_property.AspectRatioMode = (TC_AspectRatio)Enum.Parse(typeof(TC_AspectRatio), o.ToString());

				o = root.GetValue("FlipRotationMode");
				if(o != null)					
					_property.FlipRotationMode = (TC_FlipRotation)Enum.Parse(typeof(TC_FlipRotation), o.ToString());

				o = root.GetValue("DeinterlacingOff");
				if(o != null)					
					_property.DeinterlacingOff = Boolean.Parse(o.ToString());

				o = root.GetValue("Inverse3x2Pulldown");
				if(o != null)					
					_property.Inverse3x2Pulldown = Boolean.Parse(o.ToString());

				o = root.GetValue("VideoSoapMode");
				if(o != null)					
					_property.VideoSoapMode = (TC_VideoSoap)Enum.Parse(typeof(TC_VideoSoap), o.ToString());

				o = root.GetValue("VideoSoapStrength");
				if(o != null)					
					_property.VideoSoapStrength = (int)o;



				o = root.GetValue("AudioChannelMode");
				if(o != null)					
					_property.AudioProperty.AudioChannelMode = (TC_AudioChannel)Enum.Parse(typeof(TC_AudioChannel), o.ToString());

				o = root.GetValue("AudioEncodingStandard");
				if(o != null)					
					_property.AudioProperty.AudioEncodingStandard = (TC_AudioEncoding)Enum.Parse(typeof(TC_AudioEncoding), o.ToString());

				o = root.GetValue("AudioBitrate");
				if(o != null)					
					_property.AudioProperty.AudioBitrate = (int)o;
			}
			finally
			{
				root.Close();
			}
		}

		public static void Update(TC_Property property)
		{
			RegistryKey root = Registry.CurrentUser.CreateSubKey("Software\\PRIRETIA\\ACE" + RegistryTC);
			// property.AudioProperty is dereferenced below without a check, so both property and
			// its AudioProperty must be non-null.
			if(root == null)
				throw new ApplicationException(
					"Can not create registry key --- Software\\PRIRETIA\\ACE" + RegistryTC);

			try
			{
				// A null reference is skipped, so the key keeps whatever value an earlier Update
				// stored under that name.
				if(property.DstType != null)
					root.SetValue("Alias", property.DstType.Alias);

				if(property.DstFolder != null)
					root.SetValue("Folder", property.DstFolder);

				// SetValue stores an Int32 as a DWORD and other values as their ToString text.
				// Initialize unboxes BalanceSQ, FramesPerGOP, VideoSoapStrength and AudioBitrate
				// as int, so those load only if they were stored here as DWORDs.
				root.SetValue("SizeRestriction", property.SizeRestriction);
				root.SetValue("VideoBitrate", property.VideoBitrate);
				root.SetValue("BalanceSQ", property.BalanceSQ);
				root.SetValue("KeepAspectRatio", property.KeepAspectRatio);
				root.SetValue("ClosedGOP", property.ClosedGOP);

				if(property.GOPSequence != null)
					root.SetValue("GOPSequence", property.GOPSequence.Name);
                
				root.SetValue("FramesPerGOP", property.FramesPerGOP);
				root.SetValue("AspectRatioMode", property.AspectRatioMode);
				root.SetValue("FlipRotationMode", property.FlipRotationMode);
				root.SetValue("DeinterlacingOff", property.DeinterlacingOff);
				root.SetValue("Inverse3x2Pulldown", property.Inverse3x2Pulldown);
				root.SetValue("VideoSoapMode", property.VideoSoapMode);
				root.SetValue("VideoSoapStrength", property.VideoSoapStrength);

				root.SetValue("AudioChannelMode", property.AudioProperty.AudioChannelMode);
				root.SetValue("AudioEncodingStandard", property.AudioProperty.AudioEncodingStandard);
				root.SetValue("AudioBitrate", property.AudioProperty.AudioBitrate);
			}
			finally
			{
				root.Close();
			}
			
			// The cache changes only after every write has succeeded. If a SetValue throws,
			// earlier values are already in the registry but _property keeps the previous set.
			_property = property;
		}

		public static TC_Property Property
		{
			get 
			{ 
				return _property;
			}
		}
	}
}
