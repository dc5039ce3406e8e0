/*
 * Describes a screen size as horizontal and vertical supported flags, each axis with maximum,
 * minimum and current integers. It gives that value equality, a combined hash and a line-based
 * text form. ToString writes "Name = value" lines in a fixed order, and TryParse accepts those
 * lines in any order, so text produced by one object rebuilds an equal object. The setting and
 * holder classes rely on CloneInfo to overwrite an existing instance and on == and != to compare
 * by value.
 */
using System;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;

#pragma warning disable 0660, 0661

namespace VELVIVEX.CLI.Aspect.DeviceTV2.Graphics.Shared
{
    [Serializable]
    public sealed class ScreenSize
    {
        //Explicitly declared access modifier for debugging
        private bool _HorSupported;
        private bool _VerSupported;
        private int _HorMax;
        private int _HorMin;
        private int _HorCurrent;
        private int _VerMax;
        private int _VerMin;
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

        public int HorMax
        {
            get { return (_HorMax); }
            set { _HorMax = value; }
        }

        public int HorMin
        {
            get { return (_HorMin); }
            set { _HorMin = value; }
        }

        public int HorCurrent
        {
            get { return (_HorCurrent); }
            set { _HorCurrent = value; }
        }

        public int VerMax
        {
            get { return (_VerMax); }
            set { _VerMax = value; }
        }

        public int VerMin
        {
            get { return (_VerMin); }
            set { _VerMin = value; }
        }

        public int VerCurrent
        {
            get { return (_VerCurrent); }
            set { _VerCurrent = value; }
        }

        public ScreenSize()
        {
            // All eight fields start at false or zero. TryParse builds on this object, so fields
            // absent from the text stay zero.
            _HorSupported = false;
            _VerSupported = false;
            _HorMax = 0;
            _HorMin = 0;
            _HorCurrent = 0;
            _VerMax = 0;
            _VerMin = 0;
            _VerCurrent = 0;
        }

        public ScreenSize(bool tHorSupported_, bool tVerSupported_, int tHorMax_, int tHorMin_, int tHorCurrent_,
            int tVerMax_, int tVerMin_, int tVerCurrent_)
        {
            _HorSupported = tHorSupported_;
            _VerSupported = tVerSupported_;
            _HorMax = tHorMax_;
            _HorMin = tHorMin_;
            _HorCurrent = tHorCurrent_;
            _VerMax = tVerMax_;
            _VerMin = tVerMin_;
            _VerCurrent = tVerCurrent_;
        }

        public ScreenSize(ScreenSize screenSize_)
        {
            CloneInfo(screenSize_);
        }

        /// <summary>
        /// Overwrites every field of this instance, so references to it see the copied values. A
        /// null argument throws a NullReferenceException to the caller.
        /// </summary>
        public void CloneInfo(ScreenSize screenSize_)
        {
            _HorSupported = screenSize_._HorSupported;
            _VerSupported = screenSize_._VerSupported;
            _HorCurrent = screenSize_._HorCurrent;
            _HorMax = screenSize_._HorMax;
            _HorMin = screenSize_._HorMin;
            _VerCurrent = screenSize_._VerCurrent;
            _VerMax = screenSize_._VerMax;
            _VerMin = screenSize_._VerMin;
        }

        public override bool Equals(object obj_)
        {
            // Rejects null and every other type before casting; after that, all eight fields must
            // match.
            if (obj_ == null || obj_.GetType() != typeof(ScreenSize))
            {
                return (false);
            }
            ScreenSize ss = (ScreenSize)obj_;
            return ((_HorSupported == ss._HorSupported) && (_VerSupported == ss._VerSupported) &&
                (_HorMax == ss._HorMax) && (_HorMin == ss._HorMin) && (_HorCurrent == ss._HorCurrent) &&
                (_VerMax == ss._VerMax) && (_VerMin == ss._VerMin) && (_VerCurrent == ss._VerCurrent));
        }

        public override int GetHashCode()
        {
            // Folds each field into the running hash as hash * 31 + field, starting from 17 and
            // letting overflow wrap. The flags add 1 for true and 0 for false, so HorSupported
            // true gives 17 * 31 + 1 = 528 at the first step. A change to any single field changes
            // the result, and equal objects give equal hashes.
            unchecked
            {
                int hash = 17;
                hash = hash * 31 + _HorSupported.GetHashCode();
                hash = hash * 31 + _VerSupported.GetHashCode();
                hash = hash * 31 + _HorMax;
                hash = hash * 31 + _HorMin;
                hash = hash * 31 + _HorCurrent;
                hash = hash * 31 + _VerMax;
                hash = hash * 31 + _VerMin;
                hash = hash * 31 + _VerCurrent;
                return hash;
            }
        }

        public override string ToString()
        {
            // The key names and the " = " separator here must match the case labels in TryParse,
            // or text will not read back into an equal object.
            return ("HorSupported = " + ((_HorSupported) ? bool.TrueString : bool.FalseString) + "\n" +
                "VerSupported = " + ((_VerSupported) ? bool.TrueString : bool.FalseString) + "\n" +
                "HorMax = " + _HorMax.ToString() + "\n" +
                "HorMin = " + _HorMin.ToString() + "\n" +
                "HorCurrent = " + _HorCurrent.ToString() + "\n" +
                "VerMax = " + _VerMax.ToString() + "\n" +
                "VerMin = " + _VerMin.ToString() + "\n" +
                "VerCurrent = " + _VerCurrent.ToString());
        }

        /// <summary>
        /// Each line is split on '=' and kept only if it has exactly two parts. Keys are trimmed
        /// and matched case-sensitively, and unknown keys are skipped. Example: the lines "HorMax =
        /// 1920" and "VerMax=1080" give HorMax 1920, VerMax 1080, every other field zero, and a
        /// result of true.
        /// </summary>
        public static bool TryParse(string s_, out ScreenSize result_)
        {
            result_ = new ScreenSize();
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
                                // Only the trimmed text True sets the flag; any other text leaves
                                // it false.
                                result_.HorSupported = ((ssA[1].Trim() == bool.TrueString) ? true : false);
                                break;

                            case "VerSupported":
                                result_.VerSupported = ((ssA[1].Trim() == bool.TrueString) ? true : false);
                                break;

                            case "HorMax":
                                // int.Parse allows surrounding white space, but it throws on
                                // non-numeric or out-of-range text, which ends parsing with false.
                                result_.HorMax = int.Parse(ssA[1]);
                                break;

                            case "HorMin":
                                result_.HorMin = int.Parse(ssA[1]);
                                break;

                            case "HorCurrent":
                                result_.HorCurrent = int.Parse(ssA[1]);
                                break;

                            case "VerMax":
                                result_.VerMax = int.Parse(ssA[1]);
                                break;

                            case "VerMin":
                                result_.VerMin = int.Parse(ssA[1]);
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
            // Reached only from the catch, for example with a null string. result_ still refers to
            // a ScreenSize holding whatever was parsed before the exception.
            return false;
        }

        public static bool operator ==(ScreenSize ss1_, ScreenSize ss2_)
        {
            // A null left side equals only a null right side. Otherwise Equals compares all
            // fields.
            return object.ReferenceEquals(ss1_, null) ? object.ReferenceEquals(ss2_, null) : ss1_.Equals(ss2_);
        }

        public static bool operator !=(ScreenSize ss1_, ScreenSize ss2_)
        {
            return (ss1_ == ss2_) == false;
        }

    }

}
