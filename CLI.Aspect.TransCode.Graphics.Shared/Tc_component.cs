/*
 * Wraps a COM transcoder so callers can read details of a source video, adjust output settings and
 * run a transcode that reports through callbacks. Two structs carry state between calls.
 * _EncodingParam holds the output settings that the properties read and write, and _SourceInfo
 * holds source details that InitParam or Encode fill and GetSourceInfo reads. The COM-using
 * methods create their own component instances rather than share one across calls, so settings
 * pass between calls only through these fields. Encode needs EncodingSource set, which InitParam
 * does, and it transcodes with whatever _EncodingParam holds at that moment. Stop only takes
 * effect while Encode's polling loop runs.
 */
using System;
using System.Runtime.InteropServices;
using System.Threading;

using atixclib;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.TransCode.Graphics.Shared
{
    public sealed class TC_Component
    {
        /// <summary>
        /// Set by InitParam or the property; Encode throws before any COM work if this is null or
        /// empty.
        /// </summary>
        private string _EncodingSource = string.Empty;
        /// <summary>
        /// Passed as is to InitializeTranscode; nothing here checks it.
        /// </summary>
        private string _encodingDestination = string.Empty;
        /// <summary>
        /// Cancel flag written by Stop and polled by Encode's loop every half second. It is also
        /// handed to the end callback.
        /// </summary>
        private bool _EncodingStop;
        /// <summary>
        /// Filled by SetupTranscodeSource in InitParam and replaced by the out value of
        /// InitializeTranscode in Encode; GetSourceInfo reads it without a COM call.
        /// </summary>
        private _SOURCE_FILE_INFO _SourceInfo;
        /// <summary>
        /// Shared by the properties, InitParam, SetFileSize, GetDestinationInfo and Encode. The COM
        /// calls that take it by ref or out can overwrite values set earlier through the
        /// properties.
        /// </summary>
        private _TRANSCODE_PARAMETERS _EncodingParam;
        /// <summary>
        /// Latest progress snapshot, refreshed on each poll in Encode.
        /// </summary>
        private _TRANSCODE_STATUS_INFO _TranscodeStatusInfo;
        private bool _generateAutoNumberedFile;
        /// <summary>
        /// Index into TC_FileSize.FileSizes last given to SetFileSize, stored even when it is out
        /// of range.
        /// </summary>
        private int _IdxFileSize;

        /// <summary>
        /// Stays true after a cancelled run; Encode sets it back to false only after the start
        /// callback has run.
        /// </summary>
        public bool EncodingCancelled
        {
            get
            {
                return _EncodingStop;
            }
        }

        [CLSCompliant(false)]
        public _TRANSCODE_STATUS_INFO TransCodeStatusInfo
        {
            get
            {
                return _TranscodeStatusInfo;
            }
        }

        [CLSCompliant(false)]
        public _TRANSCODE_PARAMETERS EncodingParam
        {
            get
            {
                return _EncodingParam;
            }
        }

        public string EncodingSource
        {
            get
            {
                return _EncodingSource;
            }
            set
            {
                _EncodingSource = value;
            }
        }

        public string EncodingDestination
        {
            get
            {
                return _encodingDestination;
            }
            set
            {
                _encodingDestination = value;
            }
        }

        public bool GenerateAutoNumberedFile
        {
            get
            {
                return _generateAutoNumberedFile;
            }
            set
            {
                _generateAutoNumberedFile = value;
            }
        }

        /// <summary>
        /// Casts between int and uint keep the bit pattern, so -1 is stored as 4294967295 and reads
        /// back as -1; the same holds for every uint-backed property here.
        /// </summary>
        public int EncodingStandard
        {
            get
            {
                return (int)_EncodingParam.dwEncodingStandard;
            }
            set
            {
                _EncodingParam.dwEncodingStandard = (uint)value;
            }
        }

        /// <summary>
        /// The bitrate limits are read-only and carry values from the component only after
        /// InitParam or SetFileSize has filled _EncodingParam.
        /// </summary>
        public int MinBitrate
        {
            get
            {
                return (int)_EncodingParam.vidBitrateInfo.dwStandardMin;
            }
        }

        public int MinAdvancedBitrate
        {
            get
            {
                return (int)_EncodingParam.vidBitrateInfo.dwAdvancedMin;
            }
        }

        public int StepBitrate
        {
            get
            {
                return (int)_EncodingParam.vidBitrateInfo.dwAdvancedStepSize;
            }
        }

        public int MaxBitrate
        {
            get
            {
                return (int)_EncodingParam.vidBitrateInfo.dwStandardMax;
            }
        }

        public int MaxAdvancedBitrate
        {
            get
            {
                return (int)_EncodingParam.vidBitrateInfo.dwAdvancedMax;
            }
        }

        public int TargetBitrate
        {
            get
            {
                return (int)_EncodingParam.dwTargetBitrate;
            }
            set
            {
                _EncodingParam.dwTargetBitrate = (uint)value;
            }
        }

        public int EncodeSpeedVsQuality
        {
            get
            {
                return _EncodingParam.nEncodeSpeedVsQuality;
            }
            set
            {
                _EncodingParam.nEncodeSpeedVsQuality = value;
            }
        }

        /// <summary>
        /// Same field as EncodeSpeedVsQuality; either name reads and writes it.
        /// </summary>
        public int SvsQ
        {
            get
            {
                return _EncodingParam.nEncodeSpeedVsQuality;
            }
            set
            {
                _EncodingParam.nEncodeSpeedVsQuality = value;
            }
        }

        public int Width
        {
            get
            {
                return _EncodingParam.szVideoSize.cx;
            }
            set
            {
                _EncodingParam.szVideoSize.cx = value;
            }
        }

        public int Height
        {
            get
            {
                return _EncodingParam.szVideoSize.cy;
            }
            set
            {
                _EncodingParam.szVideoSize.cy = value;
            }
        }

        /// <summary>
        /// GetDefaultConfig treats a value of 1 as a closed GOP.
        /// </summary>
        public int GOPMode
        {
            get
            {
                return (int)_EncodingParam.dwGOPMode;
            }
            set
            {
                _EncodingParam.dwGOPMode = (uint)value;
            }
        }

        public int GOPSequence
        {
            get
            {
                return _EncodingParam.nGOPSequence;
            }
            set
            {
                _EncodingParam.nGOPSequence = value;
            }
        }

        public int FramesPerGOP
        {
            get
            {
                return _EncodingParam.nFramesPerGOP;
            }
            set
            {
                _EncodingParam.nFramesPerGOP = value;
            }
        }

        public int AspectRatioMode
        {
            get
            {
                return _EncodingParam.nAspectRatioMode;
            }
            set
            {
                _EncodingParam.nAspectRatioMode = value;
            }
        }

        public int FlipOrRotation
        {
            get
            {
                return _EncodingParam.nFlipOrRotation;
            }
            set
            {
                _EncodingParam.nFlipOrRotation = value;
            }
        }

        public int DeinterlacingMode
        {
            get
            {
                return _EncodingParam.nDeinterlacingMode;
            }
            set
            {
                _EncodingParam.nDeinterlacingMode = value;
            }
        }

        public int Inverse3x2Pulldown
        {
            get
            {
                return _EncodingParam.nInverse32PulldownMode;
            }
            set
            {
                _EncodingParam.nInverse32PulldownMode = value;
            }
        }

        public int VideoSoapMode
        {
            get
            {
                return _EncodingParam.vidSoapParms.nVideoSoapMode;
            }
            set
            {
                _EncodingParam.vidSoapParms.nVideoSoapMode = value;
            }
        }

        /// <summary>
        /// Read-only view of the same szVideoSize.cx field that Width writes; VideoHeight mirrors
        /// Height the same way.
        /// </summary>
        public int VideoWidth
        {
            get
            {
                return _EncodingParam.szVideoSize.cx;
            }
        }

        public int VideoHeight
        {
            get
            {
                return _EncodingParam.szVideoSize.cy;
            }
        }

        public int VideoSoapStrength
        {
            get
            {
                return _EncodingParam.vidSoapParms.nVideoSoapStrength;
            }
            set
            {
                _EncodingParam.vidSoapParms.nVideoSoapStrength = value;
            }
        }

        // dwAudioBitrate
        public int AudioBitrate
        {
            get
            {
                return (int)_EncodingParam.audEncodingParms.dwAudioBitrate;
            }
            set
            {
                _EncodingParam.audEncodingParms.dwAudioBitrate = (uint)value;
            }
        }

        // dwAudioChannelMode
        public int AudioChannelMode
        {
            get
            {
                return (int)_EncodingParam.audEncodingParms.dwAudioChannelMode;
            }
            set
            {
                _EncodingParam.audEncodingParms.dwAudioChannelMode = (uint)value;
            }
        }

        // dwAudioSampleRate
        public int AudioSampleRate
        {
            get
            {
                return (int)_EncodingParam.audEncodingParms.dwAudioSampleRate;
            }
            set
            {
                _EncodingParam.audEncodingParms.dwAudioSampleRate = (uint)value;
            }
        }

        // dwAudioStandard
        public int AudioStandard
        {
            get
            {
                return (int)_EncodingParam.audEncodingParms.dwAudioStandard;
            }
            set
            {
                _EncodingParam.audEncodingParms.dwAudioStandard = (uint)value;
            }
        }

        /// <summary>
        /// Only allocates the structs and talks to no component yet. The 260-element szInput buffer
        /// exists before _SourceInfo is first passed by ref to SetupTranscodeSource.
        /// </summary>
        public TC_Component()
        {
            _SourceInfo = new _SOURCE_FILE_INFO();
            _SourceInfo.szInput = new sbyte[260];

            _EncodingParam = new _TRANSCODE_PARAMETERS();

            _TranscodeStatusInfo = new _TRANSCODE_STATUS_INFO();
        }

        /// <summary>
        /// Returns true only when the component can be created and CheckFilters reports exactly one
        /// filter. A count of 0 or 2, or an exception in either step, is logged and gives false.
        /// </summary>
        public bool CheckTrancodeComObject()
        {
            bool isFound = false;
            IATITranscodeComp itcc = null;

            uint numberOfFilters = 0;
            try
            {
                // A failure to create the component lands in the outer catch and is logged apart
                // from CheckFilters failures.
                itcc = new ATIXCodeComponentClass();
                if (itcc != null)
                {
                    try
                    {
                        itcc.CheckFilters(ref numberOfFilters);
                        if (numberOfFilters == 1)
                        {
                            isFound = true;
                        }
                        else
                        {
                            LogMessages.LogError("atidvcr.dll COM component is not available!");
                        }
                    }
                    catch (Exception ex)
                    {
                        LogMessages.Exception(ex, "atidvcr.dll");
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex, "atixcode.dll");
            }
            finally
            {
                // Runs whether or not a step threw, so the reference is released on both the
                // success and the failure path.
                if (itcc != null)
                {
                    if (Marshal.IsComObject(itcc)) Marshal.ReleaseComObject(itcc);
                }
            }
            return isFound;
        }

        /// <summary>
        /// Points the component at fileName_ and records it as EncodingSource. It then loads the
        /// component defaults into _EncodingParam, replacing any values set earlier through the
        /// properties.
        /// </summary>
        public void InitParam(string fileName_, TC_FileType ft_)
        {
            // get encoding params
            IATITranscodeComp itcc = new ATIXCodeComponentClass();
            try
            {
                itcc.SetupTranscodeSource(ref _SourceInfo, fileName_);
                _EncodingSource = fileName_;

                itcc.GetDefaultParms(ref _EncodingParam);

                // If the standard minimum bitrate exceeds the maximum, for example 8000 against
                // 4000, a fresh instance is asked for the defaults once more. Whatever that second
                // call returns is kept.
                if (_EncodingParam.vidBitrateInfo.dwStandardMin > _EncodingParam.vidBitrateInfo.dwStandardMax)
                {
                    itcc = new ATIXCodeComponentClass();
                    itcc.GetDefaultParms(ref _EncodingParam);
                }
            }
            finally
            {
                if (Marshal.IsComObject(itcc)) Marshal.ReleaseComObject(itcc);
            }
        }

        public void SetFileSize(int fileSizeOption)
        {
            IATITranscodeComp itcc = new ATIXCodeComponentClass();
            try
            {
                // Index 0 and indexes past the end of FileSizes skip the COM call and leave
                // _EncodingParam as is. Any other index makes the component replace all of
                // _EncodingParam with settings derived from that entry's Size.
                if (fileSizeOption > 0 && fileSizeOption < TC_FileSize.FileSizes.Length)
                {
                    itcc.GetOutputParamFromDestinationFileSize(TC_FileSize.FileSizes[fileSizeOption].Size, out _EncodingParam);
                }
                _IdxFileSize = fileSizeOption;
            }
            finally
            {
                if (Marshal.IsComObject(itcc)) Marshal.ReleaseComObject(itcc);
            }
        }

        /// <summary>
        /// Returns the stored index, not a size in bytes.
        /// </summary>
        public int GetFileSize()
        {
            return _IdxFileSize;
        }

        public void Encode(EncodeStarted es_, EncodeGoing eg_, EncodeCancelled ec_, EncodeEnded ee_)
        {
            // Throws before any COM work when no source is set; every later failure is logged and
            // passed to the caller as an ApplicationException.
            if (_EncodingSource == null || _EncodingSource.Length <= 0)
            {
                throw new ApplicationException("There is no file specified to transfer");
            }
            IATITranscodeComp itcc = new ATIXCodeComponentClass();
            try
            {
                // InitializeTranscode works on a copy, so what it writes back stays out of
                // _EncodingParam; the field itself is then applied with SetTranscoderParms.
                _TRANSCODE_PARAMETERS encodingParam = _EncodingParam;
                itcc.InitializeTranscode(_EncodingSource, _encodingDestination, ref encodingParam, out _SourceInfo);
                itcc.SetTranscoderParms(ref _EncodingParam);

                // Transcode runs on its own thread while this thread polls progress; Encode
                // returns only after polling ends and EndTranscode has been called.
                Thread tt = new Thread(new ThreadStart(itcc.Transcode));
                tt.Start();

                // This first snapshot supplies the total time handed to the start callback.
                itcc.GetTranscodeProgress(out _TranscodeStatusInfo);

                if (es_ != null)
                {
                    es_((long)_TranscodeStatusInfo.llTotalTimeForTranscoding);
                }

                // Reset after the start callback, so a Stop made before this point is discarded
                // and only a Stop during the loop cancels.
                _EncodingStop = false;
                int lastProgress = -1;
                // Polling goes on until end of stream has been received and the state reads 0;
                // either one alone keeps the loop running.
                while (_TranscodeStatusInfo.bEOSReceived == 0 || _TranscodeStatusInfo.dwTranscodeState != 0)
                {
                    // Cancelling stops the component and calls ec_, then breaks out. The
                    // EndTranscode and end-callback steps below still run.
                    if (_EncodingStop)
                    {
                        // should abort encoding
                        itcc.StopTranscode();
                        if (ec_ != null)
                        {
                            ec_();
                        }
                        break;
                    }

                    // get progress
                    itcc.GetTranscodeProgress(out _TranscodeStatusInfo);
                    if (eg_ != null)
                    {
                        // eg_ fires only when the percentage rises, so repeated equal readings
                        // cause no repeated callback.
                        if (lastProgress < (int)_TranscodeStatusInfo.dwProgressPercentage)
                        {
                            lastProgress = (int)_TranscodeStatusInfo.dwProgressPercentage;
                            // The total time is scaled by 100 over the percentage: a total of 300
                            // at 25 percent gives 300*100/25 = 1200. Integer division drops any
                            // remainder, and 0 percent yields 0 so nothing is divided by zero.
                            long remaintime = lastProgress > 0 ? (long)(_TranscodeStatusInfo.llTotalTimeForTranscoding * 100) / lastProgress : 0;
                            eg_(lastProgress, remaintime);
                        }
                    }

                    // wait a little
                    Thread.Sleep(500);
                } // while

                if (eg_ != null)
                {
                    // Ensures a closing report of 100 with a time of -1, even after a cancel or
                    // when polling skipped the last percentages.
                    if (lastProgress < 100)
                    {
                        eg_((lastProgress = 100), -1);
                    }
                }

                // stop transcoding
                itcc.EndTranscode();

                // ee_ receives true when the run ended through Stop and false when it finished on
                // its own.
                if (ee_ != null)
                {
                    ee_(_EncodingStop);
                }
            }
            catch (Exception exc)
            {
                // Failures from the COM calls or from the callbacks are logged and rethrown
                // wrapped, so callers see one exception type; the finally block still releases the
                // component.
                LogMessages.Exception(exc);
                throw new ApplicationException("Transcoding failed", exc);
            }
            finally
            {
                if (Marshal.IsComObject(itcc)) Marshal.ReleaseComObject(itcc);
            }
        }

        /// <summary>
        /// Only sets the flag. Encode notices it at its next poll, up to half a second later, and
        /// then stops the component.
        /// </summary>
        public void Stop()
        {
            _EncodingStop = true;
        }

        /// <summary>
        /// Reads the cached _SourceInfo with no COM call, so the values reflect the last InitParam
        /// or Encode.
        /// </summary>
        public void GetSourceInfo(out long filesize, out string duration, out double bitrate,
            out double framerate, out int aspectratioX, out int aspectratioY, out int width, out int height)
        {
            filesize = _SourceInfo.llSizeInBytes;

            // lDuration is read as seconds, so 3725 becomes 01:02:05.
            TimeSpan ts = TimeSpan.FromSeconds(_SourceInfo.lDuration);
            duration = ts.ToString();

            // BpsToMBpm multiplies by 60 and divides by 1024*1024.
            bitrate = BpsToMBpm(_SourceInfo.dBitRate);
            framerate = _SourceInfo.dFrameRate;

            aspectratioX = (int)_SourceInfo.dwAspectRatioX;
            aspectratioY = (int)_SourceInfo.dwAspectRatioY;

            width = (int)_SourceInfo.dwWidth;
            height = (int)_SourceInfo.dwHeight;
        }

        /// <summary>
        /// Sets up the current EncodingSource on a new instance and asks it to estimate the output
        /// for _EncodingParam. The source details go into a local and are dropped, while
        /// _EncodingParam, passed by ref, may be updated.
        /// </summary>
        public void GetDestinationInfo(out long estimatedFileSize, out int estimatedDuration)
        {
            _DEST_FILE_INFO destInfo;
            destInfo = new _DEST_FILE_INFO();

            IATITranscodeComp itcc = new ATIXCodeComponentClass();
            try
            {
                _SOURCE_FILE_INFO sourceInfo;
                sourceInfo = new _SOURCE_FILE_INFO();
                itcc.SetupTranscodeSource(ref sourceInfo, _EncodingSource);

                itcc.GetOutputInfo(ref _EncodingParam, out destInfo);

                estimatedFileSize = destInfo.dwEstimatedFileSize;
                estimatedDuration = destInfo.lDuration;
            }
            finally
            {
                if (Marshal.IsComObject(itcc)) Marshal.ReleaseComObject(itcc);
            }
        }

        /// <summary>
        /// This pair uses decimal factors (1000000 and 1000), while the per-minute pair below uses
        /// 1024*1024. Mixing them shifts results by about 4.9 percent.
        /// </summary>
        public static double BpsToMBps(double nbps)
        {
            return nbps / 1000000.0;
        }

        public static double KBpsToMBps(double nbps)
        {
            return nbps / 1000.0;
        }

        public static double MBpsToBps(double nMBps)
        {
            return nMBps * 1000000.0;
        }

        /// <summary>
        /// Inverse of BpsToMBpm: 60 per minute gives 60*1048576/60 = 1048576 per second.
        /// </summary>
        public static double MBpmToBps(double nMBpm)
        {
            return (nMBpm * 1024.0 * 1024.0) / 60.0;
        }

        /// <summary>
        /// For example, 1048576 per second times 60, divided by 1048576, gives 60.
        /// </summary>
        public static double BpsToMBpm(double nBps)
        {
            return (nBps * 60.0) / (1024.0 * 1024.0);
        }

        /// <summary>
        /// Static and independent of any instance, it maps the component defaults from a fresh
        /// struct onto a new TC_Property. Flag fields count as true only when they equal 1, and
        /// KeepAspectRatio is always set true instead of being read.
        /// </summary>
        public static TC_Property GetDefaultConfig()
        {
            TC_Property conf = new TC_Property();
            IATITranscodeComp comp = new ATIXCodeComponentClass();
            try
            {
                _TRANSCODE_PARAMETERS encodingParam = new _TRANSCODE_PARAMETERS();
                comp.GetDefaultParms(ref encodingParam);
                conf.DstType = TC_FileType.GetInstance((int)encodingParam.dwEncodingStandard);
                conf.SizeRestriction = (long)encodingParam.llMaxOutptFileSize;
                conf.VideoBitrate = (int)encodingParam.dwTargetBitrate;
                conf.VideoWidth = encodingParam.szVideoSize.cx;
                conf.VideoHeight = encodingParam.szVideoSize.cy;
                conf.BalanceSQ = encodingParam.nEncodeSpeedVsQuality;
                conf.KeepAspectRatio = true;
                conf.ClosedGOP = encodingParam.dwGOPMode == 1 ? true : false;
                conf.GOPSequence = TC_GOPSequence.GetInstance(encodingParam.nGOPSequence);
                conf.FramesPerGOP = encodingParam.nFramesPerGOP;
                conf.AspectRatioMode = (TC_AspectRatio)encodingParam.nAspectRatioMode;
                conf.FlipRotationMode = (TC_FlipRotation)encodingParam.nFlipOrRotation;
                conf.DeinterlacingOff = encodingParam.nDeinterlacingMode == 1 ? true : false;
                conf.Inverse3x2Pulldown = encodingParam.nInverse32PulldownMode == 1 ? true : false;
                conf.VideoSoapMode = (TC_VideoSoap)encodingParam.vidSoapParms.nVideoSoapMode;
                conf.VideoSoapStrength = encodingParam.vidSoapParms.nVideoSoapStrength;
                conf.AudioProperty.AudioChannelMode = (TC_AudioChannel)(int)encodingParam.audEncodingParms.dwAudioChannelMode;
                conf.AudioProperty.AudioEncodingStandard = (TC_AudioEncoding)(int)encodingParam.audEncodingParms.dwAudioStandard;
                conf.AudioProperty.AudioBitrate = (int)encodingParam.audEncodingParms.dwAudioBitrate;
            }
            finally
            {
                if (Marshal.IsComObject(comp)) Marshal.ReleaseComObject(comp);
            }

            return conf;
        }
    }
}
