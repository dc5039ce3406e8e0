/*
 * Wraps several enum types in serializable structs that keep only the members their TryValidate
 * accepts, and reads those members back from text. A struct's constructor first puts a fallback
 * member in Value_, then passes the argument through the Value setter. The setter calls
 * TryValidating and GetClone, and silently drops any value TryValidate rejects, so the previous
 * value stays. TryParse turns a bare name or an ini-style "key=value" line into a member by
 * comparing it, ignoring case, with each accepted name, and reports failure through its bool
 * result instead of throwing. Equality and hashing look only at the wrapped enum value.
 */
using System;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Shared
{
    /// <summary>
    /// Marks the struct for runtime serialization, which stores only the private Value_ field.
    /// </summary>
    [global::System.Serializable]
    public struct Value_COPBQO : IValue<COPBQO>, IEquatable<COPBQO>
    {
        /// <summary>
        /// Backing store. Only the constructor and the Value setter write it, and the setter writes
        /// it only after TryValidate has accepted the new value.
        /// </summary>
        private COPBQO Value_;
        public override string ToString()
        {
            return Value_.ToString();
        }
        /// <summary>
        /// Value_ gets CusSelection before the setter runs, so a rejected argument leaves
        /// CusSelection in place. For example, new Value_COPBQO((COPBQO)99) yields CusSelection
        /// when 99 is none of the six members TryValidate lists.
        /// </summary>
        public Value_COPBQO(COPBQO value) { Value_ = COPBQO.CusSelection; Value = value; }
        public COPBQO Value
        {
            get { return Value_; }
            // A rejected value is dropped without an exception or a result, so the setter never
            // tells the caller whether the assignment took; call TryValidate first if that
            // matters. Because this is a struct, setting Value on a copy leaves the original
            // unchanged.
            set { if (TryValidating(value)) { Value_ = GetClone(value); } }
        }

        //convert string to enum 
        public static bool TryParse(string s, out COPBQO result)
        {
            // result is assigned up front because an out parameter must be set on every path, the
            // catch path included. On any failure the caller gets CusSelection along with false.
            result = COPBQO.CusSelection;

            // The try turns a null s, whose IndexOf call throws NullReferenceException, into a
            // plain false return with result still at its preset.
            try
            {
                // contained records whether any name matched. res cannot show that alone, because
                // its starting value CusSelection is itself a valid answer.
                bool contained = false;

                COPBQO res = COPBQO.CusSelection;

                // for ini support we need to extract right part after "="
                int equalIndex = s.IndexOf('=');
                // Only the text after the first '=' is kept. "Preset=HiQuality" gives equalIndex 6
                // and Substring(7) = "HiQuality". Nothing is trimmed, so "Preset = HiQuality"
                // leaves " HiQuality" with a leading space, which matches no name. Text without
                // '=' is compared unchanged.
                if (equalIndex >= 0)
                {
                    s = s.Substring(equalIndex + 1);
                }

                // String.Compare with ignoreCase true compares in the current culture without
                // regard to case, so "balanced" and "BALANCED" both match. These are independent
                // ifs rather than else-if, so a later match would overwrite res. Numeric text such
                // as "2" matches none of the names.
                if (String.Compare(COPBQO.Balanced.ToString(), s, true) == 0)
                {
                    contained = true;
                    res = COPBQO.Balanced;
                }
                if (String.Compare(COPBQO.CusSelection.ToString(), s, true) == 0)
                {
                    contained = true;
                    res = COPBQO.CusSelection;
                }
                if (String.Compare(COPBQO.HiPerformance.ToString(), s, true) == 0)
                {
                    contained = true;
                    res = COPBQO.HiPerformance;
                }
                if (String.Compare(COPBQO.HiQuality.ToString(), s, true) == 0)
                {
                    contained = true;
                    res = COPBQO.HiQuality;
                }
                if (String.Compare(COPBQO.OptPerformance.ToString(), s, true) == 0)
                {
                    contained = true;
                    res = COPBQO.OptPerformance;
                }
                if (String.Compare(COPBQO.OptQuality.ToString(), s, true) == 0)
                {
                    contained = true;
                    res = COPBQO.OptQuality;
                }


                // Only a matched name reaches the out parameter. An empty or unknown string falls
                // through to return false with result still CusSelection.
                if (contained == true)
                {
                    result = res;
                    return true;
                }
            }
            catch
            {
            }

            return false;
        }

        /// <summary>
        /// Instance form of the static TryParse. It neither reads nor changes this struct's current
        /// value.
        /// </summary>
        public bool TryParsing(string s, out COPBQO result)
        { return TryParse(s, out result); }
        /// <summary>
        /// Compares the wrapped value with a bare enum member, so a wrapper holding Balanced equals
        /// COPBQO.Balanced.
        /// </summary>
        public bool Equals(COPBQO other) { return Value_ == other; }
        /// <summary>
        /// Only another Value_COPBQO can compare equal here. A boxed COPBQO has a different runtime
        /// type, so this returns false for it even when the member is the same, while
        /// Equals(COPBQO) above would return true.
        /// </summary>
        public override bool Equals(object obj) { bool uf = false; if ((obj != null) && (this.GetType() == obj.GetType())) { COPBQO arg = ((Value_COPBQO)obj).Value_; uf = Equals(arg); } return uf; }
        /// <summary>
        /// The hash is the enum's underlying integer. It agrees with Equals, because equal wrappers
        /// hold the same member and so the same number.
        /// </summary>
        public override int GetHashCode() { return (int)Value_; }
        public static bool TryValidate(COPBQO value)
        {
            // Balanced skips the switch and returns true. Every other value goes through the
            // switch: the five listed members break out to true, and anything else, such as an
            // integer cast outside these six, reaches default and returns false.
            if (value != COPBQO.Balanced) switch (value)
                {
                    case COPBQO.CusSelection:
                    case COPBQO.HiPerformance:
                    case COPBQO.HiQuality:
                    case COPBQO.OptPerformance:
                    case COPBQO.OptQuality:
                        break;
                    default:
                        return false;
                }



            return true;
        }
        /// <summary>
        /// Instance form of TryValidate. The Value setter checks every assignment through it.
        /// </summary>
        public bool TryValidating(COPBQO value) { return TryValidate(value); }
        /// <summary>
        /// Returns its argument as it is. An enum is a value type, so the parameter is already an
        /// independent copy.
        /// </summary>
        public COPBQO GetClone(COPBQO value) { return value; }
    }
    /// <summary>
    /// Same wrapper pattern as above, accepting Off, App and On. Off is both the constructor
    /// fallback and the value TryParse reports on failure.
    /// </summary>
    [global::System.Serializable]
    public struct Value_OAO : IValue<OAO>, IEquatable<OAO>
    {
        /// <summary>
        /// Backing store. It is written only by the constructor and by the setter after validation.
        /// </summary>
        private OAO Value_;
        public override string ToString()
        {
            return Value_.ToString();
        }
        /// <summary>
        /// Value_ holds Off before the setter runs. If TryValidate rejects the argument, the
        /// wrapper keeps Off.
        /// </summary>
        public Value_OAO(OAO value) { Value_ = OAO.Off; Value = value; }
        public OAO Value
        {
            get { return Value_; }
            // A value outside Off, App and On is ignored silently, and the wrapper keeps whatever
            // it held before.
            set { if (TryValidating(value)) { Value_ = GetClone(value); } }
        }

        //convert string to enum 
        public static bool TryParse(string s, out OAO result)
        {
            // Preset for every failing path, the caught exception included. A caller that ignores
            // the bool return receives Off.
            result = OAO.Off;

            try
            {
                bool contained = false;

                OAO res = OAO.Off;

                // for ini support we need to extract right part after "="
                int equalIndex = s.IndexOf('=');
                // "Mode=On" gives equalIndex 4, and Substring(5) leaves "On". A second '=' stays
                // in the remainder, so "a=b=On" compares "b=On" and fails.
                if (equalIndex >= 0)
                {
                    s = s.Substring(equalIndex + 1);
                }

                // Each accepted name is tried in turn, ignoring case. A match sets contained, so
                // the final check can tell a real Off from the preset Off.
                if (String.Compare(OAO.Off.ToString(), s, true) == 0)
                {
                    contained = true;
                    res = OAO.Off;
                }
                if (String.Compare(OAO.App.ToString(), s, true) == 0)
                {
                    contained = true;
                    res = OAO.App;
                }
                if (String.Compare(OAO.On.ToString(), s, true) == 0)
                {
                    contained = true;
                    res = OAO.On;
                }


                // Without a match, result stays Off and the method returns false. That includes
                // the empty string, which equals none of the three names.
                if (contained == true)
                {
                    result = res;
                    return true;
                }
            }
            catch
            {
            }

            return false;
        }

        public bool TryParsing(string s, out OAO result)
        { return TryParse(s, out result); }
        public bool Equals(OAO other) { return Value_ == other; }
        /// <summary>
        /// Equal only to another Value_OAO holding the same member. Passing a boxed OAO returns
        /// false.
        /// </summary>
        public override bool Equals(object obj) { bool uf = false; if ((obj != null) && (this.GetType() == obj.GetType())) { OAO arg = ((Value_OAO)obj).Value_; uf = Equals(arg); } return uf; }
        public override int GetHashCode() { return (int)Value_; }
        public static bool TryValidate(OAO value)
        {
            // Each named member is checked directly. Any other number cast to OAO fails, so
            // neither the setter nor the constructor ever stores it.
            if (value != OAO.App && value != OAO.Off && value != OAO.On)
                return false;
            return true;
        }
        public bool TryValidating(OAO value) { return TryValidate(value); }
        public OAO GetClone(OAO value) { return value; }
    }
    /// <summary>
    /// Wrapper for QP that accepts QualityMode and PerformanceMode. QualityMode serves as both the
    /// constructor fallback and the failed-parse result.
    /// </summary>
    [global::System.Serializable]
    public struct Value_QP : IValue<QP>, IEquatable<QP>
    {
        private QP Value_;
        public override string ToString()
        {
            return Value_.ToString();
        }
        /// <summary>
        /// A rejected argument leaves the QualityMode preset in place, so the constructor always
        /// yields one of the two accepted members.
        /// </summary>
        public Value_QP(QP value) { Value_ = QP.QualityMode; Value = value; }
        public QP Value
        {
            get { return Value_; }
            // Assignments outside the two accepted members are discarded silently rather than
            // raising an error.
            set { if (TryValidating(value)) { Value_ = GetClone(value); } }
        }

        //convert string to enum 
        public static bool TryParse(string s, out QP result)
        {
            // Set before the try so that the out parameter is assigned even when the try block
            // throws.
            result = QP.QualityMode;

            try
            {
                bool contained = false;

                QP res = QP.QualityMode;

                // for ini support we need to extract right part after "="
                int equalIndex = s.IndexOf('=');
                // For "Profile=PerformanceMode", equalIndex is 7 and Substring(8) keeps
                // "PerformanceMode". A trailing space or newline left by an ini reader would
                // prevent a match.
                if (equalIndex >= 0)
                {
                    s = s.Substring(equalIndex + 1);
                }

                // The names are compared without regard to case, so "qualitymode" is accepted. The
                // full member name is needed: "Quality" alone does not match.
                if (String.Compare(QP.QualityMode.ToString(), s, true) == 0)
                {
                    contained = true;
                    res = QP.QualityMode;
                }
                if (String.Compare(QP.PerformanceMode.ToString(), s, true) == 0)
                {
                    contained = true;
                    res = QP.PerformanceMode;
                }


                // Only here does result take the matched member. Every other path returns false
                // with QualityMode.
                if (contained == true)
                {
                    result = res;
                    return true;
                }
            }
            catch
            {
            }

            return false;
        }

        public bool TryParsing(string s, out QP result)
        { return TryParse(s, out result); }
        public bool Equals(QP other) { return Value_ == other; }
        /// <summary>
        /// Equality requires the exact runtime type Value_QP, so a wrapper of another enum with the
        /// same underlying number is not equal.
        /// </summary>
        public override bool Equals(object obj) { bool uf = false; if ((obj != null) && (this.GetType() == obj.GetType())) { QP arg = ((Value_QP)obj).Value_; uf = Equals(arg); } return uf; }
        public override int GetHashCode() { return (int)Value_; }
        public static bool TryValidate(QP value)
        {
            // Only the two named members pass. This check is the sole guard on what the setter
            // stores.
            if (value != QP.PerformanceMode && value != QP.QualityMode)
                return false;
            return true;
        }
        public bool TryValidating(QP value) { return TryValidate(value); }
        public QP GetClone(QP value) { return value; }
    }
    /// <summary>
    /// Wrapper for APQ that accepts App, Performance and Quality. App is both the constructor
    /// fallback and the failed-parse result.
    /// </summary>
    [global::System.Serializable]
    public struct Value_APQ : IValue<APQ>, IEquatable<APQ>
    {
        private APQ Value_;
        public override string ToString()
        {
            return Value_.ToString();
        }
        /// <summary>
        /// Value_ holds App before the setter validates the argument. An unlisted value therefore
        /// leaves App.
        /// </summary>
        public Value_APQ(APQ value) { Value_ = APQ.App; Value = value; }
        public APQ Value
        {
            get { return Value_; }
            set { if (TryValidating(value)) { Value_ = GetClone(value); } }
        }

        //convert string to enum 
        public static bool TryParse(string s, out APQ result)
        {
            // Failure in any form, whether null input, an unknown name or an empty string, reports
            // App together with false.
            result = APQ.App;

            try
            {
                bool contained = false;

                APQ res = APQ.App;

                // for ini support we need to extract right part after "="
                int equalIndex = s.IndexOf('=');
                // The key part of an ini line is discarded, so "Texture=quality" becomes "quality"
                // and then matches Quality regardless of case.
                if (equalIndex >= 0)
                {
                    s = s.Substring(equalIndex + 1);
                }

                if (String.Compare(APQ.App.ToString(), s, true) == 0)
                {
                    contained = true;
                    res = APQ.App;
                }
                if (String.Compare(APQ.Performance.ToString(), s, true) == 0)
                {
                    contained = true;
                    res = APQ.Performance;
                }
                if (String.Compare(APQ.Quality.ToString(), s, true) == 0)
                {
                    contained = true;
                    res = APQ.Quality;
                }


                // The bool return, not result, is the only reliable signal of success, because App
                // is both the preset and a valid parse.
                if (contained == true)
                {
                    result = res;
                    return true;
                }
            }
            catch
            {
            }

            return false;
        }

        public bool TryParsing(string s, out APQ result)
        { return TryParse(s, out result); }
        public bool Equals(APQ other) { return Value_ == other; }
        public override bool Equals(object obj) { bool uf = false; if ((obj != null) && (this.GetType() == obj.GetType())) { APQ arg = ((Value_APQ)obj).Value_; uf = Equals(arg); } return uf; }
        public override int GetHashCode() { return (int)Value_; }
        public static bool TryValidate(APQ value)
        {
            // Rejects anything but the three named members, which keeps Value within App,
            // Performance and Quality.
            if (value != APQ.App && value != APQ.Performance && value != APQ.Quality)
                return false;
            return true;
        }
        public bool TryValidating(APQ value) { return TryValidate(value); }
        public APQ GetClone(APQ value) { return value; }
    }
    /// <summary>
    /// Wrapper for HQPH with four accepted members. The constructor falls back to HiQuality, while
    /// TryParse reports Quality on failure, so the two paths fall back to different members.
    /// </summary>
    [global::System.Serializable]
    public struct Value_HQPH : IValue<HQPH>, IEquatable<HQPH>
    {
        private HQPH Value_;
        public override string ToString()
        {
            return Value_.ToString();
        }
        /// <summary>
        /// A rejected argument leaves HiQuality, not the Quality that a failed TryParse returns.
        /// </summary>
        public Value_HQPH(HQPH value) { Value_ = HQPH.HiQuality; Value = value; }
        public HQPH Value
        {
            get { return Value_; }
            set { if (TryValidating(value)) { Value_ = GetClone(value); } }
        }

        //convert string to enum 
        public static bool TryParse(string s, out HQPH result)
        {
            // On failure the caller receives Quality. This differs from the constructor's
            // HiQuality fallback.
            result = HQPH.Quality;

            try
            {
                bool contained = false;

                HQPH res = HQPH.Quality;

                // for ini support we need to extract right part after "="
                int equalIndex = s.IndexOf('=');
                // "Level=HiPerformance" gives equalIndex 5, so Substring(6) keeps "HiPerformance"
                // for the comparisons below.
                if (equalIndex >= 0)
                {
                    s = s.Substring(equalIndex + 1);
                }

                // Matching compares whole names, so "Performance" matches only Performance and not
                // HiPerformance, and "hiperformance" matches HiPerformance because case is
                // ignored.
                if (String.Compare(HQPH.HiPerformance.ToString(), s, true) == 0)
                {
                    contained = true;
                    res = HQPH.HiPerformance;
                }
                if (String.Compare(HQPH.HiQuality.ToString(), s, true) == 0)
                {
                    contained = true;
                    res = HQPH.HiQuality;
                }
                if (String.Compare(HQPH.Performance.ToString(), s, true) == 0)
                {
                    contained = true;
                    res = HQPH.Performance;
                }
                if (String.Compare(HQPH.Quality.ToString(), s, true) == 0)
                {
                    contained = true;
                    res = HQPH.Quality;
                }


                // If no name matched, the method returns false with result still at Quality.
                if (contained == true)
                {
                    result = res;
                    return true;
                }
            }
            catch
            {
            }

            return false;
        }

        public bool TryParsing(string s, out HQPH result)
        { return TryParse(s, out result); }
        public bool Equals(HQPH other) { return Value_ == other; }
        public override bool Equals(object obj) { bool uf = false; if ((obj != null) && (this.GetType() == obj.GetType())) { HQPH arg = ((Value_HQPH)obj).Value_; uf = Equals(arg); } return uf; }
        public override int GetHashCode() { return (int)Value_; }
        public static bool TryValidate(HQPH value)
        {
            // All four members are spelled out. Any other value fails, and the setter then keeps
            // the previous one.
            if (value != HQPH.HiPerformance && value != HQPH.HiQuality && value != HQPH.Performance && value != HQPH.Quality)
                return false;
            return true;
        }
        public bool TryValidating(HQPH value) { return TryValidate(value); }
        public HQPH GetClone(HQPH value) { return value; }
    }
    /// <summary>
    /// Wrapper for OPQO that accepts AppPerformance, AppQuality, Off and On, with Off as both the
    /// constructor fallback and the failed-parse result.
    /// </summary>
    [global::System.Serializable]
    public struct Value_OPQO : IValue<OPQO>, IEquatable<OPQO>
    {
        private OPQO Value_;
        public override string ToString()
        {
            return Value_.ToString();
        }
        /// <summary>
        /// Value_ holds Off before validation, so an invalid argument yields Off.
        /// </summary>
        public Value_OPQO(OPQO value) { Value_ = OPQO.Off; Value = value; }
        public OPQO Value
        {
            get { return Value_; }
            set { if (TryValidating(value)) { Value_ = GetClone(value); } }
        }

        //convert string to enum 
        public static bool TryParse(string s, out OPQO result)
        {
            // Off is reported on every failing path, and the bool return says whether it was
            // actually parsed.
            result = OPQO.Off;

            try
            {
                bool contained = false;

                OPQO res = OPQO.Off;

                // for ini support we need to extract right part after "="
                int equalIndex = s.IndexOf('=');
                // The text after the first '=' is compared as it stands, so "Opt=AppQuality"
                // yields "AppQuality", while "Opt= AppQuality" fails on the space.
                if (equalIndex >= 0)
                {
                    s = s.Substring(equalIndex + 1);
                }

                // The compound names must be matched whole: "App" alone matches neither
                // AppPerformance nor AppQuality.
                if (String.Compare(OPQO.AppPerformance.ToString(), s, true) == 0)
                {
                    contained = true;
                    res = OPQO.AppPerformance;
                }
                if (String.Compare(OPQO.AppQuality.ToString(), s, true) == 0)
                {
                    contained = true;
                    res = OPQO.AppQuality;
                }
                if (String.Compare(OPQO.Off.ToString(), s, true) == 0)
                {
                    contained = true;
                    res = OPQO.Off;
                }
                if (String.Compare(OPQO.On.ToString(), s, true) == 0)
                {
                    contained = true;
                    res = OPQO.On;
                }


                // result changes only when one of the four names matched.
                if (contained == true)
                {
                    result = res;
                    return true;
                }
            }
            catch
            {
            }

            return false;
        }

        public bool TryParsing(string s, out OPQO result)
        { return TryParse(s, out result); }
        public bool Equals(OPQO other) { return Value_ == other; }
        public override bool Equals(object obj) { bool uf = false; if ((obj != null) && (this.GetType() == obj.GetType())) { OPQO arg = ((Value_OPQO)obj).Value_; uf = Equals(arg); } return uf; }
        public override int GetHashCode() { return (int)Value_; }
        public static bool TryValidate(OPQO value)
        {
            // Values outside the four members fail, and the Value setter then ignores them.
            if (value != OPQO.AppPerformance && value != OPQO.AppQuality && value != OPQO.Off && value != OPQO.On)
                return false;
            return true;
        }
        public bool TryValidating(OPQO value) { return TryValidate(value); }
        public OPQO GetClone(OPQO value) { return value; }
    }
    /// <summary>
    /// Wrapper for OA that accepts App and Off. The constructor falls back to Off, while TryParse
    /// reports App on failure.
    /// </summary>
    [global::System.Serializable]
    public struct Value_OA : IValue<OA>, IEquatable<OA>
    {
        private OA Value_;
        public override string ToString()
        {
            return Value_.ToString();
        }
        /// <summary>
        /// A rejected argument leaves Off in place, whereas a failed TryParse hands back App.
        /// </summary>
        public Value_OA(OA value) { Value_ = OA.Off; Value = value; }
        public OA Value
        {
            get { return Value_; }
            set { if (TryValidating(value)) { Value_ = GetClone(value); } }
        }

        //convert string to enum 
        public static bool TryParse(string s, out OA result)
        {
            // The failure value here is App, the other of the two accepted members from the
            // constructor's fallback.
            result = OA.App;

            try
            {
                bool contained = false;

                OA res = OA.App;

                // for ini support we need to extract right part after "="
                int equalIndex = s.IndexOf('=');
                // "Sync=off" gives equalIndex 4, and Substring(5) leaves "off", which matches Off
                // when case is ignored.
                if (equalIndex >= 0)
                {
                    s = s.Substring(equalIndex + 1);
                }

                if (String.Compare(OA.App.ToString(), s, true) == 0)
                {
                    contained = true;
                    res = OA.App;
                }
                if (String.Compare(OA.Off.ToString(), s, true) == 0)
                {
                    contained = true;
                    res = OA.Off;
                }


                // Because App is the preset, a false return and a successful parse of "App" both
                // leave result as App; only the bool tells them apart.
                if (contained == true)
                {
                    result = res;
                    return true;
                }
            }
            catch
            {
            }

            return false;
        }

        public bool TryParsing(string s, out OA result)
        { return TryParse(s, out result); }
        public bool Equals(OA other) { return Value_ == other; }
        public override bool Equals(object obj) { bool uf = false; if ((obj != null) && (this.GetType() == obj.GetType())) { OA arg = ((Value_OA)obj).Value_; uf = Equals(arg); } return uf; }
        public override int GetHashCode() { return (int)Value_; }
        public static bool TryValidate(OA value)
        {
            // Just two members pass, and any other value cast to OA is rejected.
            if (value != OA.App && value != OA.Off)
                return false;
            return true;
        }
        public bool TryValidating(OA value) { return TryValidate(value); }
        public OA GetClone(OA value) { return value; }
    }
    /// <summary>
    /// Wrapper for DEE that accepts Disable, Enable and Enable2, with Disable as both the
    /// constructor fallback and the failed-parse result.
    /// </summary>
    [global::System.Serializable]
    public struct Value_DEE : IValue<DEE>, IEquatable<DEE>
    {
        private DEE Value_;
        public override string ToString()
        {
            return Value_.ToString();
        }
        /// <summary>
        /// Value_ holds Disable first, so an argument outside the three members leaves Disable.
        /// </summary>
        public Value_DEE(DEE value) { Value_ = DEE.Disable; Value = value; }
        public DEE Value
        {
            get { return Value_; }
            set { if (TryValidating(value)) { Value_ = GetClone(value); } }
        }

        //convert string to enum 
        public static bool TryParse(string s, out DEE result)
        {
            // Disable is returned alongside false on every failing path.
            result = DEE.Disable;

            try
            {
                bool contained = false;

                DEE res = DEE.Disable;

                // for ini support we need to extract right part after "="
                int equalIndex = s.IndexOf('=');
                // For "Feature=Enable2", equalIndex is 7, and Substring(8) keeps "Enable2".
                if (equalIndex >= 0)
                {
                    s = s.Substring(equalIndex + 1);
                }

                // The comparisons cover whole strings, so "Enable" and "Enable2" cannot be
                // confused: "Enable2" matches only the third check.
                if (String.Compare(DEE.Disable.ToString(), s, true) == 0)
                {
                    contained = true;
                    res = DEE.Disable;
                }
                if (String.Compare(DEE.Enable.ToString(), s, true) == 0)
                {
                    contained = true;
                    res = DEE.Enable;
                }
                if (String.Compare(DEE.Enable2.ToString(), s, true) == 0)
                {
                    contained = true;
                    res = DEE.Enable2;
                }


                // Only a successful match sets result from res. Otherwise Disable stays.
                if (contained == true)
                {
                    result = res;
                    return true;
                }
            }
            catch
            {
            }

            return false;
        }

        public bool TryParsing(string s, out DEE result)
        { return TryParse(s, out result); }
        public bool Equals(DEE other) { return Value_ == other; }
        public override bool Equals(object obj) { bool uf = false; if ((obj != null) && (this.GetType() == obj.GetType())) { DEE arg = ((Value_DEE)obj).Value_; uf = Equals(arg); } return uf; }
        public override int GetHashCode() { return (int)Value_; }
        public static bool TryValidate(DEE value)
        {
            // The three named members pass, and everything else is refused by the setter.
            if (value != DEE.Disable && value != DEE.Enable && value != DEE.Enable2)
                return false;
            return true;
        }
        public bool TryValidating(DEE value) { return TryValidate(value); }
        public DEE GetClone(DEE value) { return value; }
    }
    /// <summary>
    /// Wrapper for EO that accepts Ordered and ErrorDiffusion. The constructor falls back to
    /// ErrorDiffusion, while TryParse reports Ordered on failure.
    /// </summary>
    [global::System.Serializable]
    public struct Value_EO : IValue<EO>, IEquatable<EO>
    {
        private EO Value_;
        public override string ToString()
        {
            return Value_.ToString();
        }
        /// <summary>
        /// A rejected argument keeps ErrorDiffusion, not the Ordered that a failed parse yields.
        /// </summary>
        public Value_EO(EO value) { Value_ = EO.ErrorDiffusion; Value = value; }
        public EO Value
        {
            get { return Value_; }
            set { if (TryValidating(value)) { Value_ = GetClone(value); } }
        }

        //convert string to enum 
        public static bool TryParse(string s, out EO result)
        {
            // Ordered is the failure value here, the other of the two accepted members from the
            // constructor's fallback.
            result = EO.Ordered;

            try
            {
                bool contained = false;

                EO res = EO.Ordered;

                // for ini support we need to extract right part after "="
                int equalIndex = s.IndexOf('=');
                // "Dither=errordiffusion" gives equalIndex 6, and Substring(7) leaves
                // "errordiffusion", which matches ErrorDiffusion regardless of case.
                if (equalIndex >= 0)
                {
                    s = s.Substring(equalIndex + 1);
                }

                if (String.Compare(EO.Ordered.ToString(), s, true) == 0)
                {
                    contained = true;
                    res = EO.Ordered;
                }
                if (String.Compare(EO.ErrorDiffusion.ToString(), s, true) == 0)
                {
                    contained = true;
                    res = EO.ErrorDiffusion;
                }


                // A false return leaves result at Ordered, so callers must check the bool before
                // trusting result.
                if (contained == true)
                {
                    result = res;
                    return true;
                }
            }
            catch
            {
            }

            return false;
        }

        public bool TryParsing(string s, out EO result)
        { return TryParse(s, out result); }
        public bool Equals(EO other) { return Value_ == other; }
        public override bool Equals(object obj) { bool uf = false; if ((obj != null) && (this.GetType() == obj.GetType())) { EO arg = ((Value_EO)obj).Value_; uf = Equals(arg); } return uf; }
        public override int GetHashCode() { return (int)Value_; }
        public static bool TryValidate(EO value)
        {
            // Only the two named members pass validation.
            if (value != EO.Ordered && value != EO.ErrorDiffusion)
                return false;
            return true;
        }
        public bool TryValidating(EO value) { return TryValidate(value); }
        public EO GetClone(EO value) { return value; }
    }
    /// <summary>
    /// Wrapper for ZF that accepts Off and On. The constructor seeds default(ZF), the enum's zero
    /// value, while TryParse reports Off on failure.
    /// </summary>
    [global::System.Serializable]
    public struct Value_ZF : IValue<ZF>, IEquatable<ZF>
    {
        private ZF Value_;
        public override string ToString()
        {
            return Value_.ToString();
        }
        /// <summary>
        /// default(ZF) is the zero value of the enum. It is what remains when the argument fails
        /// TryValidate, because the setter then writes nothing.
        /// </summary>
        public Value_ZF(ZF value) { Value_ = default(ZF); Value = value; }
        public ZF Value
        {
            get { return Value_; }
            set { if (TryValidating(value)) { Value_ = GetClone(value); } }
        }

        //convert string to enum 
        public static bool TryParse(string s, out ZF result)
        {
            // Off is reported with false on any failure, null input included.
            result = ZF.Off;

            try
            {
                bool contained = false;

                ZF res = ZF.Off;

                // for ini support we need to extract right part after "="
                int equalIndex = s.IndexOf('=');
                // "ZF=on" gives equalIndex 2, and Substring(3) leaves "on", which matches On when
                // case is ignored.
                if (equalIndex >= 0)
                {
                    s = s.Substring(equalIndex + 1);
                }

                if (String.Compare(ZF.Off.ToString(), s, true) == 0)
                {
                    contained = true;
                    res = ZF.Off;
                }
                if (String.Compare(ZF.On.ToString(), s, true) == 0)
                {
                    contained = true;
                    res = ZF.On;
                }


                // result takes the matched member only when contained is true.
                if (contained == true)
                {
                    result = res;
                    return true;
                }
            }
            catch
            {
            }

            return false;
        }

        public bool TryParsing(string s, out ZF result)
        { return TryParse(s, out result); }
        public bool Equals(ZF other) { return Value_ == other; }
        public override bool Equals(object obj) { bool uf = false; if ((obj != null) && (this.GetType() == obj.GetType())) { ZF arg = ((Value_ZF)obj).Value_; uf = Equals(arg); } return uf; }
        public override int GetHashCode() { return (int)Value_; }
        public static bool TryValidate(ZF value)
        {
            // Values other than Off and On fail, and the setter keeps the previous value.
            if (value != ZF.Off && value != ZF.On)
                return false;
            return true;
        }
        public bool TryValidating(ZF value) { return TryValidate(value); }
        public ZF GetClone(ZF value) { return value; }
    }
    /// <summary>
    /// Wrapper for AAAMethod, under the name Value_AAA, that accepts SuperSample and MultiSample.
    /// SuperSample is both the constructor fallback and the failed-parse result.
    /// </summary>
    [global::System.Serializable]
    public struct Value_AAA : IValue<AAAMethod>, IEquatable<AAAMethod>
    {
        private AAAMethod Value_;
        public override string ToString()
        {
            return Value_.ToString();
        }
        /// <summary>
        /// The argument is validated through the setter, and SuperSample remains if it is rejected.
        /// </summary>
        public Value_AAA(AAAMethod value) { Value_ = AAAMethod.SuperSample; Value = value; }
        public AAAMethod Value
        {
            get { return Value_; }
            set { if (TryValidating(value)) { Value_ = GetClone(value); } }
        }

        //convert string to enum 
        public static bool TryParse(string s, out AAAMethod result)
        {
            // SuperSample is handed back with false whenever parsing fails.
            result = AAAMethod.SuperSample;

            try
            {
                bool contained = false;

                AAAMethod res = AAAMethod.SuperSample;

                // for ini support we need to extract right part after "="
                int equalIndex = s.IndexOf('=');
                // "Method=MultiSample" gives equalIndex 6, and Substring(7) keeps "MultiSample".
                if (equalIndex >= 0)
                {
                    s = s.Substring(equalIndex + 1);
                }

                // The text is compared with the member names of AAAMethod, not with the wrapper's
                // own name, so "AAA" matches nothing.
                if (String.Compare(AAAMethod.SuperSample.ToString(), s, true) == 0)
                {
                    contained = true;
                    res = AAAMethod.SuperSample;
                }
                if (String.Compare(AAAMethod.MultiSample.ToString(), s, true) == 0)
                {
                    contained = true;
                    res = AAAMethod.MultiSample;
                }


                if (contained == true)
                {
                    result = res;
                    return true;
                }
            }
            catch
            {
            }

            return false;
        }

        public bool TryParsing(string s, out AAAMethod result)
        { return TryParse(s, out result); }
        public bool Equals(AAAMethod other) { return Value_ == other; }
        /// <summary>
        /// The cast is to Value_AAA, the wrapper type, to read its Value_. A boxed AAAMethod fails
        /// the type test first and returns false.
        /// </summary>
        public override bool Equals(object obj) { bool uf = false; if ((obj != null) && (this.GetType() == obj.GetType())) { AAAMethod arg = ((Value_AAA)obj).Value_; uf = Equals(arg); } return uf; }
        public override int GetHashCode() { return (int)Value_; }
        public static bool TryValidate(AAAMethod value)
        {
            // Only SuperSample and MultiSample pass.
            if (value != AAAMethod.SuperSample && value != AAAMethod.MultiSample)
                return false;
            return true;
        }
        public bool TryValidating(AAAMethod value) { return TryValidate(value); }
        public AAAMethod GetClone(AAAMethod value) { return value; }
    }
    /// <summary>
    /// Wrapper for SSAAA that accepts Disabled, Performance and Quality. The constructor seeds
    /// default(SSAAA), while TryParse reports Quality on failure.
    /// </summary>
    [global::System.Serializable]
    public struct Value_SSAAA : IValue<SSAAA>, IEquatable<SSAAA>
    {
        private SSAAA Value_;
        public override string ToString()
        {
            return Value_.ToString();
        }
        /// <summary>
        /// The enum's zero value, default(SSAAA), remains if the argument fails validation.
        /// </summary>
        public Value_SSAAA(SSAAA value) { Value_ = default(SSAAA); Value = value; }
        public SSAAA Value
        {
            get { return Value_; }
            set { if (TryValidating(value)) { Value_ = GetClone(value); } }
        }

        //convert string to enum 
        public static bool TryParse(string s, out SSAAA result)
        {
            // Quality is the failure value, so a false return still leaves a valid member in
            // result.
            result = SSAAA.Quality;

            try
            {
                bool contained = false;

                SSAAA res = SSAAA.Quality;

                // for ini support we need to extract right part after "="
                int equalIndex = s.IndexOf('=');
                // "SS=performance" gives equalIndex 2, and Substring(3) leaves "performance",
                // which matches Performance.
                if (equalIndex >= 0)
                {
                    s = s.Substring(equalIndex + 1);
                }

                if (String.Compare(SSAAA.Disabled.ToString(), s, true) == 0)
                {
                    contained = true;
                    res = SSAAA.Disabled;
                }
                if (String.Compare(SSAAA.Performance.ToString(), s, true) == 0)
                {
                    contained = true;
                    res = SSAAA.Performance;
                }
                if (String.Compare(SSAAA.Quality.ToString(), s, true) == 0)
                {
                    contained = true;
                    res = SSAAA.Quality;
                }


                // Only a matched name overwrites the Quality preset.
                if (contained == true)
                {
                    result = res;
                    return true;
                }
            }
            catch
            {
            }

            return false;
        }

        public bool TryParsing(string s, out SSAAA result)
        { return TryParse(s, out result); }
        public bool Equals(SSAAA other) { return Value_ == other; }
        public override bool Equals(object obj) { bool uf = false; if ((obj != null) && (this.GetType() == obj.GetType())) { SSAAA arg = ((Value_SSAAA)obj).Value_; uf = Equals(arg); } return uf; }
        public override int GetHashCode() { return (int)Value_; }
        public static bool TryValidate(SSAAA value)
        {
            // Values outside Disabled, Performance and Quality fail, and the setter ignores them.
            if (value != SSAAA.Disabled && value != SSAAA.Performance && value != SSAAA.Quality)
                return false;
            return true;
        }
        public bool TryValidating(SSAAA value) { return TryValidate(value); }
        public SSAAA GetClone(SSAAA value) { return value; }
    }
    /// <summary>
    /// Wrapper for MSAAA with five accepted members, using Smoothest as both the constructor
    /// fallback and the failed-parse result.
    /// </summary>
    [global::System.Serializable]
    public struct Value_MSAAA : IValue<MSAAA>, IEquatable<MSAAA>
    {
        private MSAAA Value_;
        public override string ToString()
        {
            return Value_.ToString();
        }
        /// <summary>
        /// Value_ holds Smoothest before validation, so an invalid argument yields Smoothest.
        /// </summary>
        public Value_MSAAA(MSAAA value) { Value_ = MSAAA.Smoothest; Value = value; }
        public MSAAA Value
        {
            get { return Value_; }
            set { if (TryValidating(value)) { Value_ = GetClone(value); } }
        }

        //convert string to enum 
        public static bool TryParse(string s, out MSAAA result)
        {
            // Smoothest is returned with false on any failure.
            result = MSAAA.Smoothest;

            try
            {
                bool contained = false;

                MSAAA res = MSAAA.Smoothest;

                // for ini support we need to extract right part after "="
                int equalIndex = s.IndexOf('=');
                // For "MS=Sharper", equalIndex is 2, and Substring(3) keeps "Sharper".
                if (equalIndex >= 0)
                {
                    s = s.Substring(equalIndex + 1);
                }

                // Whole-name comparison keeps similar names apart: "Smoother" does not match
                // Smoothest, and "Sharp" matches neither Sharper nor Sharpest.
                if (String.Compare(MSAAA.Disabled.ToString(), s, true) == 0)
                {
                    contained = true;
                    res = MSAAA.Disabled;
                }
                if (String.Compare(MSAAA.Smoothest.ToString(), s, true) == 0)
                {
                    contained = true;
                    res = MSAAA.Smoothest;
                }
                if (String.Compare(MSAAA.Smoother.ToString(), s, true) == 0)
                {
                    contained = true;
                    res = MSAAA.Smoother;
                }
                if (String.Compare(MSAAA.Sharper.ToString(), s, true) == 0)
                {
                    contained = true;
                    res = MSAAA.Sharper;
                }
                if (String.Compare(MSAAA.Sharpest.ToString(), s, true) == 0)
                {
                    contained = true;
                    res = MSAAA.Sharpest;
                }


                // When none of the five names matched, result stays Smoothest and the method
                // returns false.
                if (contained == true)
                {
                    result = res;
                    return true;
                }
            }
            catch
            {
            }

            return false;
        }

        public bool TryParsing(string s, out MSAAA result)
        { return TryParse(s, out result); }
        public bool Equals(MSAAA other) { return Value_ == other; }
        public override bool Equals(object obj) { bool uf = false; if ((obj != null) && (this.GetType() == obj.GetType())) { MSAAA arg = ((Value_MSAAA)obj).Value_; uf = Equals(arg); } return uf; }
        public override int GetHashCode() { return (int)Value_; }
        public static bool TryValidate(MSAAA value)
        {
            // All five members are listed, and every other value fails validation.
            if (value != MSAAA.Disabled && value != MSAAA.Smoothest && value != MSAAA.Smoother && value != MSAAA.Sharper && value != MSAAA.Sharpest)
                return false;
            return true;
        }
        public bool TryValidating(MSAAA value) { return TryValidate(value); }
        public MSAAA GetClone(MSAAA value) { return value; }
    }
    /// <summary>
    /// Wrapper for AAMode that accepts MS and SS, with MS as both the constructor fallback and the
    /// failed-parse result.
    /// </summary>
    [global::System.Serializable]
    public struct Value_AAMode : IValue<AAMode>, IEquatable<AAMode>
    {
        private AAMode Value_;
        public override string ToString()
        {
            return Value_.ToString();
        }
        /// <summary>
        /// A rejected argument leaves MS in place.
        /// </summary>
        public Value_AAMode(AAMode value) { Value_ = AAMode.MS; Value = value; }
        public AAMode Value
        {
            get { return Value_; }
            set { if (TryValidating(value)) { Value_ = GetClone(value); } }
        }

        //convert string to enum 
        public static bool TryParse(string s, out AAMode result)
        {
            // MS is handed back together with false on every failing path.
            result = AAMode.MS;

            try
            {
                bool contained = false;

                AAMode res = AAMode.MS;

                // for ini support we need to extract right part after "="
                int equalIndex = s.IndexOf('=');
                // "Mode=ss" gives equalIndex 4, and Substring(5) leaves "ss", which matches SS
                // when case is ignored.
                if (equalIndex >= 0)
                {
                    s = s.Substring(equalIndex + 1);
                }

                if (String.Compare(AAMode.MS.ToString(), s, true) == 0)
                {
                    contained = true;
                    res = AAMode.MS;
                }
                if (String.Compare(AAMode.SS.ToString(), s, true) == 0)
                {
                    contained = true;
                    res = AAMode.SS;
                }


                // result changes only after one of the two names matched.
                if (contained == true)
                {
                    result = res;
                    return true;
                }
            }
            catch
            {
            }

            return false;
        }

        public bool TryParsing(string s, out AAMode result)
        { return TryParse(s, out result); }
        public bool Equals(AAMode other) { return Value_ == other; }
        public override bool Equals(object obj) { bool uf = false; if ((obj != null) && (this.GetType() == obj.GetType())) { AAMode arg = ((Value_AAMode)obj).Value_; uf = Equals(arg); } return uf; }
        public override int GetHashCode() { return (int)Value_; }
        public static bool TryValidate(AAMode value)
        {
            // Only MS and SS pass, so the setter never stores any other value.
            if (value != AAMode.MS && value != AAMode.SS)
                return false;
            return true;
        }
        public bool TryValidating(AAMode value) { return TryValidate(value); }
        public AAMode GetClone(AAMode value) { return value; }
    }
    /// <summary>
    /// Wrapper for EQAA_CoverageSamples that accepts None and Enhance. None is both the constructor
    /// fallback and the failed-parse result.
    /// </summary>
    [global::System.Serializable]
    public struct Value_EQAA_CoverageSamples : IValue<EQAA_CoverageSamples>, IEquatable<EQAA_CoverageSamples>
    {
        private EQAA_CoverageSamples Value_;
        public override string ToString()
        {
            return Value_.ToString();
        }
        /// <summary>
        /// Value_ holds None before validation, so an invalid argument yields None.
        /// </summary>
        public Value_EQAA_CoverageSamples(EQAA_CoverageSamples value) { Value_ = EQAA_CoverageSamples.None; Value = value; }
        public EQAA_CoverageSamples Value
        {
            get { return Value_; }
            set { if (TryValidating(value)) { Value_ = GetClone(value); } }
        }

        //convert string to enum 
        public static bool TryParse(string s, out EQAA_CoverageSamples result)
        {
            // None is reported with false on failure, and None is also a valid parse of "None", so
            // only the bool distinguishes the two.
            result = EQAA_CoverageSamples.None;

            try
            {
                bool contained = false;

                EQAA_CoverageSamples res = EQAA_CoverageSamples.None;

                // for ini support we need to extract right part after "="
                int equalIndex = s.IndexOf('=');
                // "Samples=enhance" gives equalIndex 7, and Substring(8) leaves "enhance", which
                // matches Enhance.
                if (equalIndex >= 0)
                {
                    s = s.Substring(equalIndex + 1);
                }

                if (String.Compare(EQAA_CoverageSamples.None.ToString(), s, true) == 0)
                {
                    contained = true;
                    res = EQAA_CoverageSamples.None;
                }
                if (String.Compare(EQAA_CoverageSamples.Enhance.ToString(), s, true) == 0)
                {
                    contained = true;
                    res = EQAA_CoverageSamples.Enhance;
                }


                // Only a matched name reaches result.
                if (contained == true)
                {
                    result = res;
                    return true;
                }
            }
            catch
            {
            }

            return false;
        }

        public bool TryParsing(string s, out EQAA_CoverageSamples result)
        { return TryParse(s, out result); }
        public bool Equals(EQAA_CoverageSamples other) { return Value_ == other; }
        /// <summary>
        /// Equal only to another Value_EQAA_CoverageSamples holding the same member. A boxed enum
        /// returns false.
        /// </summary>
        public override bool Equals(object obj) { bool uf = false; if ((obj != null) && (this.GetType() == obj.GetType())) { EQAA_CoverageSamples arg = ((Value_EQAA_CoverageSamples)obj).Value_; uf = Equals(arg); } return uf; }
        public override int GetHashCode() { return (int)Value_; }
        public static bool TryValidate(EQAA_CoverageSamples value)
        {
            // Values outside Enhance and None are rejected, and the setter keeps the previous
            // value.
            if (value != EQAA_CoverageSamples.Enhance && value != EQAA_CoverageSamples.None)
                return false;
            return true;
        }
        public bool TryValidating(EQAA_CoverageSamples value) { return TryValidate(value); }
        public EQAA_CoverageSamples GetClone(EQAA_CoverageSamples value) { return value; }
    }
}
