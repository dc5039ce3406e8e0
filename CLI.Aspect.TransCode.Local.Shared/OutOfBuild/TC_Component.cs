/*
 * Wraps a COM transcoding component behind a settings object and a blocking encode call. Each
 * operation creates its own component instance and releases it in a finally block. What carries
 * over between calls is the cached source path, source info and parameter struct. The expected
 * order is InitParam to bind the source and load default parameters, then the property setters or
 * SetFileSize to adjust _EncodingParam, then Encode on one thread while Stop may be called from
 * another to end its polling loop. Static helpers convert bitrates and build a default TC_Property
 * from the component's defaults.
 */
using System;
using System.Runtime.InteropServices;
using System.Threading;
using VELVIVEX.LOG.Foundation;


namespace VELVIVEX.CLI.Aspect.TransCode.Local.Shared
{
	public sealed class TC_Component
	{
		/// <summary>
		/// Set by Stop and cleared at the start of Encode's polling loop; it is reported as
		/// EncodingCancelled and passed to the end callback.
		/// </summary>
		private bool _EncodingStop;

		/// <summary>
		/// Filled by InitParam through SetupTranscodeSource and replaced by Encode's
		/// InitializeTranscode; GetSourceInfo reads it.
		/// </summary>
		private atixclib._SOURCE_FILE_INFO _SourceInfo;
		/// <summary>
		/// Backing store for most properties below; InitParam and SetFileSize overwrite it as a
		/// whole, so per-field settings must come after those calls.
		/// </summary>
		private atixclib._TRANSCODE_PARAMETERS _EncodingParam;
		private string _EncodingSource=string.Empty;
		private string _encodingDestination = string.Empty;
        private bool _generateAutoNumberedFile = false;
		/// <summary>
		/// Index last passed to SetFileSize, kept even when it selected no size.
		/// </summary>
		private int _IdxFileSize;

		
        public bool EncodingCancelled 
		{
			get {return _EncodingStop;}
		}

        public atixclib._TRANSCODE_PARAMETERS EncodingParam 
		{
			get {return _EncodingParam;}
		}

		public string EncodingSource
		{
			set {_EncodingSource = value;}
			get {return _EncodingSource;}
		}

		public string EncodingDestination
		{
			set {_encodingDestination = value;}
			get {return _encodingDestination;}
		}

        public bool GenerateAutoNumberedFile
        {
            set { _generateAutoNumberedFile = value; }
            get { return _generateAutoNumberedFile; }
        }


		public int EncodingStandard
		{
			// The int/uint casts here and below are unchecked, so -1 is stored as 4294967295 and
			// reads back as -1.
			set { _EncodingParam.dwEncodingStandard=(uint)value; }
			get { return (int)_EncodingParam.dwEncodingStandard;}		
		}

		public int MinBitrate
		{
			get {return (int)_EncodingParam.vidBitrateInfo.dwStandardMin;}
		}

		public int MinAdvancedBitrate
		{
			get {return (int)_EncodingParam.vidBitrateInfo.dwAdvancedMin;}
		}

		public int StepBitrate
		{
			get {return (int)_EncodingParam.vidBitrateInfo.dwAdvancedStepSize;}
		}

		public int MaxBitrate
		{
			get {return (int)_EncodingParam.vidBitrateInfo.dwStandardMax;}
		}

		public int MaxAdvancedBitrate
		{
			get {return (int)_EncodingParam.vidBitrateInfo.dwAdvancedMax;}
		}			

		public int TargetBitrate
		{
			set { _EncodingParam.dwTargetBitrate=(uint)value; }
			get { return (int)_EncodingParam.dwTargetBitrate;}				
		}

		public int EncodeSpeedVsQuality
		{
			set { _EncodingParam.nEncodeSpeedVsQuality=value; }
			get { return _EncodingParam.nEncodeSpeedVsQuality;}
		}

		/// <summary>
		/// Shares nEncodeSpeedVsQuality with EncodeSpeedVsQuality; writing either one changes both.
		/// </summary>
		public int SvsQ
		{
			get { return _EncodingParam.nEncodeSpeedVsQuality;}
			set { _EncodingParam.nEncodeSpeedVsQuality=value;}
		}

		public int Width
		{
			get { return _EncodingParam.szVideoSize.cx;}
			set { _EncodingParam.szVideoSize.cx=value;}
		}

		public int Height
		{
			get { return _EncodingParam.szVideoSize.cy;}	
			set { _EncodingParam.szVideoSize.cy=value;}
		}

		public int GOPMode
		{
			set { _EncodingParam.dwGOPMode=(uint)value; }
			get { return (int)_EncodingParam.dwGOPMode;}
		}

		public int GOPSequence
		{
			set { _EncodingParam.nGOPSequence=value; }
			get { return (int)_EncodingParam.nGOPSequence;}
		}

		public int FramesPerGOP
		{
			set { _EncodingParam.nFramesPerGOP=value; }
			get { return (int)_EncodingParam.nFramesPerGOP;}
		}

		public int AspectRatioMode
		{
			set { _EncodingParam.nAspectRatioMode=value; }
			get { return (int)_EncodingParam.nAspectRatioMode;}
		}

		public int FlipOrRotation
		{
			set { _EncodingParam.nFlipOrRotation=value; }
			get { return (int)_EncodingParam.nFlipOrRotation;}
		}

		public int DeinterlacingMode
		{
			set { _EncodingParam.nDeinterlacingMode=value; }
			get { return (int)_EncodingParam.nDeinterlacingMode;}
		}


        public int Inverse3x2Pulldown
        {
            set { _EncodingParam.nInverse32PulldownMode = value; }
            get { return (int)_EncodingParam.nInverse32PulldownMode; }
        }

		public int VideoSoapMode
		{
			set { _EncodingParam.vidSoapParms.nVideoSoapMode=value; }
			get { return (int)_EncodingParam.vidSoapParms.nVideoSoapMode;}
		}

		/// <summary>
		/// Read-only view of the same field that Width sets.
		/// </summary>
		public int VideoWidth
		{
			get { return _EncodingParam.szVideoSize.cx; } 
		}

		public int VideoHeight
		{
			get { return _EncodingParam.szVideoSize.cy; } 
		}

		public int VideoSoapStrength
		{
			set { _EncodingParam.vidSoapParms.nVideoSoapStrength=value;     }
			get { return _EncodingParam.vidSoapParms.nVideoSoapStrength;}
		}

		public int AudioBitrate
		{
			set{_EncodingParam.audEncodingParms.dwAudioBitrate=(uint)value;}
			get{return (int)_EncodingParam.audEncodingParms.dwAudioBitrate;}
		}
	
		public int AudioChannelMode
		{	
			set{_EncodingParam.audEncodingParms.dwAudioChannelMode=(uint)value;}
			get{return (int)_EncodingParam.audEncodingParms.dwAudioChannelMode;}
		}

		public int AudioSampleRate
		{	
			set{_EncodingParam.audEncodingParms.dwAudioSampleRate=(uint)value;}
			get{return (int)_EncodingParam.audEncodingParms.dwAudioSampleRate;}
		}

		public int AudioStandard
		{	
			set{_EncodingParam.audEncodingParms.dwAudioStandard=(uint)value;}
			get{return (int)_EncodingParam.audEncodingParms.dwAudioStandard;}
		}

		public TC_Component()
		{
			_SourceInfo = new atixclib._SOURCE_FILE_INFO();
			// The input buffer is allocated before the struct is handed to SetupTranscodeSource by
			// ref.
			_SourceInfo.szInput = new sbyte[260];

			_EncodingParam = new atixclib._TRANSCODE_PARAMETERS();
		}


		/// <summary>
		/// Returns true only when a component can be created and CheckFilters reports exactly one;
		/// any other count, or an exception, is logged and gives false.
		/// </summary>
		public bool CheckTrancodeComObject()
		{
			bool bRet= false;

			try
			{
				atixclib.IATITranscodeComp comp; 
				comp = new atixclib.ATIXCodeComponentClass();

				uint count = 0;

				if (comp!=null)
				{
					try
					{
						comp.CheckFilters(ref count);
						if (1==count) 
						{
							bRet = true;
						}
						else
						{					
							LOG.Foundation.Services.LogError("atidvcr.dll COM component is not available!");
						}
					}
					catch(Exception ne)
					{
						LOG.Foundation.Services.Exception(ne, "atidvcr.dll");
					}

					Marshal.ReleaseComObject(comp); 
				}
			}
			catch(Exception e)
			{
				// Reached when creating the component throws, before any instance exists to
				// release.
				LOG.Foundation.Services.Exception(e, "atixcode.dll");
			}
			return bRet;
		}

        /// <summary>
        /// Binds the source file, then resets _EncodingParam to the component's defaults,
        /// discarding property values set earlier.
        /// </summary>
        public void InitParam(String fileName_, TC_FileType ft_)
        {
            atixclib.IATITranscodeComp comp = new atixclib.ATIXCodeComponentClass();

            try
            {
                comp.SetupTranscodeSource(ref _SourceInfo, fileName_);
                // Recorded only after SetupTranscodeSource succeeds, so a failing file leaves the
                // previous source in place.
                _EncodingSource = fileName_;

                comp.GetDefaultParms(ref _EncodingParam);
            }
            finally
            {
                Marshal.ReleaseComObject(comp);
            }
        }

        public void SetFileSize(int fileSizeOption)
        {
            atixclib.IATITranscodeComp comp = new atixclib.ATIXCodeComponentClass();

            try
            {
                // Index 0 and out-of-range values leave _EncodingParam unchanged but are still
                // stored; for example 0 is remembered yet requests no target size.
                if (fileSizeOption > 0 && fileSizeOption < TC_FileSize.FileSizes.Length)
                {
                    // The out parameter replaces the whole parameter struct with values derived
                    // from the chosen size.
                    comp.GetOutputParamFromDestinationFileSize(TC_FileSize.FileSizes[fileSizeOption].Size,
                        out _EncodingParam);
                }
                _IdxFileSize = fileSizeOption;
            }
            finally
            {
                Marshal.ReleaseComObject(comp);
            }
        }

        public int GetFileSize()
        {
            return _IdxFileSize;
        }


		/// <summary>
		/// Blocks the caller until transcoding ends or Stop is seen; all callbacks run on this
		/// calling thread. Throws when no source is set.
		/// </summary>
		public void Encode(EncodeStarted es_, EncodeGoing eg_, EncodeCancelled ec_, EncodeEnded ee_)
		{
            if (_EncodingSource == null || _EncodingSource.Length <= 0)
            {
                throw new ApplicationException("There is no file specified to transfer");
            }

            atixclib.IATITranscodeComp comp = new atixclib.ATIXCodeComponentClass();
            try
            {
                // InitializeTranscode is given this local by ref, while SetTranscoderParms below
                // receives the field itself.
                atixclib._TRANSCODE_PARAMETERS encodingParam = _EncodingParam;

                // _SourceInfo is replaced through the out parameter, so GetSourceInfo afterwards
                // reflects this run.
                comp.InitializeTranscode(_EncodingSource, _encodingDestination, ref encodingParam, out _SourceInfo);

                comp.SetTranscoderParms(ref _EncodingParam);
                // Transcode runs on a separate thread; this thread only polls progress and never
                // joins it, relying on EndTranscode below.
                Thread th = new Thread(comp.Transcode);
                th.Start();

                atixclib._TRANSCODE_STATUS_INFO status;
                status = new atixclib._TRANSCODE_STATUS_INFO();

                // One read before the loop supplies the total time reported to the start callback.
                comp.GetTranscodeProgress(out status);

                if (es_ != null)
                {
                    es_((long)status.llTotalTimeForTranscoding);
                }

                // Stop only counts once this reset has run; a call made earlier is cleared here.
                _EncodingStop = false; 
                int prevPercent=-1;
                // Keeps polling until end-of-stream is flagged and the state reads zero; there is
                // no wait between polls.
                while ((status.bEOSReceived == 0) || (status.dwTranscodeState != 0))
                {
                    if (_EncodingStop)
                    {
                        comp.StopTranscode();

                        if (ec_ != null)
                        {
                            ec_();
                        }
                        break;
                    }

                    comp.GetTranscodeProgress(out status);

                    // Progress is reported only when the percentage rises, so repeated polls at
                    // the same value raise no callback.
                    if ((eg_ != null) && (prevPercent < status.dwProgressPercentage))
                    {
                        prevPercent = (int)status.dwProgressPercentage;
                        // Total time times 100 divided by the percentage; e.g. total 600 at 25
                        // percent gives 2400, and 0 percent gives 0 instead of dividing by zero.
                        long estTimeLeft = (prevPercent > 0) ? (long)(status.llTotalTimeForTranscoding*100) / prevPercent : 0;

                        eg_((int)prevPercent, estTimeLeft);
                        
                    }
                }

                // Ensures a final 100 report, with -1 as the time value, also after a cancel.
                if ((eg_ != null) && (prevPercent < 100))
                {
                    eg_(prevPercent = 100, -1);
                }

                comp.EndTranscode();
                if (ee_ != null)
                {
                    // Passes true when the run ended through Stop.
                    ee_(_EncodingStop);
                }
            }
            finally
            {
                Marshal.ReleaseComObject(comp);
            }
		}

		/// <summary>
		/// Meant to be called from another thread while Encode polls; it only sets the flag.
		/// </summary>
		public void Stop()
		{
			_EncodingStop = true;
		}

        /// <summary>
        /// Reports the cached _SourceInfo, so its values come from the last InitParam or Encode.
        /// </summary>
        public void GetSourceInfo(out long filesize, out string duration, out double bitrate, out double framerate,
                                  out int aspectratioX, out int aspectratioY, out int width, out int height)
		{
			filesize = (long)_SourceInfo.llSizeInBytes;

			// Splits lDuration into hours, minutes and seconds with no zero padding; e.g. 3725
			// gives 1, 2 and 5, so "1:2:5".
			int temp1= _SourceInfo.lDuration/3600;
			int temp2= _SourceInfo.lDuration/ 60 - temp1*60;
			int temp3= _SourceInfo.lDuration - temp1*60*60 - temp2*60;
			duration = temp1+":"+temp2+":"+temp3;				
			
			bitrate = BpsToMBpm(_SourceInfo.dBitRate);
			
			framerate = _SourceInfo.dFrameRate;

			aspectratioX=(int)_SourceInfo.dwAspectRatioX;
			aspectratioY=(int)_SourceInfo.dwAspectRatioY;

			width = (int)_SourceInfo.dwWidth;
			height = (int)_SourceInfo.dwHeight;
		}

        /// <summary>
        /// Uses a fresh local source struct, so _SourceInfo is left as is, and estimates output
        /// from the current _EncodingParam, which GetOutputInfo receives by ref.
        /// </summary>
        public void GetDestinationInfo(out int estimatedFileSize, out int estimatedDuration)
		{
			atixclib._DEST_FILE_INFO destInfo;

			destInfo = new atixclib._DEST_FILE_INFO();

			atixclib.IATITranscodeComp comp; 
			comp = new atixclib.ATIXCodeComponentClass();

			try
			{
				atixclib._SOURCE_FILE_INFO sourceInfo = new atixclib._SOURCE_FILE_INFO();

				comp.SetupTranscodeSource(ref sourceInfo, _EncodingSource);

				comp.GetOutputInfo(ref _EncodingParam, out destInfo);

				estimatedFileSize = (int)destInfo.dwEstimatedFileSize;
				estimatedDuration = destInfo.lDuration;
			}
			finally
			{
				Marshal.ReleaseComObject(comp);
			}
		}

		// Convert Bps to MBps 
		public static double BpsToMBps(double nbps)
		{
			// Decimal scale with no byte conversion; 2500000 gives 2.5.
			return (nbps/1000000);
		}
		
		// Convert MBps to Bps 
		public static double MBpsToBps(double nMBps)
		{
			return (nMBps*1000000);
		}
		
		// Convert MBpm to Bps 
		public static double MBpmToBps(double nMBpm)
		{
			// Inverse of BpsToMBpm: 60 gives 60*1048576/60*8 = 8388608.
			return (nMBpm*1048576/60*8);
		}
		// Convert Bps to MBpm 
		public static double BpsToMBpm(double nBps)
		{
			// Treats the input as bits per second and returns units of 1048576 bytes per minute;
			// e.g. 8388608 gives 8388608*60/1048576/8 = 60.
			return (nBps*60/1048576/8);
		}

		/// <summary>
		/// Reads the component's defaults into a new TC_Property without touching instance state;
		/// DstType is null when no registered file type has that encoding standard.
		/// </summary>
		static public TC_Property GetDefaultConfig()
		{
			TC_Property property = new TC_Property();

			atixclib.IATITranscodeComp comp = new atixclib.ATIXCodeComponentClass();
			
            try
            {
                var encodingParam = new atixclib._TRANSCODE_PARAMETERS();

                comp.GetDefaultParms(ref encodingParam);
                
                property.DstType = TC_FileType.GetInstance((int) encodingParam.dwEncodingStandard);

                property.SizeRestriction = (long) encodingParam.llMaxOutptFileSize;
                property.VideoBitrate = (int) encodingParam.dwTargetBitrate;
                property.VideoWidth = encodingParam.szVideoSize.cx;
                property.VideoHeight = encodingParam.szVideoSize.cy;
                property.BalanceSQ = encodingParam.nEncodeSpeedVsQuality;
                property.KeepAspectRatio = true;
                // GOP mode 1 maps to closed, and deinterlacing and pulldown mode 1 below map to
                // true; any other value gives false. KeepAspectRatio is fixed to true rather than
                // read.
                property.ClosedGOP = (encodingParam.dwGOPMode == 1);
                property.GOPSequence = TC_GOPSequence.GetInstance(encodingParam.nGOPSequence);
                property.FramesPerGOP = encodingParam.nFramesPerGOP;
                property.AspectRatioMode = (TC_AspectRatio) encodingParam.nAspectRatioMode;
                property.FlipRotationMode = (TC_FlipRotation) encodingParam.nFlipOrRotation;
                property.DeinterlacingOff = (encodingParam.nDeinterlacingMode == 1);
                property.Inverse3x2Pulldown = (encodingParam.nInverse32PulldownMode == 1);
                property.VideoSoapMode = (TC_VideoSoap) encodingParam.vidSoapParms.nVideoSoapMode;
                property.VideoSoapStrength = encodingParam.vidSoapParms.nVideoSoapStrength;
                property.AudioProperty.AudioChannelMode = (TC_AudioChannel) encodingParam.audEncodingParms.dwAudioChannelMode;
                property.AudioProperty.AudioEncodingStandard = (TC_AudioEncoding) encodingParam.audEncodingParms.dwAudioStandard;
                property.AudioProperty.AudioBitrate = (int) encodingParam.audEncodingParms.dwAudioBitrate;
            }
            finally
			{
				Marshal.ReleaseComObject(comp);
			}
			
			return property;
		}

	}
}
