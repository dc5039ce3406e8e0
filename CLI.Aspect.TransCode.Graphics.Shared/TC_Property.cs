/*
 * Defines the settings model shared by the transcoder and its callers. Delegates report an
 * encode's start, percent progress, end and cancellation, and enums name the output type, aspect
 * ratio, flip or rotation, and audio modes. Serializable classes carry one job's options:
 * TC_Property gathers the per-job fields and points at a TC_GOPSequence and an optional
 * TC_AudioProperty. TC_GOPSequence and TC_FileSize expose fixed sets of instances that are built
 * in static initializers and reached through their static members.
 */
using System;
using System.Collections;


namespace VELVIVEX.CLI.Aspect.TransCode.Graphics.Shared
{
	#region delegate definitions
	
	/// <summary>
	/// EncodeEnded's byCancel separates a cancelled finish from a normal one, while EncodeGoing
	/// pairs the percent done with the current total-time estimate.
	/// </summary>
	public delegate void EncodeStarted(long totalTimeEstimated);
	public delegate void EncodeGoing(int percent, long totalTimeEstimated);
	public delegate void EncodeEnded(bool byCancel);
	public delegate void EncodeCancelled();

	public enum FileType
	{
		MPEG_1				= 0,
		MPEG_2				= 1,
		VideoCD				= 2,
		SVCD				= 3,
		DVD					= 4,
		MPEG_AVI			= 5,
		WMV9_GENERIC		= 6,
		WMV9_PMC			= 7,
		PSP					= 8,
		iPod				= 9,
		MPEG2_HD720P		= 10,
		MPEG2_HD1080P		= 11,
		H264_HD720P			= 12,
		H264_HD1080P		= 13
	} // end of enum

	/// <summary>
	/// Pairs a display text with a longer description; as a struct it is copied on assignment, and
	/// both strings start null.
	/// </summary>
	public struct FileTypeString
	{
		public string		Text;
		public string		Description;
	} // end of struct

	public enum TC_AspectRatio
	{
		ASPECT_RATIO_AUTO							= 0,
		ASPECT_RATIO_4_BY_3							= 1,
		ASPECT_RATIO_4_BY_3_LETTERBOX				= 2,
		ASPECT_RATIO_4_BY_3_CROP					= 3,
		ASPECT_RATIO_4_BY_3_ANAMORPHIC_SQUEEZ		= 4,
		ASPECT_RATIO_16_BY_9						= 5,
		ASPECT_RATIO_16_BY_9_PILLARBOX				= 6,
		ASPECT_RATIO_16_BY_9_CROP					= 7,
		ASPECT_RATIO_16_BY_9_ANAMORPHIC_STRETCH		= 8,
		ASPECT_RATIO_14_BY_9_CROP_AND_PILLARBOX		= 9,
		ASPECT_RATIO_14_BY_9_CROP_AND_LETTERBOX		= 10,

		// The names the converter's property page uses.
		Auto = ASPECT_RATIO_AUTO,
		/// <summary>
		/// Each alias shares its value with an earlier member, so Enum.Parse accepts either name,
		/// but ToString on that value may return either one; compare values, not names.
		/// </summary>
		Square04x3 = ASPECT_RATIO_4_BY_3,
		LetterboxTV04x3 = ASPECT_RATIO_4_BY_3_LETTERBOX,
		Crop04x3 = ASPECT_RATIO_4_BY_3_CROP,
		AnamorphicTV04x3 = ASPECT_RATIO_4_BY_3_ANAMORPHIC_SQUEEZ,
		LetterboxFilm16x9 = ASPECT_RATIO_16_BY_9,
		Pillarbox16x9 = ASPECT_RATIO_16_BY_9_PILLARBOX,
		Crop16x9 = ASPECT_RATIO_16_BY_9_CROP,
		Anamorphic16x9 = ASPECT_RATIO_16_BY_9_ANAMORPHIC_STRETCH,
		CropAnamorphicPillarbox = ASPECT_RATIO_14_BY_9_CROP_AND_PILLARBOX,
		CropAnamorphicLetterbox = ASPECT_RATIO_14_BY_9_CROP_AND_LETTERBOX
	} // end of enum

	public enum TC_FlipRotation
	{
		FLIP_OR_ROTATE_NONE			= 0,
		FLIP_HORIZONTAL				= 1,
		FLIP_VERTICAL				= 2,
		ROTATE_90_DEGREES			= 3,
		ROTATE_180_DEGREES			= 4,
		ROTATE_270_DEGREES			= 5,

		// The names the converter's property page uses.
		HorizontalFlip = FLIP_HORIZONTAL,
		/// <summary>
		/// FLIP_OR_ROTATE_NONE has no alias, so the property-page names cover only the five
		/// non-zero modes.
		/// </summary>
		VerticalFlip = FLIP_VERTICAL,
		Rotation90 = ROTATE_90_DEGREES,
		Rotation180 = ROTATE_180_DEGREES,
		Rotation270 = ROTATE_270_DEGREES
	} // end of enum
	
	public enum TC_VideoSoap
	{
		VIDEO_SOAP_NONE				= 0,
		VIDEO_SOAP_SPATIAL			= 1,
		VIDEO_SOAP_TEMPORAL			= 2,

		// The names the converter's property page uses.
		Spatial = VIDEO_SOAP_SPATIAL,
		/// <summary>
		/// VIDEO_SOAP_NONE likewise has no alias here.
		/// </summary>
		Temporal = VIDEO_SOAP_TEMPORAL
	} // end of enum
	
	public enum TC_AudioChannel
	{
		AUDIO_CHANNEL_MODE_AUTO		= 0,
		AUDIO_CHANNEL_MODE_MONO		= 1,
		AUDIO_CHANNEL_MODE_STEREO	= 2
	} // end of enum
	
	public enum TC_AudioEncoding
	{
		AUDIO_ENCODING_AUTO			= 0,
		AUDIO_ENCODING_MPEG1_LAYER2	= 1,
		AUDIO_ENCODING_MPEG1_LAYER3	= 2,
		AUDIO_ENCODING_LPCM			= 3
	} // end of enum

	#endregion


	#region TC_GOPSequence

	[Serializable]
	public sealed class TC_GOPSequence
	{
		private int				_id			= -1;
		private string			_name		= string.Empty;


		/// <summary>
		/// Keyed by Name and wrapped by SortedList.Synchronized so each call takes a lock; it is
		/// filled once in the static constructor and never changed afterwards.
		/// </summary>
		private static SortedList	_instances = null;


		static TC_GOPSequence()
		{
			_instances = SortedList.Synchronized(new SortedList());
			// Names must be unique, because SortedList.Add throws on a duplicate key; ids 0 to 4
			// are the values GetInstance(int) can find.
			TC_GOPSequence				a = new TC_GOPSequence(0, "Auto");	_instances.Add(a.Name, a);
			TC_GOPSequence				b = new TC_GOPSequence(1, "I");		_instances.Add(b.Name, b);
			TC_GOPSequence				c = new TC_GOPSequence(2, "I P");	_instances.Add(c.Name, c);
			TC_GOPSequence				d = new TC_GOPSequence(3, "I B P");	_instances.Add(d.Name, d);
			TC_GOPSequence				e = new TC_GOPSequence(4, "I B B P");_instances.Add(e.Name, e);
		} // end of TC_GOPSequence()


		/// <summary>
		/// Private, so the five entries above are the only instances apart from deserialized
		/// copies, which are separate objects; compare by Id or Name, not by reference.
		/// </summary>
		private TC_GOPSequence(int id, string name)
		{
			_id			= id;
			_name		= name;
		} // end of TC_GOPSequence(int, string)


		public int Id
		{
			get { return this._id; }
		} // end of property Id


		public string Name
		{
			get { return this._name; }
		} // end of property Name


		/// <summary>
		/// Copies the values into a fresh array, so callers can change the array without touching
		/// the list; the order follows the sorted names, not the ids.
		/// </summary>
		public static TC_GOPSequence[] GetInstances()
		{
			TC_GOPSequence[]			result = new TC_GOPSequence[_instances.Values.Count];
			_instances.Values.CopyTo(result, 0);
			return result;
		} // end of static function GetInstances


		/// <summary>
		/// Linear scan over the entries; returns null when no entry has the id, e.g.
		/// GetInstance(7).
		/// </summary>
		public static TC_GOPSequence GetInstance(int id)
		{
			TC_GOPSequence				result = null;
			foreach(TC_GOPSequence item in _instances.Values)
			{
				if(item.Id == id)
				{
					result	= item;
					break;
				}
			}
			return result;
		} // end of static function GetInstance(id)
		/// <summary>
		/// The keyed lookup returns null for an unknown name, but a null name makes the SortedList
		/// indexer throw ArgumentNullException.
		/// </summary>
		public static TC_GOPSequence GetInstance(string name)
		{
			TC_GOPSequence				result = _instances[name] as TC_GOPSequence;
			return result;
		} // end of static function GetInstance(name)
	} // end of class TC_GOPSequence

	#endregion



	#region TC_AudioProperty
	
	/// <summary>
	/// Plain holder: a new instance starts with the AUTO member (value 0) of both enums and a
	/// bitrate of 0.
	/// </summary>
	[Serializable]
	public sealed class TC_AudioProperty
	{
		#region Properties

		public TC_AudioChannel	AudioChannelMode;
		public TC_AudioEncoding	AudioEncodingStandard;
		public int				AudioBitrate;

		#endregion
	} // end of class TC_AudioProperty
	
	#endregion



	#region TC_Property

	[Serializable]
	public sealed class TC_Property
	{
		#region Properties

		/// <summary>
		/// Field initializers give each new instance its defaults, e.g. FramesPerGOP 15 and
		/// BalanceSQ 75. Fields without one start at null, 0, false or the enum's 0 member, so
		/// GOPSequence is null until set rather than the Auto entry.
		/// </summary>
		public TC_FileType			DstType;
		public string				SrcFile			= string.Empty;
		public string				DstFolder;
		public string				DstFile;
		public long					SizeRestriction	= -1;
		public long					VideoBitrate	= -1;
		public int					BalanceSQ		= 75;
		public int					VideoWidth;
		public int					VideoHeight;
		public bool					KeepAspectRatio;
		public int					FramesPerGOP	= 15;
		public bool					ClosedGOP;
		public TC_GOPSequence		GOPSequence;
		public TC_AspectRatio		AspectRatioMode;
		public TC_FlipRotation		FlipRotationMode;
		public bool					DeinterlacingOff;
		public bool					Inverse3x2Pulldown;
		public TC_VideoSoap			VideoSoapMode;
		public int					VideoSoapStrength;
		/// <summary>
		/// Left null by default; when set, it is serialized along with the other settings.
		/// </summary>
		public TC_AudioProperty		AudioProperty;

		#endregion
	} // end of class TC_Property

	#endregion


	#region TC_FileSize
	
	[Serializable]
	public sealed class TC_FileSize
	{
		/// <summary>
		/// Static fields initialize in textual order, so auto, cd and dvd must stay above
		/// FileSizes; moved below it, the array would hold three nulls.
		/// </summary>
		private long				size;
		private static TC_FileSize	auto	= new TC_FileSize(0L, "Auto");
		/// <summary>
		/// 681574400 bytes is 650 × 1024 × 1024.
		/// </summary>
		private static TC_FileSize	cd		= new TC_FileSize(681574400L, "CD_650MB");
		private static TC_FileSize	dvd		= new TC_FileSize(4724464128L, "DVD_4dot4GB");
		public static readonly TC_FileSize[] FileSizes = new TC_FileSize[] {auto, cd, dvd};
		private string				name = string.Empty;

		public long Size
		{
			get
			{
				return this.size;
			}
		} // end of property Size

		public string Name
		{
			get
			{
				return this.name;
			}
		} // end of property Name

		/// <summary>
		/// Private, so FileSizes lists the only instances created here; a deserialized TC_FileSize
		/// is a new object, so match it by Size or Name.
		/// </summary>
		private TC_FileSize(long size, string name)
		{
			this.size = size;
			this.name = name;
		}
	}
	
	#endregion

} // end of namespace VELVIVEX.CLI.Aspect.TransCode.Graphics.Shared
