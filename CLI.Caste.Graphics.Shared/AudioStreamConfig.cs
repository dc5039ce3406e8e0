namespace VELVIVEX.CLI.Caste.Graphics.Shared
{

    using System;

    /// <summary>
    /// audio stream format supported on a specific endpoint
    /// for stream interface endpoints
    /// </summary>
    [Serializable]
    public struct AudioStreamConfig
    {
        /// <summary>
        /// The encoding format
        /// </summary>
        private Int32 EncodingFormat_;

        /// <summary>
        /// The number channels support
        /// </summary>
        private Int32 NumChannelsSupport_;

        /// <summary>
        /// The bits per sample
        /// </summary>
        private Int32 BitsPerSample_;

        /// <summary>
        /// The sample rate
        /// </summary>
        private Int32 SampleRate_;

        /// <summary>
        /// audio encoding type
        /// see <see cref="Caste_Graphics_Shared_Enum_RemoteBitStreamAudioEncodingType" /> for values
        /// </summary>
        public Int32 EncodingFormat
        {
            // The setters write only when the value differs. For plain int fields the result is
            // the same as an unconditional assignment.
            get { return EncodingFormat_; }
            set
            {
                if (!EncodingFormat_.Equals(value))
                {
                    EncodingFormat_ = value;
                }
            }
        }

        /// <summary>
        /// number of channels supported on this interface
        /// </summary>
        public Int32 NumChannelsSupport
        {
            get { return NumChannelsSupport_; }
            set
            {
                if (!NumChannelsSupport_.Equals(value))
                {
                    NumChannelsSupport_ = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the number of bits each sample is encoded with
        /// i.e. 16, 20, 24
        /// </summary>
        /// <value>The bits per sample.</value>
        public Int32 BitsPerSample
        {
            get { return BitsPerSample_; }
            set
            {
                if (!BitsPerSample_.Equals(value))
                {
                    BitsPerSample_ = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the sample rate
        /// </summary>
        /// <value>The sample rate.</value>
        public Int32 SampleRate
        {
            get { return SampleRate_; }
            set
            {
                if (!SampleRate_.Equals(value))
                {
                    SampleRate_ = value;
                }
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AudioStreamConfig" /> struct.
        /// Construct copy of passed input object
        /// </summary>
        /// <param name="input">The input.</param>
        public AudioStreamConfig(AudioStreamConfig input)
        {
            // Set copy
            EncodingFormat_ = input.EncodingFormat_;
            NumChannelsSupport_ = input.NumChannelsSupport_;
            BitsPerSample_ = input.BitsPerSample_;
            SampleRate_ = input.SampleRate_;
        }

        /// <summary>
        /// Check that specified object is equivalent to 'this' instance
        /// </summary>
        /// <param name="other">The other.</param>
        /// <returns>Boolean</returns>
        public Boolean Equals(AudioStreamConfig other)
        {
            // Compares all four fields. Equals(object) and GetHashCode are not overridden here, so
            // a boxed comparison falls back to ValueType's default.
            Boolean rc = false; // ref
            if (EncodingFormat_.Equals(other.EncodingFormat_)
                && NumChannelsSupport_.Equals(other.NumChannelsSupport_)
                && BitsPerSample_.Equals(other.BitsPerSample_)
                && SampleRate_.Equals(other.SampleRate_))
            { rc = true; }
            return rc;
        }
    }
}
