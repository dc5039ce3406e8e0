// Stand-in for atixclib, the interop of the vendor's GPU video transcoder (COM object in atixcode.dll with
// its atidvcr.dll filter), which cannot be had here: Mono has no COM and this machine no such GPU. It is a
// managed class with the members 246 TC_Component.cs and 173 Tc_component.cs call, and it transcodes by
// passing the stream through unchanged: Transcode copies the source file to the destination and reports
// progress by the bytes copied. Of the source it knows the path and size only (there is no decoder to read
// duration, rates or frame size, so those stay 0); the parameters are kept as they are set.
namespace atixclib
{
    using System;
    using System.IO;
    using System.Text;
    using System.Threading;

    public struct tagSIZE
    {
        public int cx;
        public int cy;
    }

    public struct _VIDEO_BITRATE_INFO
    {
        public uint dwStandardMin;
        public uint dwStandardMax;
        public uint dwAdvancedMin;
        public uint dwAdvancedMax;
        public uint dwAdvancedStepSize;
    }

    public struct _VIDEO_SOAP_PARMS
    {
        public int nVideoSoapMode;
        public int nVideoSoapStrength;
    }

    public struct _AUDIO_ENCODING_PARMS
    {
        public uint dwAudioStandard;
        public uint dwAudioBitrate;
        public uint dwAudioChannelMode;
        public uint dwAudioSampleRate;
    }

    public struct _TRANSCODE_PARAMETERS
    {
        public uint dwEncodingStandard;
        public uint dwTargetBitrate;
        public long llMaxOutptFileSize;
        public int nEncodeSpeedVsQuality;
        public tagSIZE szVideoSize;
        public uint dwGOPMode;
        public int nGOPSequence;
        public int nFramesPerGOP;
        public int nAspectRatioMode;
        public int nFlipOrRotation;
        public int nDeinterlacingMode;
        public int nInverse32PulldownMode;
        public _VIDEO_BITRATE_INFO vidBitrateInfo;
        public _VIDEO_SOAP_PARMS vidSoapParms;
        public _AUDIO_ENCODING_PARMS audEncodingParms;
    }

    public struct _SOURCE_FILE_INFO
    {
        public sbyte[] szInput;
        public long llSizeInBytes;
        public int lDuration;
        public double dBitRate;
        public double dFrameRate;
        public uint dwWidth;
        public uint dwHeight;
        public uint dwAspectRatioX;
        public uint dwAspectRatioY;
    }

    public struct _DEST_FILE_INFO
    {
        public uint dwEstimatedFileSize;
        public int lDuration;
    }

    public struct _TRANSCODE_STATUS_INFO
    {
        public uint dwTranscodeState;
        public int bEOSReceived;
        public uint dwProgressPercentage;
        public long llTotalTimeForTranscoding;
        /// <summary>The output's average bit rate (kbit/s): the pass-through's is the source's, which it cannot read, so 0.</summary>
        public double dAvgBitrate;
    }

    public interface IATITranscodeComp
    {
        void CheckFilters(ref uint pdwNumFilters);
        void SetupTranscodeSource(ref _SOURCE_FILE_INFO pSourceInfo, string pszSource);
        void GetDefaultParms(ref _TRANSCODE_PARAMETERS pParms);
        void GetOutputParamFromDestinationFileSize(long llFileSize, out _TRANSCODE_PARAMETERS pParms);
        void GetOutputInfo(ref _TRANSCODE_PARAMETERS pParms, out _DEST_FILE_INFO pDestInfo);
        void InitializeTranscode(string pszSource, string pszDest, ref _TRANSCODE_PARAMETERS pParms, out _SOURCE_FILE_INFO pSourceInfo);
        void SetTranscoderParms(ref _TRANSCODE_PARAMETERS pParms);
        void Transcode();
        void GetTranscodeProgress(out _TRANSCODE_STATUS_INFO pStatus);
        void StopTranscode();
        void EndTranscode();
    }

    public class ATIXCodeComponentClass : IATITranscodeComp
    {
        /// <summary>The encoding standard a new transcoder is set up for: MPEG-1, the first the program lists.</summary>
        private const uint DefaultEncodingStandard = 1;

        private _TRANSCODE_PARAMETERS parms = new _TRANSCODE_PARAMETERS { dwEncodingStandard = DefaultEncodingStandard };
        private _SOURCE_FILE_INFO source;
        private string sourcePath;
        private string destination;
        private _TRANSCODE_STATUS_INFO status;
        private volatile bool stop;
        private readonly ManualResetEvent done = new ManualResetEvent(true);

        /// <summary>
        /// The pass-through is the one filter there is.
        /// </summary>
        public void CheckFilters(ref uint pdwNumFilters)
        {
            pdwNumFilters = 1;
        }

        public void SetupTranscodeSource(ref _SOURCE_FILE_INFO pSourceInfo, string pszSource)
        {
            pSourceInfo = new _SOURCE_FILE_INFO();
            pSourceInfo.szInput = new sbyte[260];
            byte[] path = Encoding.Default.GetBytes(pszSource);
            Buffer.BlockCopy(path, 0, pSourceInfo.szInput, 0, Math.Min(path.Length, 259));
            pSourceInfo.llSizeInBytes = new FileInfo(pszSource).Length;
            source = pSourceInfo;
            sourcePath = pszSource;
        }

        /// <summary>
        /// The parameters set so far, for the encoding standard the caller names (or the one set so far).
        /// </summary>
        public void GetDefaultParms(ref _TRANSCODE_PARAMETERS pParms)
        {
            uint standard = pParms.dwEncodingStandard != 0 ? pParms.dwEncodingStandard : parms.dwEncodingStandard;
            pParms = parms;
            pParms.dwEncodingStandard = standard;
        }

        public void GetOutputParamFromDestinationFileSize(long llFileSize, out _TRANSCODE_PARAMETERS pParms)
        {
            parms.llMaxOutptFileSize = llFileSize;
            pParms = parms;
        }

        /// <summary>
        /// The output of the pass-through is as large and as long as the source; the estimated size is
        /// given in kilobytes (of 1000 bytes), which the callers scale back by 1000.
        /// </summary>
        public void GetOutputInfo(ref _TRANSCODE_PARAMETERS pParms, out _DEST_FILE_INFO pDestInfo)
        {
            pDestInfo.dwEstimatedFileSize = (uint)Math.Min(source.llSizeInBytes / 1000, uint.MaxValue);
            pDestInfo.lDuration = source.lDuration;
        }

        public void InitializeTranscode(string pszSource, string pszDest, ref _TRANSCODE_PARAMETERS pParms, out _SOURCE_FILE_INFO pSourceInfo)
        {
            pSourceInfo = new _SOURCE_FILE_INFO();
            SetupTranscodeSource(ref pSourceInfo, pszSource);
            destination = pszDest;
            parms = pParms;
            status = new _TRANSCODE_STATUS_INFO();
            done.Reset();
        }

        public void SetTranscoderParms(ref _TRANSCODE_PARAMETERS pParms)
        {
            parms = pParms;
        }

        /// <summary>
        /// Runs until the copy ends or StopTranscode is called; then the end of stream is reported. A copy that
        /// fails (say, the destination cannot be written) ends the stream too: these members carry no error.
        /// </summary>
        public void Transcode()
        {
            try
            {
                status.dwTranscodeState = 1;
                using (FileStream input = File.OpenRead(sourcePath))
                using (FileStream output = File.Create(destination))
                {
                    byte[] buffer = new byte[1 << 16];
                    int read;
                    while (!stop && (read = input.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        output.Write(buffer, 0, read);
                        status.dwProgressPercentage = (uint)(input.Length > 0 ? output.Length * 100 / input.Length : 100);
                    }
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                status.dwTranscodeState = 0;
                status.bEOSReceived = 1;
                done.Set();
            }
        }

        public void GetTranscodeProgress(out _TRANSCODE_STATUS_INFO pStatus)
        {
            pStatus = status;
        }

        public void StopTranscode()
        {
            stop = true;
        }

        /// <summary>
        /// Waits for a started transcode to finish.
        /// </summary>
        public void EndTranscode()
        {
            done.WaitOne();
        }
    }
}
