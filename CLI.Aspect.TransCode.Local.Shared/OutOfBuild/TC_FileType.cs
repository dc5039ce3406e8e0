/*
 * Keeps a table of output file types, each pairing a display alias with an encoding-standard
 * number, an extension, two capability flags and a list of audio format labels. Initialize must
 * run first: it clears the table, builds ten instances from the first ten entries of the given
 * strings, keys them by alias and makes the first one the default. Lookups go by alias through the
 * hashtable or by encoding standard through a linear scan. Each subclass translates between an
 * audio selection index, where 0 means automatic and 1 onward matches its labels in order, and
 * channel, sample-rate and standard values.
 */
using System;
using System.Collections;


namespace VELVIVEX.CLI.Aspect.TransCode.Local.Shared
{
	[Serializable]
	public abstract class TC_FileType
	{
		public const int AUDIO_CHANNEL_MODE_AUTO		 = 0;
		public const int AUDIO_CHANNEL_MODE_MONO		 = 1;
		public const int AUDIO_CHANNEL_MODE_STEREO		 = 2;

		private string _aliasName; 
		/// <summary>
		/// Public static reference to the last array passed to Initialize.
		/// </summary>
		public static FileTypeString[] fileTypeStr;
       
		private string _description = string.Empty;

		private string _extensionName;
		private bool _sizeRestrictionEnabled;
		private int _encodingStandard;
		private bool _supportBitrate;
		private string[] _audioFormats;
		
		private static TC_FileType _default = null;
		/// <summary>
		/// Keyed by alias and wrapped with Hashtable.Synchronized, which serializes single calls
		/// such as Add and lookups.
		/// </summary>
		private static readonly Hashtable _all = Hashtable.Synchronized(new
			Hashtable());

		protected TC_FileType(String alias, int encoding, String extension, bool
			sizeRestrictionEnabled, bool supportBitrate, string[] audioFormats)
		{
			_aliasName             = alias;
			_encodingStandard      = encoding;
			_extensionName         = extension;
			_sizeRestrictionEnabled= sizeRestrictionEnabled;
			_supportBitrate        = supportBitrate;
			_audioFormats          = audioFormats;
		}

		public string Alias
		{
			get { return _aliasName; }
		}

		public string Extension
		{
			get { return _extensionName; }
		}

		public bool SizeRestrictionEnabled
		{
			get { return _sizeRestrictionEnabled; }
		}

		public int EncodingStandard
		{
			get { return _encodingStandard; }
		}

		public bool SupportBitrate
		{
			get { return _supportBitrate; }
		}

		public string[] AudioFormats
		{
			get { return _audioFormats; }
		}

		public string Description
		{
			get { return _description; } 
		}

		public static TC_FileType[] GetInstances()
		{
			// The array follows hashtable order, not the order in which Initialize added the
			// types.
			TC_FileType[] fileTypes = new TC_FileType[_all.Values.Count];

			_all.Values.CopyTo(fileTypes, 0);

			return fileTypes;
		}
	
		/// <summary>
		/// Standards are distinct in Initialize, so at most one type matches; an unused number such
		/// as 9 gives null.
		/// </summary>
		public static TC_FileType GetInstance(int encoding)
		{
			TC_FileType instance = null;

			foreach(TC_FileType obj in _all.Values)
			{
				if(obj.EncodingStandard == encoding)
				{
					instance = obj;
					break;
				}
			}

			return instance;
		}

		public static TC_FileType GetInstance(string aliasName)
		{
			// An unknown alias gives null.
			return _all[aliasName] as TC_FileType; 
		}

		public static TC_FileType Default
		{
			get { return _default; }
		}

		/// <summary>
		/// Needs at least ten entries; fewer throw IndexOutOfRangeException partway, after the
		/// table was cleared, and duplicate Text values make Add throw.
		/// </summary>
		public static void Initialize(FileTypeString[] fileTypeStr_)
	  {
		  fileTypeStr = fileTypeStr_;
			
			_all.Clear();

			TC_FileType mpeg = new TC_MPEG(fileTypeStr[0].Text, 1, "mpg", false, false);
		  mpeg._description = fileTypeStr[0].Description;
			_all.Add(mpeg.Alias, mpeg);

			// The default is always the type built from the first entry.
			_default = mpeg;

			TC_FileType mpeg2 = new TC_MPEG(fileTypeStr[1].Text, 2, "mpg", false, true);
		  mpeg2._description = fileTypeStr[1].Description;
			_all.Add(mpeg2.Alias, mpeg2);

			TC_FileType vcd = new TC_VCD(fileTypeStr[2].Text, 3, "mpg", false, false);
		  vcd._description = fileTypeStr[2].Description;
			_all.Add(vcd.Alias,  vcd);

			TC_FileType svcd = new TC_SVCD(fileTypeStr[3].Text, 4, "mpg", false, true);
		  svcd._description = fileTypeStr[3].Description;
			_all.Add(svcd.Alias, svcd);

			TC_FileType dvd = new TC_DVD(fileTypeStr[4].Text, 5, "mpg", true, true);
		  dvd._description = fileTypeStr[4].Description;
			_all.Add(dvd.Alias, dvd);

			// Standard 6 reuses the MPEG class, with size restriction on and bitrate off.
			TC_FileType raw = new TC_MPEG(fileTypeStr[5].Text, 6, "mpg", true, false); 
		  raw._description = fileTypeStr[5].Description;
			_all.Add(raw.Alias, raw);

			TC_FileType wmv = new TC_WMV(fileTypeStr[6].Text, 7, "wmv", false, false); 
		  wmv._description = fileTypeStr[6].Description;
			_all.Add(wmv.Alias, wmv);

			TC_FileType asf = new TC_WMV(fileTypeStr[7].Text, 8, "wmv", false, false); 
		  asf._description = fileTypeStr[7].Description;
			_all.Add(asf.Alias, asf);

			TC_FileType psp = new TC_PSP(fileTypeStr[8].Text, 10, "mp4", false, false); 
			psp._description = fileTypeStr[8].Description;
			_all.Add(psp.Alias, psp);

			TC_FileType ipod = new TC_iPod(fileTypeStr[9].Text, 11, "mp4", false, false); 
			ipod._description = fileTypeStr[9].Description;
			_all.Add(ipod.Alias, ipod);
		}
		
		/// <summary>
		/// SelectFormat maps settings to a selection index, and SetFormat writes settings back for
		/// an index.
		/// </summary>
		public abstract int SelectFormat( int audioChannelMode, int audioSampleRate, int audioEncodingStd );
		public abstract void SetFormat( int curSel, ref int audioChannelMode, 
			ref int audioSampleRate, ref int audioEncodingStd );
	}

	[Serializable]
	public sealed class TC_MPEG: TC_FileType
	{
		static private string[] _formats = new string[]
		{
			@"48.000KHz, 16 Bit, Stereo MPEG",	
			@"48.000KHz, 16 Bit, Mono MPEG",
			@"44.100KHz, 16 Bit, Stereo MPEG",	
			@"44.100KHz, 16 Bit, Mono MPEG",	
			@"32.000KHz, 16 Bit, Stereo MPEG",	
			@"32.000KHz, 16 Bit, Mono MPEG"
		};

		internal TC_MPEG(string alias, int encoding, string extension, bool sizeRestrictionEnabled, bool supportBitrate)
			: base( alias, encoding, extension, sizeRestrictionEnabled, supportBitrate, _formats ) {}

		/// <summary>
		/// Stereo at 44100 gives 3, matching the third label; an unlisted rate or AUTO mode gives
		/// 0.
		/// </summary>
		public override int SelectFormat( int audioChannelMode, int audioSampleRate, int audioEncodingStd )
		{
			int curSel = 0;
			
			if( audioChannelMode == AUDIO_CHANNEL_MODE_STEREO )
			{
				curSel = audioSampleRate == 48000 ? 1:
						audioSampleRate == 44100 ? 3:
						audioSampleRate == 32000 ? 5:
						0;
			}
			else if( audioChannelMode == AUDIO_CHANNEL_MODE_MONO )
			{
				 curSel = audioSampleRate == 48000 ? 2:
						audioSampleRate == 44100 ? 4:
						audioSampleRate == 32000 ? 6:
						0;
			}
			else
				curSel = 0;
			return curSel;
		}

		public override void SetFormat( int curSel, ref int audioChannelMode, ref int audioSampleRate, ref int audioEncodingStd )
		{
			switch( curSel )
			{
				// Index 0 resets channel and standard but leaves the sample rate as passed;
				// indexes outside 0 to 6 change nothing, and every case sets the standard to 0.
				case 0:
					audioChannelMode = 0;
					audioEncodingStd = 0;
					break;
				case 1:	//	48.000KHz, 16 Bit, Stereo MPEG
					audioChannelMode = 2;
					audioEncodingStd = 0;
					audioSampleRate = 48000;
					break;
				case 2:	//	48.000KHz, 16 Bit, Mono MPEG
					audioChannelMode = 1;
					audioEncodingStd = 0;
					audioSampleRate = 48000;
					break;
				case 3:	//	44.100KHz, 16 Bit, Stereo MPEG
					audioChannelMode = 2;
					audioEncodingStd = 0;
					audioSampleRate = 44100;
					break;
				case 4:	//	44.100KHz, 16 Bit, Mono MPEG
					audioChannelMode = 1;
					audioEncodingStd = 0;
					audioSampleRate = 44100;
					break;
				case 5:	//	32.000KHz, 16 Bit, Stereo MPEG
					audioChannelMode = 2;
					audioEncodingStd = 0;
					audioSampleRate = 32000;
					break;
				case 6:	//	32.000KHz, 16 Bit, Mono MPEG
					audioChannelMode = 1;
					audioEncodingStd = 0;
					audioSampleRate = 32000;
					break;
			}
		}

	}

	[Serializable]
	public sealed class TC_VCD: TC_FileType
	{
		static private string[] _formats = new string[]
		{
			@"44.100KHz, 16 Bit, Stereo MPEG",	
			@"44.100KHz, 16 Bit, Mono MPEG",
		};

		internal TC_VCD(string alias, int encoding, string extension, bool sizeRestrictionEnabled, bool supportBitrate)
			: base( alias, encoding, extension, sizeRestrictionEnabled, supportBitrate, _formats ) {}

		/// <summary>
		/// The sample rate is ignored since both labels are 44100 Hz; stereo gives 1 and mono 2.
		/// </summary>
		public override int SelectFormat( int audioChannelMode, int audioSampleRate, int audioEncodingStd )
		{	
			if( audioChannelMode == AUDIO_CHANNEL_MODE_STEREO )
				return 1 ;
			else if( audioChannelMode == AUDIO_CHANNEL_MODE_MONO )
				return 2 ;

			return 0;
		}

		public override void SetFormat( int curSel, ref int audioChannelMode, ref int audioSampleRate, ref int audioEncodingStd )
		{
			switch( curSel )
			{
				case 0:
					audioChannelMode = 0;
					audioEncodingStd = 0;
					break;
				case 1:	//	44.100KHz, 16 Bit, Stereo MPEG
					audioChannelMode = 2;
					audioEncodingStd = 0;
					audioSampleRate = 44100;
					break;
				case 2:	//	44.100KHz, 16 Bit, Mono MPEG
					audioChannelMode = 1;
					audioEncodingStd = 0;
					audioSampleRate = 44100;
					break;
			}
		}		
	}	
}
