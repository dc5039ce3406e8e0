namespace VELVIVEX.CLI.Caste.Graphics.Shared
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Child container for common configurable info per display, that is not tied to Monitor Feature Set
    /// Common Class
    /// </summary>
    [Serializable]
    public struct DisplayAudioConfig
    {
        /// <summary>
        /// Flag indicating whether [initialized]
        /// </summary>
        private Boolean Initialized_;

        /// <summary>
        /// GTC applies globally across all displays; however this flag indicates which displays are gtc-capable -
        /// we cache based on displayPath.
        /// </summary>
        private Boolean GTCCapable_;

        /// <summary>
        /// GTC GroupIndex
        /// </summary>
        private Int32 GTCGroupIndex_;

        /// <summary>
        /// The native speaker mapping
        /// ARH native speaker mapping info for display. This specifies the source, destination endpoint indices,
        /// and user defined delay
        /// </summary>
        private ChannelMappingConfig NativeSpeakerMapping_;

        /// <summary>
        /// <para>The AudioStreamConfigList list contains an audio stream configuration for each supported stream on this display
        /// Each 'AudioStreamConfig' details a device endpoint for each of the supported audio formats 
        /// on this display. This is applicable for each display regardless of number of physical connectors,
        /// mapped to the specified display path.
        /// 
        /// so if Display[n] is connected to 2 HDMI compatible monitors (thus display[n] is utilized by CCC SW as a cloned display)
        /// this <see cref="DisplayAudioConfig" /> will reflect a list containing 2 sets of bitstream configurations - one on 
        /// each detailing the PRIRETIA device endpoint each monitor/receiver can utilize.
        /// </para>
        /// 
        /// <para>This AudioStreamConfigList is 
        /// static runtime cached using unique <see cref="ResourceNodeKey" />,
        /// we support changing the properties in a supported <see cref="AudioStreamConfig" /> based on arrivals and departures
        /// of displays as well as user-specification. CCC hsa the ability to dynamic-change the properties 
        /// as specified by the uses as needed; thus this object <see cref="DisplayAudioConfig" /> is included in 
        /// TV profile schema definition
        /// </para>
        /// </summary>
        private List<AudioStreamConfig> AudioStreamConfigList_;

        /// <summary>
        /// Gets or sets a value indicating whether [gtc capable].
        /// GTC applies globally across all displays; however this flag indicates which displays are gtc-capable -
        /// we cache based on displayPath.
        /// </summary>
        /// <value><c>true</c> if [gtc capable]; otherwise, <c>false</c>.</value>
        public Boolean GTCCapable
        {
            get { return GTCCapable_; }
            set
            {
                if (!GTCCapable_.Equals(value))
                {
                    GTCCapable_ = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the gtc group index.
        /// GTCGroupIndex
        /// </summary>
        /// <value>The gtc group index.</value>
        public Int32 GTCGroupIndex
        {
            get { return GTCGroupIndex_; }
            set
            {
                if (!GTCGroupIndex_.Equals(value))
                {
                    GTCGroupIndex_ = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the native speaker mapping.
        /// ARH native speaker mapping info for display. This specifies the source, destination endpoint indices,
        /// and user defined delay
        /// </summary>
        /// <value>The native speaker mapping.</value>
        public ChannelMappingConfig NativeSpeakerMapping
        {
            get { return NativeSpeakerMapping_; }
            set
            {
                // This uses ChannelMappingConfig's own Equals to skip redundant assignments.
                if (!NativeSpeakerMapping_.Equals(value))
                {
                    NativeSpeakerMapping_ = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the audio stream configuration list.
        /// The AudioStreamConfigList list contains an audio stream configuration for each supported stream on this display
        /// Each 'AudioStreamConfig' details a device endpoint for each of the supported audio formats 
        /// on this display. This is applicable for each display regardless of number of physical connectors,
        /// mapped to the specified display path.
        /// 
        /// so if Display[n] is connected to 2 HDMI compatible monitors (thus display[n] is utilized by CCC SW as a cloned display)
        /// this <see cref="DisplayAudioConfig" /> will reflect a list containing 2 sets of bitstream configurations - one on 
        /// each detailing the PRIRETIA device endpoint each monitor/receiver can utilize.
        /// 
        /// This AudioStreamConfigList is 
        /// static runtime cached using unique <see cref="ResourceNodeKey" />,
        /// we support changing the properties in a supported <see cref="AudioStreamConfig" /> based on arrivals and departures
        /// of displays as well as user-specification. CCC hsa the ability to dynamic-change the properties 
        /// as specified by the uses as needed; thus this object <see cref="DisplayAudioConfig" /> is included in 
        /// TV profile schema definition
        /// </summary>
        /// <value>The audio stream configuration list.</value>
        public List<AudioStreamConfig> AudioStreamConfigList
        {
            // The getter lazily creates an empty list. It also marks the struct initialized, so a
            // later CloneInfo from this value copies its list.
            get
            {
                if (AudioStreamConfigList_ == null)
                {
                    AudioStreamConfigList_ = new List<AudioStreamConfig>(); Initialized_ = true;
                }
                return AudioStreamConfigList_;
            }
            // The setter stores a copy of the passed list, so later changes to the caller's list
            // do not show here. A null value throws ArgumentNullException from the List
            // constructor.
            set { AudioStreamConfigList_ = new List<AudioStreamConfig>(value); Initialized_ = true; }
        }

        /// <summary>
        /// Constructor for DisplayAudioConfig
        /// </summary>
        /// <param name="initialize">if set to <c>true</c> [initialize].</param>
        public DisplayAudioConfig(Boolean initialize)
        {
            // The two paths differ: true gives group index -1 and an empty list, false gives index
            // 0 and a null list. The value of Equals depends on that null, because it treats null
            // and empty lists as different.
            if (initialize)
            {
                GTCCapable_ = false;
                GTCGroupIndex_ = -1;
                NativeSpeakerMapping_ = new ChannelMappingConfig();

                AudioStreamConfigList_ = new List<AudioStreamConfig>();
                Initialized_ = true;
            }
            else
            {
                GTCCapable_ = false;
                GTCGroupIndex_ = 0;
                NativeSpeakerMapping_ = new ChannelMappingConfig();

                AudioStreamConfigList_ = null;
                Initialized_ = false;
            }
        }

        /// <summary>
        /// Copy Constructor
        /// Construct copy of passed input object
        /// </summary>
        /// <param name="input">The input.</param>
        public DisplayAudioConfig(DisplayAudioConfig input)
        {
            // Set copy
            GTCCapable_ = input.GTCCapable_;
            // NativeSpeakerMapping is assigned, not cloned. Whether that is a deep copy depends on
            // ChannelMappingConfig being a value type.
            GTCGroupIndex_ = input.GTCGroupIndex_;
            NativeSpeakerMapping_ = input.NativeSpeakerMapping_;
            AudioStreamConfigList_ = new List<AudioStreamConfig>();
            // The list is set and Initialized_ is true before CloneInfo runs, so Initialize inside
            // it does nothing and the fresh list is filled.
            Initialized_ = true;

            // Clone Normals
            CloneInfo(input);
        }

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        private void Initialize()
        {
            // Gives AudioStreamConfigList_ a list before use. It never replaces a list that
            // already exists.
            if (!Initialized_)
            {
                AudioStreamConfigList_ = new List<AudioStreamConfig>();
                Initialized_ = true;
            }
        }

        /// <summary>
        /// Clone Instance
        /// </summary>
        /// <param name="input">The input.</param>
        public void CloneInfo(DisplayAudioConfig input)
        {
            Initialize();

            // An uninitialized input leaves this list untouched rather than cleared. The elements
            // are structs, so Add copies each one.
            if (input.Initialized_)
            {
                // Copy
                AudioStreamConfigList_.Clear();
                foreach (AudioStreamConfig v in input.AudioStreamConfigList_)
                {
                    AudioStreamConfigList_.Add(v);
                }
            }
        }

        /// <summary>
        /// Determines whether the specified <see cref="DisplayAudioConfig" /> is equal to this instance.
        /// </summary>
        /// <param name="other">The other.</param>
        /// <returns><c>true</c> if the specified <see cref="DisplayAudioConfig" /> is equal to this instance; otherwise, <c>false</c>.</returns>
        public Boolean Equals(DisplayAudioConfig other)
        {
            // Compares the speaker mapping and the stream list element by element. GTCCapable and
            // GTCGroupIndex are ignored, so configs differing only in GTC settings compare equal.
            Boolean rc  = false; // ref

            if (NativeSpeakerMapping_.Equals(other.NativeSpeakerMapping_))
            {
                // The fields are read directly here, not through the lazy getter, so this
                // comparison never allocates. A null list equals only another null list, and a
                // null list is never equal to an empty one.
                if ((AudioStreamConfigList_ != null) && ( other.AudioStreamConfigList_ != null))
                {
                    if (AudioStreamConfigList_.Count == other.AudioStreamConfigList_.Count)
                    {
                        rc = true;
                        for (Int32 lp = 0; lp < other.AudioStreamConfigList_.Count; ++lp)
                        {
                            if (!AudioStreamConfigList_[lp].Equals(other.AudioStreamConfigList_[lp]))
                            { rc = false; break; }
                        }
                    }
                    else { rc = false; }
                }
                else if((AudioStreamConfigList_ == null) && (other.AudioStreamConfigList_ == null))
                { rc = true;}
                else { rc = false; }
            }
            else { rc = false; }

            return rc;
        }
    }
}
