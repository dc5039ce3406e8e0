/*
 * Holds a list of audio device entries in a serializable struct, with lazy list creation,
 * constructors that build a new list, equality by entry and a round trip through text. The
 * Initialized_ flag tells a default struct apart from one whose list has been created or assigned.
 * The property getter creates the list on first read, and the equality operators check that flag
 * before they compare lists. ToString writes the property name, '=', then each entry followed by
 * ';'. TryParse splits on both characters and parses each piece after the first back into an
 * AudioDeviceInfo.
 */
namespace VELVIVEX.CLI.Caste.Graphics.Shared
{
    using System;
    using System.Collections.Generic;
    using System.Text;

    using VELVIVEX.LOG.Foundation;

    using VELVIVEX.CLI.Foundation;

    /// <summary>
	/// This structure is used for storing all of Audio devices name and thier status.
    /// </summary>
    [Serializable]
    public struct AudioDeviceInfoList : IEquatable<AudioDeviceInfoList>
    {
        /// <summary>
        /// Written as the prefix of ToString's output; TryParse drops the first split piece without
        /// checking it against this name.
        /// </summary>
        private const String AudioDeviceInfoList_Property = "AudioDeviceInfoList";

        /// <summary>
        /// appSeperator ends the name prefix and itemSeperator ends each entry. TryParse splits on
        /// both, so an entry whose own text holds either character is split into several pieces.
        /// </summary>
        private const Char appSeperator = '=';
        private const Char itemSeperator = ';';

        /// <summary>
        /// This field containes the informations of device on the specific adapter index.
        /// </summary>
        private List<AudioDeviceInfo> AudioDeviceInfoList_;

        /// <summary>
        /// False in a default value, because struct fields start zeroed; the two constructors that
        /// take a parameter, the setter and InitializeIfNeeded set it to true.
        /// </summary>
        private Boolean Initialized_;

        public List<AudioDeviceInfo> AudioDevicesInfoList
        {
            get
            {
                // Creates an empty list on the first read of a default value, so callers such as
                // TryParse can Add without a null check. Because this changes the struct, a read
                // made through a copy leaves the original uninitialized.
                InitializeIfNeeded();

                return AudioDeviceInfoList_;
            }
            // The setter sets the initialized flag, so a null assigned here stays null.
            set
            {
                AudioDeviceInfoList_ = value;
                Initialized_ = true;
            }
        }

        /// <summary>
        /// Copy-constructor.
        /// </summary>
        /// <param name="input"> An object of AudioDeviceInfoList to be copied.</param>
        public AudioDeviceInfoList(AudioDeviceInfoList input)
        {
            // Reads the source's field rather than its property, so the source is not initialized
            // as a side effect; a null source list yields an empty, initialized list.
            AudioDeviceInfoList_ = new List<AudioDeviceInfo>();
            if(input.AudioDeviceInfoList_ != null)
            {
                foreach (AudioDeviceInfo s in input.AudioDeviceInfoList_)
                {
                    AudioDeviceInfoList_.Add(new AudioDeviceInfo(s));
                }
            }

            Initialized_ = true;
        }

        public AudioDeviceInfoList(List<AudioDeviceInfo> audioDeviceInfoList)
        {
            AudioDeviceInfoList_ = new List<AudioDeviceInfo>();
            if(audioDeviceInfoList != null)
            {
                foreach (AudioDeviceInfo s in audioDeviceInfoList)
                {
                    // Each entry goes through new AudioDeviceInfo(s), so the new list object is
                    // never the caller's list.
                    AudioDeviceInfoList_.Add(new AudioDeviceInfo(s));
                }
            }

            Initialized_ = true;
        }

        public void InitializeIfNeeded()
        {
            // Acts only on the flag, so a null assigned through the setter stays null.
            if (!Initialized_)
            {
				AudioDeviceInfoList_ = new List<AudioDeviceInfo>();
                Initialized_ = true;
            }
        }

        /// <summary>
        /// Returns true only when both lists have the same count and the entries at each index are
        /// equal; for example [a, b] against [a, c] fails at index 1, while two empty lists are
        /// equal. A null list on this side gives false, and an exception, such as a null list on
        /// the other side, is logged and also gives false.
        /// </summary>
        public Boolean Equals(AudioDeviceInfoList other)
        {
            Boolean result = false;

            try
            {
                if (AudioDeviceInfoList_ != null)
                {
                    if (other.AudioDeviceInfoList_.Count.Equals(AudioDeviceInfoList_.Count))
                    {
                        result = true;
                        for (int i = 0; i < other.AudioDeviceInfoList_.Count; ++i)
                        {
                            if (!other.AudioDevicesInfoList[i].Equals(this.AudioDevicesInfoList[i]))
                            {
                                result = false;
                                break;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex);
            }

            return result;
        }

        /// <summary>
        /// Overrides <c>Equals</c>.
        /// </summary>
        public override Boolean Equals(Object obj)
        {
            // The exact type check guarantees the unboxing cast below succeeds.
            return (obj != null) && (GetType().Equals(obj.GetType()) && Equals((AudioDeviceInfoList)obj));
        }

        /// <summary>
        /// Overrides <c>GetHashCode</c>.
        /// </summary>
        public override Int32 GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Serialize this object.
        /// </summary>
        /// <returns>The ultimate serialization.</returns>
        public override String ToString()
        {
            // For two entries whose strings are A and B, the output is AudioDeviceInfoList=A;B;
            // with a trailing ';', and an empty list gives AudioDeviceInfoList=.
            StringBuilder sb = new StringBuilder();

            sb.Append(AudioDeviceInfoList_Property);
            sb.Append(appSeperator);

            for (int i = 0; i < AudioDevicesInfoList.Count; ++i)
            {
                sb.Append(AudioDevicesInfoList[i].ToString());
                sb.Append(itemSeperator);
            }

            return sb.ToString();
        }

        /// <summary>
        /// De-serialize an instance of this object.
        /// </summary>
        /// <param name="s">The serialization of an instance of this object.</param>
        /// <param name="result">An instance of this object.</param>
        /// <returns>Validation.</returns>
        public static Boolean TryParse(String s, out AudioDeviceInfoList result)
        {
            Boolean succeeded = false;
            // Starts from an uninitialized value; the first Add goes through the property, which
            // creates the list.
            result = new AudioDeviceInfoList();
            char[] charSeparators = new char[] {
                appSeperator,
                itemSeperator
            };

            // AudioDeviceInfoList=A;B; splits into the name, A, B and a trailing empty piece, and
            // every piece after the name is handed to AudioDeviceInfo.TryParse.
            String[] arrayItems = s.Split(charSeparators);

            // The first piece that fails stops the loop and returns false, and result keeps the
            // entries parsed before it. Input with no separator runs no iterations, so it returns
            // false and result stays uninitialized.
            for (int i = 1; i < arrayItems.Length; ++i)
            {
                AudioDeviceInfo outputAudioDeviceInfo;

                if (AudioDeviceInfo.TryParse(arrayItems[i], out outputAudioDeviceInfo))
                {
                    result.AudioDevicesInfoList.Add(outputAudioDeviceInfo);
                    succeeded = true;
                }
                else
                {
                    succeeded = false;
                    break;
                }
            }

            return succeeded;
        }

        public static Boolean operator ==(AudioDeviceInfoList Obj1, AudioDeviceInfoList obj2)
        {
            // Two uninitialized values are equal, and an uninitialized value against an
            // initialized one is unequal whatever the list holds, even when that list is empty.
            // Only when both are initialized does the comparison fall through to Equals.
            if (!Obj1.Initialized_ && !obj2.Initialized_)
            {
                return true;
            }
            else if (!Obj1.Initialized_ || !obj2.Initialized_)
            {
                return false;
            }

            return Obj1.Equals(obj2);
        }

        public static Boolean operator !=(AudioDeviceInfoList Obj1, AudioDeviceInfoList Obj2)
        {
            // Mirrors operator ==, so the two operators always return opposite results.
            if (!Obj1.Initialized_ && !Obj2.Initialized_)
            {
                return false;
            }
            else if (!Obj1.Initialized_ || !Obj2.Initialized_)
            {
                return true;
            }
            return !Obj1.Equals(Obj2);
        }
    }
}
