/*
 * Describes a screen position as separate horizontal and vertical supported flags and current
 * integer values, with value equality, hashing and a text form. ToString emits one "Name = value"
 * line per field, and TryParse rebuilds an object from such text, so the two round-trip. Equality
 * compares all four fields, and the operators route through Equals so null on either side is
 * handled.
 */
using System;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;

#pragma warning disable 0660, 0661

namespace VELVIVEX.CLI.Aspect.DeviceTV2.Graphics.Shared
{
    /// <summary>
    /// ScreenPosition describes screen position and has following members:
    /// 
    /// HorSupported - True or false if the horizontal position cap is supported.
    /// VerSupported - True or false if the vertical position cap is supported.
    /// HorCurrent - Current Horizontal Screen Position value as an int.
    /// VerCurrent - Current Vertical Screen Position value as an int
    /// </summary>
    [Serializable]
    public sealed class ScreenPosition
    {
        //Explicitly declared access modifier for debugging
        private bool _HorSupported;
        private bool _VerSupported;
        private int _HorCurrent;
        private int _VerCurrent;

        public bool HorSupported
        {
            get { return (_HorSupported); }
            set { _HorSupported = value; }
        }

        public bool VerSupported
        {
            get { return (_VerSupported); }
            set { _VerSupported = value; }
        }

        public int HorCurrent
        {
            get { return (_HorCurrent); }
            set { _HorCurrent = value; }
        }

        public int VerCurrent
        {
            get { return (_VerCurrent); }
            set { _VerCurrent = value; }
        }


        public ScreenPosition()
        {
            // Both flags start false and both values zero. TryParse starts from these, so keys
            // missing from the text keep them.
            _HorSupported = false;
            _VerSupported = false;
            _HorCurrent = 0;
            _VerCurrent = 0;
        }

        public ScreenPosition(bool tHorSupported_, bool tVerSupported_, int tHorCurrent_, int tVerCurrent_)
        {
            _HorSupported = tHorSupported_;
            _VerSupported = tVerSupported_;
            _HorCurrent = tHorCurrent_;
            _VerCurrent = tVerCurrent_;
        }

        public ScreenPosition(ScreenPosition screenPosition_)
        {
            CloneInfo(screenPosition_);
        }

        /// <summary>
        /// Copies in place, so existing references see the new values. An exception, such as from a
        /// null argument, is handed to Services.Exception instead of propagating, and the method
        /// returns true in either case.
        /// </summary>
        public bool CloneInfo(ScreenPosition screenPosition_)
        {
            bool result = true;
            try
            {
                _HorSupported = screenPosition_._HorSupported;
                _VerSupported = screenPosition_._VerSupported;
                _HorCurrent = screenPosition_._HorCurrent;
                _VerCurrent = screenPosition_._VerCurrent;
            }
            catch (Exception ex)
            {
                Services.Exception(ex);
            }
            return (result);
        }

        public override bool Equals(object obj_)
        {
            if (obj_ == null || obj_.GetType() != typeof(ScreenPosition))
            {
                return (false);
            }
            ScreenPosition sp = (ScreenPosition)obj_;
            return ((_HorSupported == sp._HorSupported) && (_VerSupported == sp._VerSupported) &&
                (_HorCurrent == sp._HorCurrent) && (_VerCurrent == sp._VerCurrent));
        }

        public override int GetHashCode()
        {
            // Mixes the vertical value, shifted left 16 bits, into the horizontal one. For
            // example, horizontal 3 and vertical 2 give 3 ^ 131072 = 131075. The flags are left
            // out, which still gives equal objects equal hashes.
            return _HorCurrent ^ (_VerCurrent << 16);
        }

        public override string ToString()
        {
            return ("HorSupported = " + ((_HorSupported) ? bool.TrueString : bool.FalseString) + "\n" +
                "VerSupported = " + ((_VerSupported) ? bool.TrueString : bool.FalseString) + "\n" +
                "HorCurrent = " + _HorCurrent.ToString() + "\n" +
                "VerCurrent = " + _VerCurrent.ToString());
        }

        /// <summary>
        /// Parsing does not stop at an unknown key or at a line without exactly one '='; such lines
        /// are skipped. Empty text yields true with the defaults.
        /// </summary>
        public static bool TryParse(string s_, out ScreenPosition result_)
        {
            result_ = new ScreenPosition();
            try
            {
                string[] sA = s_.Split('\n');
                foreach (string ss in sA)
                {
                    string[] ssA = ss.Split('=');
                    if (ssA.Length == 2)
                    {
                        switch (ssA[0].Trim())
                        {
                            case "HorSupported":
                                // Only True, matched exactly after trimming, sets the flag.
                                // Anything else leaves it false.
                                result_.HorSupported = ((ssA[1].Trim() == bool.TrueString) ? true : false);
                                break;

                            case "VerSupported":
                                result_.VerSupported = ((ssA[1].Trim() == bool.TrueString) ? true : false);
                                break;

                            case "HorCurrent":
                                // int.Parse tolerates leading and trailing white space, so a value
                                // like " 5", or one ending in a carriage return, still parses. A
                                // non-number throws into the catch.
                                result_.HorCurrent = int.Parse(ssA[1]);
                                break;

                            case "VerCurrent":
                                result_.VerCurrent = int.Parse(ssA[1]);
                                break;
                        }
                    }
                }
                return true;
            }
            catch
            {
            }
            // Returned after any exception, including a null input string. result_ is left
            // non-null, holding the defaults plus any fields parsed before the failure.
            return false;

        }

        public static bool operator ==(ScreenPosition sp1_, ScreenPosition sp2_)
        {
            // Two nulls are equal, and null and non-null are not. Otherwise Equals compares the
            // fields.
            return object.ReferenceEquals(sp1_, null) ? object.ReferenceEquals(sp2_, null) : sp1_.Equals(sp2_);
        }

        public static bool operator !=(ScreenPosition sp1_, ScreenPosition sp2_)
        {
            return (sp1_ == sp2_) == false;
        }

    }

}
