/*
 * Builds and looks up the output file types a conversion can target, and maps audio settings to
 * and from a position in each type's list of audio formats. Initialize fills the static _all
 * dictionary, keyed by alias, with fourteen instances and makes the first MPEG entry the Default.
 * Until it runs, both GetInstance overloads, and with them TC_Config.Initialize's alias lookup,
 * return null. Each sealed subclass shares one static _formats array among its instances.
 * SelectFormat turns channel mode, sample rate and encoding standard into a position n, meaning
 * _formats[n-1]. SetFormat writes the three values back for a position, and position 0 means auto.
 */
using System;
using System.Collections.Generic;

namespace VELVIVEX.CLI.Aspect.TransCode.Graphics.Shared
{
	/// <summary>
	/// Serialization covers only instance fields; the static _all, _default and fileTypeStr are not
	/// part of an instance's serialized state.
	/// </summary>
	[Serializable]
	public abstract class TC_FileType
	{
		/// <summary>
		/// Initialize uses this as the key in _all, and TC_Config.Update stores it under the Alias
		/// value.
		/// </summary>
		string _aliasName;

		/// <summary>
		/// Kept from the last Initialize call. It must have at least 14 entries, since Initialize
		/// reads indexes 0 through 13 and a shorter array throws IndexOutOfRangeException part-way.
		/// </summary>
		public static FileTypeString[] fileTypeStr;

		/// <summary>
		/// Calling this again clears _all and builds fresh instances, so instances fetched earlier
		/// are no longer the ones the lookups return. Each entry's Text becomes an alias and must
		/// be unique and non-null. Dictionary.Add throws on a duplicate or null key, leaving _all
		/// part-filled.
		/// </summary>
		public static void Initialize(FileTypeString[] fileTypeStr_) 
		{
			fileTypeStr = fileTypeStr_;

			_all.Clear();

			// Arguments after the alias are, in order: encoding standard, file extension, whether
			// size restriction applies, and whether bitrate is supported.
			TC_FileType mpeg = new TC_MPEG(fileTypeStr[0].Text, 1, 
				"mpg", false, false);
			mpeg._description = fileTypeStr[0].Description;
			_all.Add(mpeg.Alias, mpeg);
			// Default is replaced by each Initialize call, right after the first entry is added.
			_default = mpeg;

			// Same class and extension as the first entry, but with bitrate support turned on.
			TC_FileType mpeg_rate = new TC_MPEG(fileTypeStr[1].Text, 2, 
				"mpg", false, true);
			mpeg_rate._description = fileTypeStr[1].Description;
			_all.Add(mpeg_rate.Alias, mpeg_rate);

			TC_FileType vcd = new TC_VCD(fileTypeStr[2].Text, 3,
				"mpg", false, false);
			vcd._description = fileTypeStr[2].Description;
			_all.Add(vcd.Alias, vcd);

			TC_FileType svcd = new TC_SVCD(fileTypeStr[3].Text, 4,
				"mpg", false, true);
			svcd._description = fileTypeStr[3].Description;
			_all.Add(svcd.Alias, svcd);

			TC_FileType dvd = new TC_DVD(fileTypeStr[4].Text, 5,
				"mpg", true, true);
			dvd._description = fileTypeStr[4].Description;
			_all.Add(dvd.Alias, dvd);

			// A third TC_MPEG instance, so it shares MPEG's six-entry audio list and selection
			// logic. It differs in its divx extension and in having size restriction enabled.
			TC_FileType xvid = new TC_MPEG(fileTypeStr[5].Text, 6, 
				"divx", true, false);
			xvid._description = fileTypeStr[5].Description;
			_all.Add(xvid.Alias, xvid);

			TC_FileType wmv9 = new TC_WMV(fileTypeStr[6].Text, 7, 
				"wmv", false, false);
			wmv9._description = fileTypeStr[6].Description;
			_all.Add(wmv9.Alias, wmv9);

			TC_FileType wmv9_2 = new TC_WMV(fileTypeStr[7].Text, 8, 
				"wmv", false, false);
			wmv9_2._description = fileTypeStr[7].Description;
			_all.Add(wmv9_2.Alias, wmv9_2);

			// Encoding numbers are not tied to array positions: entry 8 gets 12, entry 9 gets 11,
			// and from here entries 13, 12, 11 and 10 are used in that order.
			TC_FileType psp = new TC_PSP(fileTypeStr[8].Text, 12, 
				"mp4", false, false);
			psp._description = fileTypeStr[8].Description;
			_all.Add(psp.Alias, psp);

			TC_FileType iPod = new TC_iPod(fileTypeStr[9].Text, 11, 
				"mp4", false, false);
			iPod._description = fileTypeStr[9].Description;
			_all.Add(iPod.Alias, iPod);

			TC_FileType h264_2 = new TC_H264(fileTypeStr[13].Text, 22, 
				"mp4", false, false);
			h264_2._description = fileTypeStr[13].Description;
			_all.Add(h264_2.Alias, h264_2);

			TC_FileType h264_1 = new TC_H264(fileTypeStr[12].Text, 21, 
				"mp4", false, false);
			h264_1._description = fileTypeStr[12].Description;
			_all.Add(h264_1.Alias, h264_1);

			TC_FileType Mpeg2_2 = new TC_MPEG2(fileTypeStr[11].Text, 20, 
				"mpg", false, false);
			Mpeg2_2._description = fileTypeStr[11].Description;
			_all.Add(Mpeg2_2.Alias, Mpeg2_2);

			TC_FileType Mpeg2_1 = new TC_MPEG2(fileTypeStr[10].Text, 19, 
				"mpg", false, false);
			Mpeg2_1._description = fileTypeStr[10].Description;
			_all.Add(Mpeg2_1.Alias, Mpeg2_1);
		}

		/// <summary>
		/// Assigned by Initialize after construction, not through the constructor. It stays empty
		/// for an instance built any other way.
		/// </summary>
		string _description = string.Empty;

		protected TC_FileType(
			string alias, 
			int encoding, 
			string extension,
			bool sizeRestrictionEnabled,
			bool supportBitrate,
			string[] audioFormats)
		{
			_aliasName = alias;
			_encodingStandard = encoding;
			_extensionName = extension;
			_sizeRestrictionEnabled = sizeRestrictionEnabled;
			_supportBitrate = supportBitrate;
			// Arrays are reference types, so every instance of a subclass holds that subclass's
			// one static _formats array, not a copy.
			_audioFormats = audioFormats;
		}

		public string Alias
		{
			get 
			{
				return _aliasName;
			}
		}

		string _extensionName;
		public string Extension
		{
			get 
			{
				return _extensionName;
			}
		}

		bool _sizeRestrictionEnabled;
		public bool SizeRestrictionEnabled
		{
			get 
			{
				return _sizeRestrictionEnabled;
			}
		}

		int _encodingStandard;
		public int EncodingStandard
		{
			get 
			{
				return _encodingStandard;
			}
		}

		/// <summary>
		/// These are the channel-mode values SelectFormat compares against and SetFormat writes.
		/// SelectFormat sends any other value down the same branch as auto.
		/// </summary>
		public const int AUDIO_CHANNEL_MODE_AUTO = 0;
		public const int AUDIO_CHANNEL_MODE_MONO = 1;
		public const int AUDIO_CHANNEL_MODE_STEREO = 2;

		bool _supportBitrate;
		public bool SupportBitrate
		{
			get
			{
				return _supportBitrate;
			}
		}

		string[] _audioFormats;
		public string[] AudioFormats
		{
			get
			{ 
				// This returns the shared array itself, so changing an element changes the list
				// for every instance of the same subclass.
				return _audioFormats;
			}
		}

		public string Description
		{
			get
			{
				return _description;
			}
		}

		/// <summary>
		/// Not every subclass reads all three inputs. Several ignore the sample rate and choose
		/// only by channel mode and by whether the encoding standard equals 3.
		/// </summary>
		public abstract int SelectFormat(
			int audioChannelMode, 
			int audioSampleRate, 
			int audioEncodingStd);

		/// <summary>
		/// A curSel that no case handles leaves all three ref arguments unchanged. Case 0 leaves
		/// the sample rate as passed and sets only the channel mode and encoding standard.
		/// </summary>
		public abstract void SetFormat(
			int curSel,
			ref int audioChannelMode,
			ref int audioSampleRate,
			ref int audioEncodingStd);

		static TC_FileType _default = null;
		public static TC_FileType Default
		{
			get
			{
				// Null until Initialize runs; after that, the TC_MPEG instance built from
				// fileTypeStr[0].
				return _default;
			}
		}

		/// <summary>
		/// Values are stored as object, so GetInstances and both GetInstance overloads cast them
		/// back to TC_FileType.
		/// </summary>
		static Dictionary<string, object> _all = new Dictionary<string, object>();
		public static TC_FileType[] GetInstances()
		{
			TC_FileType[] types = new TC_FileType[_all.Values.Count];
			// The array follows Dictionary enumeration order, which the class does not guarantee
			// to match insertion order.
			_all.Values.CopyTo(types, 0);
			return types;
		}

		public static TC_FileType GetInstance(int encoding)
		{
			TC_FileType type = null;

			// A linear scan that returns the first match, or null if none matches. Initialize
			// gives every instance a different encoding, so at most one can match.
			foreach(TC_FileType t in _all.Values)
			{
				if(t.EncodingStandard == encoding)
				{
					type = t;
					break;
				}
			}

			return type;
		}

		public static TC_FileType GetInstance(string aliasName)
		{
			object type;
			// TryGetValue leaves type null for an unknown alias, and the as cast then returns
			// null. A null aliasName makes TryGetValue throw ArgumentNullException.
			_all.TryGetValue(aliasName, out type);

			return type as TC_FileType;
		}
	}

	/// <summary>
	/// Used for three entries: the plain MPEG type, the bitrate MPEG type and the divx type.
	/// </summary>
	[Serializable]
	public sealed class TC_MPEG : TC_FileType
	{
		internal TC_MPEG(
			string alias, 
			int encoding, 
			string extension,
			bool sizeRestrictionEnabled,
			bool supportBitrate)
			: base(alias, encoding, extension, sizeRestrictionEnabled, supportBitrate, 
			_formats)
		{
		}

		static string[] _formats = {		"48.000KHz, 16 Bit, Stereo MPEG",
										"48.000KHz, 16 Bit, Mono MPEG",
										"44.100KHz, 16 Bit, Stereo MPEG",
										"44.100KHz, 16 Bit, Mono MPEG",
										"32.000KHz, 16 Bit, Stereo MPEG",
										"32.000KHz, 16 Bit, Mono MPEG"
									  }; 
		/// <summary>
		/// Example: stereo at 44100 yields 3, which is _formats[2], the 44.100KHz stereo entry, and
		/// mono at 32000 yields 6. An unlisted rate such as 22050, or any other channel mode,
		/// yields 0. audioEncodingStd is not read.
		/// </summary>
		public override int SelectFormat(
			int audioChannelMode, 
			int audioSampleRate, 
			int audioEncodingStd)
		{
			int curSel = 0;
			if(audioChannelMode == TC_FileType.AUDIO_CHANNEL_MODE_STEREO)
			{
				curSel = (audioSampleRate == 48000) ? 1 : 
						(audioSampleRate == 44100) ? 3 : 
						(audioSampleRate == 32000) ? 5 : 0;
			}
			else if(audioChannelMode == TC_FileType.AUDIO_CHANNEL_MODE_MONO)
			{
				curSel = (audioSampleRate == 48000) ? 2 : 
						(audioSampleRate == 44100) ? 4 : 
						(audioSampleRate == 32000) ? 6 : 0;
			}
			else
				curSel = 0;
			return curSel;
		}

		public override void SetFormat(
			int curSel,
			ref int audioChannelMode,
			ref int audioSampleRate,
			ref int audioEncodingStd)
		{
			// Every case sets audioEncodingStd to 0. Passing the results back to SelectFormat
			// returns the same position for every case from 0 to 6.
			switch (curSel) 
			{
				case 0: //auto
					audioChannelMode = TC_FileType.AUDIO_CHANNEL_MODE_AUTO;
					audioEncodingStd = 0;
					break;

				case 1: //48, stereo
					audioChannelMode = TC_FileType.AUDIO_CHANNEL_MODE_STEREO;
					audioEncodingStd = 0;
					audioSampleRate = 48000;
					break;

				case 2: //48, mono
					audioChannelMode = TC_FileType.AUDIO_CHANNEL_MODE_MONO;
					audioEncodingStd = 0;
					audioSampleRate = 48000;
					break;

				case 3: //44.1, stereo
					audioChannelMode = TC_FileType.AUDIO_CHANNEL_MODE_STEREO;
					audioEncodingStd = 0;
					audioSampleRate = 44100;
					break;

				case 4: //44.1, mone
					audioChannelMode = TC_FileType.AUDIO_CHANNEL_MODE_MONO;
					audioEncodingStd = 0;
					audioSampleRate = 44100;
					break;

				case 5: //32.kHz, stereo
					audioChannelMode = TC_FileType.AUDIO_CHANNEL_MODE_STEREO;
					audioEncodingStd = 0;
					audioSampleRate = 32000;
					break;

				case 6: //32, mono
					audioChannelMode = TC_FileType.AUDIO_CHANNEL_MODE_MONO;
					audioEncodingStd = 0;
					audioSampleRate = 32000;
					break;
			}
		}
	}

	[Serializable]
	public sealed class TC_VCD : TC_FileType
	{
		internal TC_VCD(
			string alias, 
			int encoding, 
			string extension,
			bool sizeRestrictionEnabled,
			bool supportBitrate)
			: base(alias, encoding, extension, sizeRestrictionEnabled, supportBitrate,
			_formats)
		{
		}

		static string[] _formats = {		"44.100KHz, 16 Bit, Stereo MPEG",
										"44.100KHz, 16 Bit, Mono MPEG",
									  }; 
		public override int SelectFormat(
			int audioChannelMode, 
			int audioSampleRate, 
			int audioEncodingStd)
		{
			// Only the channel mode matters: stereo gives 1 and mono gives 2 at any sample rate,
			// since both listed formats are 44.100KHz.
			if(audioChannelMode == TC_FileType.AUDIO_CHANNEL_MODE_STEREO)
				return 1;
			else if(audioChannelMode == TC_FileType.AUDIO_CHANNEL_MODE_MONO)
				return 2;
			else
				return 0;
		}

		public override void SetFormat(
			int curSel,
			ref int audioChannelMode,
			ref int audioSampleRate,
			ref int audioEncodingStd)
		{
			// Cases 1 and 2 force 44100 whatever rate was passed in.
			switch (curSel) 
			{
				case 0: //auto
					audioChannelMode = TC_FileType.AUDIO_CHANNEL_MODE_AUTO;
					audioEncodingStd = 0;
					break;

				case 1: //44.1, stereo
					audioChannelMode = TC_FileType.AUDIO_CHANNEL_MODE_STEREO;
					audioEncodingStd = 0;
					audioSampleRate = 44100;
					break;

				case 2: //44.1, mone
					audioChannelMode = TC_FileType.AUDIO_CHANNEL_MODE_MONO;
					audioEncodingStd = 0;
					audioSampleRate = 44100;
					break;
			}
		}
	}

	[Serializable]
	public sealed class TC_SVCD : TC_FileType
	{
		internal TC_SVCD(
			string alias, 
			int encoding, 
			string extension,
			bool sizeRestrictionEnabled,
			bool supportBitrate)
			: base(alias, encoding, extension, sizeRestrictionEnabled, supportBitrate,
			_formats)
		{
		}

		// NOTE: don't change this string
		// this is hardcoded in Preference TC2
		static string[] _formats = {		"48.000KHz, 16 Bit, Stereo MPEG",
										"48.000KHz, 16 Bit, Mono MPEG",
										"44.100KHz, 16 Bit, Stereo MPEG",
										"44.100KHz, 16 Bit, Mono MPEG",
									  }; 
		/// <summary>
		/// Like TC_MPEG without the 32 kHz pair: mono at 48000 yields 2, stereo at 44100 yields 3,
		/// and 32000 or any other rate yields 0.
		/// </summary>
		public override int SelectFormat(
			int audioChannelMode, 
			int audioSampleRate, 
			int audioEncodingStd)
		{
			int curSel = 0;
			if(audioChannelMode == TC_FileType.AUDIO_CHANNEL_MODE_STEREO)
			{
				curSel = (audioSampleRate == 48000) ? 1 : 
						(audioSampleRate == 44100) ? 3 : 0;
			}
			else if(audioChannelMode == TC_FileType.AUDIO_CHANNEL_MODE_MONO)
			{
				curSel = (audioSampleRate == 48000) ? 2 : 
						(audioSampleRate == 44100) ? 4 : 0;
			}
			else
				curSel = 0;
			return curSel;
		}

		public override void SetFormat(
			int curSel,
			ref int audioChannelMode,
			ref int audioSampleRate,
			ref int audioEncodingStd)
		{
			switch (curSel) 
			{
				case 0: //auto
					audioChannelMode = TC_FileType.AUDIO_CHANNEL_MODE_AUTO;
					audioEncodingStd = 0;
					break;

				case 1: //48, stereo
					audioChannelMode = TC_FileType.AUDIO_CHANNEL_MODE_STEREO;
					audioEncodingStd = 0;
					audioSampleRate = 48000;
					break;

				case 2: //48, mone
					audioChannelMode = TC_FileType.AUDIO_CHANNEL_MODE_MONO;
					audioEncodingStd = 0;
					audioSampleRate = 48000;
					break;

				case 3: //44.1, stereo
					audioChannelMode = TC_FileType.AUDIO_CHANNEL_MODE_STEREO;
					audioEncodingStd = 0;
					audioSampleRate = 44100;
					break;

				case 4: //44.1, mone
					audioChannelMode = TC_FileType.AUDIO_CHANNEL_MODE_MONO;
					audioEncodingStd = 0;
					audioSampleRate = 44100;
					break;
			}
		}
	}

	[Serializable]
	public sealed class TC_DVD : TC_FileType
	{
		internal TC_DVD(
			string alias, 
			int encoding, 
			string extension,
			bool sizeRestrictionEnabled,
			bool supportBitrate)
			: base(alias, encoding, extension, sizeRestrictionEnabled, supportBitrate,
			_formats)
		{
		}

		static string[] _formats = {		"48.000KHz, 16 Bit, Stereo MPEG",
										"48.000KHz, 16 Bit, Stereo LPCM",
										"48.000KHz, 16 Bit, Mono MPEG",
										"48.000KHz, 16 Bit, Mono LPCM",
									  };
		/// <summary>
		/// The sample rate is ignored because every listed format is 48 kHz. Encoding standard 3
		/// picks the second entry of each pair. Auto, or any unknown channel mode, yields 3, the
		/// mono MPEG entry, not 0.
		/// </summary>
		public override int SelectFormat(
			int audioChannelMode, 
			int audioSampleRate, 
			int audioEncodingStd)
		{
			int curSel = 0;
			if(audioChannelMode == TC_FileType.AUDIO_CHANNEL_MODE_STEREO)
			{
				curSel = (audioEncodingStd == 3) ? 2 : 1;
			}
			else if(audioChannelMode == TC_FileType.AUDIO_CHANNEL_MODE_MONO)
			{
				curSel = (audioEncodingStd == 3) ? 4 : 3;
			}
			else
				curSel = 3;
			return curSel;
		}

		public override void SetFormat(
			int curSel,
			ref int audioChannelMode,
			ref int audioSampleRate,
			ref int audioEncodingStd)
		{
			// No case writes 3 to audioEncodingStd. As a result, SelectFormat after SetFormat(2)
			// gives 1, and after SetFormat(4) gives 3.
			switch (curSel) 
			{
				case 0: //auto
					audioChannelMode = TC_FileType.AUDIO_CHANNEL_MODE_AUTO;
					audioEncodingStd = 0;
					break;

				case 1: //48, stereo, MPEG
					audioChannelMode = TC_FileType.AUDIO_CHANNEL_MODE_STEREO;
					audioEncodingStd = 0;
					audioSampleRate = 48000;
					break;

				// Writes exactly what case 1 writes.
				case 2: //48, stereo, LPCM
					audioChannelMode = TC_FileType.AUDIO_CHANNEL_MODE_STEREO;
					audioEncodingStd = 0;
					audioSampleRate = 48000;
					break;

				case 3: //48, mone, MPEG
					audioChannelMode = TC_FileType.AUDIO_CHANNEL_MODE_MONO;
					audioEncodingStd = 0;
					audioSampleRate = 48000;
					break;

				case 4: //48, mone, LPCM
					//Special case for MONO_LPCM output. We need to do a posteriorn fixup in C_QuareRia_TranscodeOptions.cs
					//because TC only uses Audio Channel Mode at that point and therefore we lose the distinction between
					//MONO MPEG and MONO LPCM.
					audioChannelMode = TC_FileType.AUDIO_CHANNEL_MODE_MONO;
					audioEncodingStd = 0;
					audioSampleRate = 48000;
					break;
			}
		}
	}

	/// <summary>
	/// Used for both WMV entries, which share this list and its selection logic.
	/// </summary>
	[Serializable]
	public sealed class TC_WMV : TC_FileType
	{
		internal TC_WMV(
			string alias, 
			int encoding, 
			string extension,
			bool sizeRestrictionEnabled,
			bool supportBitrate)
			: base(alias, encoding, extension, sizeRestrictionEnabled, supportBitrate,
			_formats)
		{
		}

		static string[] _formats = {		"48.000KHz, 16 Bit, Stereo MPEG",
										"48.000KHz, 16 Bit, Stereo LPCM",
										"48.000KHz, 16 Bit, Mono MPEG",
										"48.000KHz, 16 Bit, Mono LPCM",
									  };
		/// <summary>
		/// Same mapping as TC_DVD: the sample rate is ignored, encoding standard 3 picks the second
		/// entry of each pair, and auto yields 3.
		/// </summary>
		public override int SelectFormat(
			int audioChannelMode, 
			int audioSampleRate, 
			int audioEncodingStd)
		{
			int curSel = 0;
			if(audioChannelMode == TC_FileType.AUDIO_CHANNEL_MODE_STEREO)
			{
				curSel = (audioEncodingStd == 3) ? 2 : 1;
			}
			else if(audioChannelMode == TC_FileType.AUDIO_CHANNEL_MODE_MONO)
			{
				curSel = (audioEncodingStd == 3) ? 4 : 3;
			}
			else
				curSel = 3;
			return curSel;
		}

		public override void SetFormat(
			int curSel,
			ref int audioChannelMode,
			ref int audioSampleRate,
			ref int audioEncodingStd)
		{
			// Cases 1 to 4 match TC_DVD: all set 48000 with encoding standard 0. Cases 2 and 4
			// write the same values as cases 1 and 3.
			switch (curSel) 
			{
				case 0: //auto
					audioChannelMode = TC_FileType.AUDIO_CHANNEL_MODE_AUTO;
					audioEncodingStd = 0;
					break;

				case 1: //48, stereo
					audioChannelMode = TC_FileType.AUDIO_CHANNEL_MODE_STEREO;
					audioEncodingStd = 0;
					audioSampleRate = 48000;
					break;

				case 2: //48, stereo, LPCM
					audioChannelMode = TC_FileType.AUDIO_CHANNEL_MODE_STEREO;
					audioEncodingStd = 0;
					audioSampleRate = 48000;
					break;

				case 3: //48, mono, MPEG
					audioChannelMode = TC_FileType.AUDIO_CHANNEL_MODE_MONO;
					audioEncodingStd = 0;
					audioSampleRate = 48000;
					break;

				case 4: //48, mono, LPCM
					audioChannelMode = TC_FileType.AUDIO_CHANNEL_MODE_MONO;
					audioEncodingStd = 0;
					audioSampleRate = 48000;
					break;

				case 5: //32.kHz, stereo
					audioChannelMode = TC_FileType.AUDIO_CHANNEL_MODE_STEREO;
					audioEncodingStd = 0;
					audioSampleRate = 32000;
					break;

				case 6: //32, mono
					audioChannelMode = TC_FileType.AUDIO_CHANNEL_MODE_MONO;
					audioEncodingStd = 0;
					audioSampleRate = 32000;
					break;
			}
		}

	}

	[Serializable]
	public sealed class TC_PSP : TC_FileType
	{
		internal TC_PSP(
			string alias, 
			int encoding, 
			string extension,
			bool sizeRestrictionEnabled,
			bool supportBitrate)
			: base(alias, encoding, extension, sizeRestrictionEnabled, supportBitrate,
			_formats)
		{
		}

		// NOTE: don't change this string
		// this is hardcoded in Preference TC2
		static string[] _formats = {		"24.000KHz, 16 Bit, Stereo MPEG",
										"24.000KHz, 16 Bit, Stereo LPCM",
									  }; 
		/// <summary>
		/// Only stereo entries are offered, so every channel mode maps to them. Encoding standard 3
		/// picks the LPCM position, and auto mode yields 1.
		/// </summary>
		public override int SelectFormat(
			int audioChannelMode, 
			int audioSampleRate, 
			int audioEncodingStd)
		{
			int curSel = 0;
			if(audioChannelMode == TC_FileType.AUDIO_CHANNEL_MODE_STEREO)
			{
				curSel = (audioEncodingStd == 3) ? 2 : 1;
			}
			else if(audioChannelMode == TC_FileType.AUDIO_CHANNEL_MODE_MONO)
			{
				curSel = (audioEncodingStd == 3) ? 2 : 1;
			}
			else
				curSel = 1;
			return curSel;
		}

		public override void SetFormat(
			int curSel,
			ref int audioChannelMode,
			ref int audioSampleRate,
			ref int audioEncodingStd)
		{
			// Cases 1 and 2 both set 24000, matching the two listed formats, and they write
			// identical values.
			switch (curSel) 
			{
				case 0: //auto
					audioChannelMode = TC_FileType.AUDIO_CHANNEL_MODE_AUTO;
					audioEncodingStd = 0;
					break;

				case 1: //24, stereo, MPEG
					audioChannelMode = TC_FileType.AUDIO_CHANNEL_MODE_STEREO;
					audioEncodingStd = 0;
					audioSampleRate = 24000;
					break;

				case 2: //24, stereo, LPCM
					audioChannelMode = TC_FileType.AUDIO_CHANNEL_MODE_STEREO;
					audioEncodingStd = 0;
					audioSampleRate = 24000;
					break;

				case 3: //48, mone, MPEG
					audioChannelMode = TC_FileType.AUDIO_CHANNEL_MODE_MONO;
					audioEncodingStd = 0;
					audioSampleRate = 48000;
					break;

				case 4: //48, mone, LPCM
					//Special case for MONO_LPCM output. We need to do a posteriorn fixup in C_QuareRia_TranscodeOptions.cs
					//because TC only uses Audio Channel Mode at that point and therefore we lose the distinction between
					//MONO MPEG and MONO LPCM.
					audioChannelMode = TC_FileType.AUDIO_CHANNEL_MODE_MONO;
					audioEncodingStd = 0;
					audioSampleRate = 48000;
					break;
			}
		}
	}

	[Serializable]
	public sealed class TC_iPod : TC_FileType
	{
		internal TC_iPod(
			string alias, 
			int encoding, 
			string extension,
			bool sizeRestrictionEnabled,
			bool supportBitrate)
			: base(alias, encoding, extension, sizeRestrictionEnabled, supportBitrate,
			_formats)
		{
		}

		// NOTE: don't change this string
		// this is hardcoded in Preference TC2
	static string[] _formats = {		"48.000KHz, 16 Bit, Stereo MPEG",
									"48.000KHz, 16 Bit, Stereo LPCM",
									"160.000KHz, 16 Bit, Mono MPEG",
									"160.000KHz, 16 Bit, Mono LPCM",
								  }; 
		/// <summary>
		/// Positions follow TC_DVD: stereo gives 1 or 2, mono gives 3 or 4, and auto gives 3, with
		/// encoding standard 3 choosing the even position. The sample rate is not read, so any rate
		/// passed in gives the same result.
		/// </summary>
		public override int SelectFormat(
			int audioChannelMode, 
			int audioSampleRate, 
			int audioEncodingStd)
		{
			int curSel = 0;
			if(audioChannelMode == TC_FileType.AUDIO_CHANNEL_MODE_STEREO)
			{
				curSel = (audioEncodingStd == 3) ? 2 : 1;
			}
			else if(audioChannelMode == TC_FileType.AUDIO_CHANNEL_MODE_MONO)
			{
				curSel = (audioEncodingStd == 3) ? 4 : 3;
			}
			else
				curSel = 3;
			return curSel;
		}

		public override void SetFormat(
			int curSel,
			ref int audioChannelMode,
			ref int audioSampleRate,
			ref int audioEncodingStd)
		{
			// Every non-auto case sets 48000, including the two mono positions.
			switch (curSel) 
			{
				case 0: //auto
					audioChannelMode = TC_FileType.AUDIO_CHANNEL_MODE_AUTO;
					audioEncodingStd = 0;
					break;

				case 1: //48, stereo, MPEG
					audioChannelMode = TC_FileType.AUDIO_CHANNEL_MODE_STEREO;
					audioEncodingStd = 0;
					audioSampleRate = 48000;
					break;

				case 2: //48, stereo, LPCM
					audioChannelMode = TC_FileType.AUDIO_CHANNEL_MODE_STEREO;
					audioEncodingStd = 0;
					audioSampleRate = 48000;
					break;

				case 3: //48, mone, MPEG
					audioChannelMode = TC_FileType.AUDIO_CHANNEL_MODE_MONO;
					audioEncodingStd = 0;
					audioSampleRate = 48000;
					break;

				case 4: //48, mone, LPCM
					//Special case for MONO_LPCM output. We need to do a posteriorn fixup in C_QuareRia_TranscodeOptions.cs
					//because TC only uses Audio Channel Mode at that point and therefore we lose the distinction between
					//MONO MPEG and MONO LPCM.
					audioChannelMode = TC_FileType.AUDIO_CHANNEL_MODE_MONO;
					audioEncodingStd = 0;
					audioSampleRate = 48000;
					break;
				}
		}
	}

	[Serializable]
	public sealed class TC_MPEG2 : TC_FileType
	{
		internal TC_MPEG2(
			string alias, 
			int encoding, 
			string extension,
			bool sizeRestrictionEnabled,
			bool supportBitrate)
			: base(alias, encoding, extension, sizeRestrictionEnabled, supportBitrate,
			_formats)
		{
		}

	// NOTE: don't change this string
	// this is hardcoded in Preference TC2
	static string[] _formats = {		"48.000KHz, 16 Bit, Stereo MPEG",
									"48.000KHz, 16 Bit, Stereo LPCM",
									"160.000KHz, 16 Bit, Mono MPEG",
									"160.000KHz, 16 Bit, Mono LPCM",
								  }; 
		/// <summary>
		/// Example: mono with encoding standard 3 gives 4, and mono with any other encoding gives
		/// 3. Stereo gives 2 or 1 by the same test.
		/// </summary>
		public override int SelectFormat(
			int audioChannelMode, 
			int audioSampleRate, 
			int audioEncodingStd)
		{
			int curSel = 0;
			if(audioChannelMode == TC_FileType.AUDIO_CHANNEL_MODE_STEREO)
			{
				curSel = (audioEncodingStd == 3) ? 2 : 1;
			}
			else if(audioChannelMode == TC_FileType.AUDIO_CHANNEL_MODE_MONO)
			{
				curSel = (audioEncodingStd == 3) ? 4 : 3;
			}
			else
				curSel = 3;
			return curSel;
		}

		public override void SetFormat(
			int curSel,
			ref int audioChannelMode,
			ref int audioSampleRate,
			ref int audioEncodingStd)
		{
			// Case 2 writes the same values as case 1, and case 4 the same as case 3. Only the
			// channel mode and the fixed 48000 rate come out of this method.
			switch (curSel) 
			{
				case 0: //auto
					audioChannelMode = TC_FileType.AUDIO_CHANNEL_MODE_AUTO;
					audioEncodingStd = 0;
					break;

				case 1: //48, stereo, MPEG
					audioChannelMode = TC_FileType.AUDIO_CHANNEL_MODE_STEREO;
					audioEncodingStd = 0;
					audioSampleRate = 48000;
					break;

				case 2: //48, stereo, LPCM
					audioChannelMode = TC_FileType.AUDIO_CHANNEL_MODE_STEREO;
					audioEncodingStd = 0;
					audioSampleRate = 48000;
					break;

				case 3: //48, mone, MPEG
					audioChannelMode = TC_FileType.AUDIO_CHANNEL_MODE_MONO;
					audioEncodingStd = 0;
					audioSampleRate = 48000;
					break;

				case 4: //48, mone, LPCM
					//Special case for MONO_LPCM output. We need to do a posteriorn fixup in C_QuareRia_TranscodeOptions.cs
					//because TC only uses Audio Channel Mode at that point and therefore we lose the distinction between
					//MONO MPEG and MONO LPCM.
					audioChannelMode = TC_FileType.AUDIO_CHANNEL_MODE_MONO;
					audioEncodingStd = 0;
					audioSampleRate = 48000;
					break;
			}
		}
	}

	[Serializable]
	public sealed class TC_H264 : TC_FileType
	{
		internal TC_H264(
			string alias, 
			int encoding, 
			string extension,
			bool sizeRestrictionEnabled,
			bool supportBitrate)
			: base(alias, encoding, extension, sizeRestrictionEnabled, supportBitrate,
			_formats)
		{
		}

		// NOTE: don't change this string
		// this is hardcoded in Preference TC2
	static string[] _formats = {		"48.000KHz, 16 Bit, Stereo MPEG",
									"48.000KHz, 16 Bit, Stereo LPCM",
									"160.000KHz, 16 Bit, Mono MPEG",
									"160.000KHz, 16 Bit, Mono LPCM",
								  }; 
		/// <summary>
		/// Same mapping as TC_MPEG2 and TC_iPod: stereo gives 1 or 2, mono 3 or 4, and auto 3.
		/// Encoding standard 3 chooses the even position, and the sample rate is ignored.
		/// </summary>
		public override int SelectFormat(
			int audioChannelMode, 
			int audioSampleRate, 
			int audioEncodingStd)
		{
			int curSel = 0;
			if(audioChannelMode == TC_FileType.AUDIO_CHANNEL_MODE_STEREO)
			{
				curSel = (audioEncodingStd == 3) ? 2 : 1;
			}
			else if(audioChannelMode == TC_FileType.AUDIO_CHANNEL_MODE_MONO)
			{
				curSel = (audioEncodingStd == 3) ? 4 : 3;
			}
			else
				curSel = 3;
			return curSel;
		}

		public override void SetFormat(
			int curSel,
			ref int audioChannelMode,
			ref int audioSampleRate,
			ref int audioEncodingStd)
		{
			// As in TC_MPEG2, paired cases write identical values, so SelectFormat after
			// SetFormat(2) or SetFormat(4) returns 1 or 3.
			switch (curSel) 
			{
				case 0: //auto
					audioChannelMode = TC_FileType.AUDIO_CHANNEL_MODE_AUTO;
					audioEncodingStd = 0;
					break;

				case 1: //48, stereo, MPEG
					audioChannelMode = TC_FileType.AUDIO_CHANNEL_MODE_STEREO;
					audioEncodingStd = 0;
					audioSampleRate = 48000;
					break;

				case 2: //48, stereo, LPCM
					audioChannelMode = TC_FileType.AUDIO_CHANNEL_MODE_STEREO;
					audioEncodingStd = 0;
					audioSampleRate = 48000;
					break;

				case 3: //48, mone, MPEG
					audioChannelMode = TC_FileType.AUDIO_CHANNEL_MODE_MONO;
					audioEncodingStd = 0;
					audioSampleRate = 48000;
					break;

				case 4: //48, mone, LPCM
					//Special case for MONO_LPCM output. We need to do a posteriorn fixup in C_QuareRia_TranscodeOptions.cs
					//because TC only uses Audio Channel Mode at that point and therefore we lose the distinction between
					//MONO MPEG and MONO LPCM.
					audioChannelMode = TC_FileType.AUDIO_CHANNEL_MODE_MONO;
					audioEncodingStd = 0;
					audioSampleRate = 48000;
					break;
			}
		}
	}
}
