/*
 * Six value wrappers, one per monitor setting type, all built the same way. Each struct holds one
 * instance of its setting and makes a new copy on every assignment through GetClone. Text,
 * equality and hashing are left to the held instance. Parsing calls TryParse on a freshly made
 * default instance. The instance TryValidating only forwards to the static TryValidate, so a check
 * made through a wrapper and a check made through the type always give the same answer.
 */
using System;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.DeviceCRT.Graphics.Shared
{
    // The value wrappers (IValue) of the monitor's settings, which the controls and the Secured holders
    // of CRT.cs name: each keeps a copy of its value, parses the text its type writes and takes every value.

    [Serializable]
    public struct Value_MonitorInfo : IValue<MonitorInfo>, IEquatable<MonitorInfo>
    {
        /// <summary>
        /// The held setting; the struct declares no constructor, so this stays the setting type's
        /// default until Value is first assigned.
        /// </summary>
        private MonitorInfo Value_;

        /// <summary>
        /// The setter stores a new instance built from the argument, so the caller's object is not
        /// the one kept; the getter hands back the kept instance itself, without copying it.
        /// </summary>
        public MonitorInfo Value { get { return Value_; } set { Value_ = GetClone(value); } }
        public override string ToString() { return Value_.ToString(); }
        /// <summary>
        /// A fresh default MonitorInfo is made only to reach TryParse; the held Value_ is neither
        /// read nor changed, so parsing never alters the wrapper, and both result and the return
        /// value come from TryParse alone.
        /// </summary>
        public bool TryParsing(string s, out MonitorInfo result) { return new MonitorInfo().TryParse(s, out result); }
        /// <summary>
        /// Compares the held setting with a bare setting, not with another wrapper, using the
        /// setting's own Equals.
        /// </summary>
        public bool Equals(MonitorInfo other) { return Value_.Equals(other); }
        /// <summary>
        /// Hashes the held setting, so the hash follows the same value that Equals compares.
        /// </summary>
        public override int GetHashCode() { return Value_.GetHashCode(); }
        public static bool TryValidate(MonitorInfo value) { return true; }
        public bool TryValidating(MonitorInfo value) { return TryValidate(value); }
        /// <summary>
        /// Builds the copy through the setting's copy constructor; the Value setter routes every
        /// assignment through here.
        /// </summary>
        public MonitorInfo GetClone(MonitorInfo value) { return new MonitorInfo(value); }
    }

    /// <summary>
    /// Same pattern as Value_MonitorInfo, for MonitorAttr: copy on set, parse through a default
    /// MonitorAttr, equality and hash from the held value.
    /// </summary>
    [Serializable]
    public struct Value_MonitorAttr : IValue<MonitorAttr>, IEquatable<MonitorAttr>
    {
        private MonitorAttr Value_;

        public MonitorAttr Value { get { return Value_; } set { Value_ = GetClone(value); } }
        public override string ToString() { return Value_.ToString(); }
        public bool TryParsing(string s, out MonitorAttr result) { return new MonitorAttr().TryParse(s, out result); }
        public bool Equals(MonitorAttr other) { return Value_.Equals(other); }
        public override int GetHashCode() { return Value_.GetHashCode(); }
        public static bool TryValidate(MonitorAttr value) { return true; }
        public bool TryValidating(MonitorAttr value) { return TryValidate(value); }
        public MonitorAttr GetClone(MonitorAttr value) { return new MonitorAttr(value); }
    }

    /// <summary>
    /// Same pattern for the screen position: copy on set, parse through a default ScreenPosition.
    /// </summary>
    [Serializable]
    public struct Value_ScreenPosition : IValue<ScreenPosition>, IEquatable<ScreenPosition>
    {
        private ScreenPosition Value_;

        public ScreenPosition Value { get { return Value_; } set { Value_ = GetClone(value); } }
        public override string ToString() { return Value_.ToString(); }
        public bool TryParsing(string s, out ScreenPosition result) { return new ScreenPosition().TryParse(s, out result); }
        public bool Equals(ScreenPosition other) { return Value_.Equals(other); }
        public override int GetHashCode() { return Value_.GetHashCode(); }
        public static bool TryValidate(ScreenPosition value) { return true; }
        public bool TryValidating(ScreenPosition value) { return TryValidate(value); }
        public ScreenPosition GetClone(ScreenPosition value) { return new ScreenPosition(value); }
    }

    /// <summary>
    /// Same pattern for the screen size, with ScreenSize's copy constructor and TryParse.
    /// </summary>
    [Serializable]
    public struct Value_ScreenSize : IValue<ScreenSize>, IEquatable<ScreenSize>
    {
        private ScreenSize Value_;

        public ScreenSize Value { get { return Value_; } set { Value_ = GetClone(value); } }
        public override string ToString() { return Value_.ToString(); }
        public bool TryParsing(string s, out ScreenSize result) { return new ScreenSize().TryParse(s, out result); }
        public bool Equals(ScreenSize other) { return Value_.Equals(other); }
        public override int GetHashCode() { return Value_.GetHashCode(); }
        public static bool TryValidate(ScreenSize value) { return true; }
        public bool TryValidating(ScreenSize value) { return TryValidate(value); }
        public ScreenSize GetClone(ScreenSize value) { return new ScreenSize(value); }
    }

    /// <summary>
    /// Same pattern for the sync setting, with Sync's copy constructor and TryParse.
    /// </summary>
    [Serializable]
    public struct Value_Sync : IValue<Sync>, IEquatable<Sync>
    {
        private Sync Value_;

        public Sync Value { get { return Value_; } set { Value_ = GetClone(value); } }
        public override string ToString() { return Value_.ToString(); }
        public bool TryParsing(string s, out Sync result) { return new Sync().TryParse(s, out result); }
        public bool Equals(Sync other) { return Value_.Equals(other); }
        public override int GetHashCode() { return Value_.GetHashCode(); }
        public static bool TryValidate(Sync value) { return true; }
        public bool TryValidating(Sync value) { return TryValidate(value); }
        public Sync GetClone(Sync value) { return new Sync(value); }
    }

    /// <summary>
    /// Same pattern for TroubleShoot; like the others, TryValidating agrees with the static check.
    /// </summary>
    [Serializable]
    public struct Value_TroubleShoot : IValue<TroubleShoot>, IEquatable<TroubleShoot>
    {
        private TroubleShoot Value_;

        public TroubleShoot Value { get { return Value_; } set { Value_ = GetClone(value); } }
        public override string ToString() { return Value_.ToString(); }
        public bool TryParsing(string s, out TroubleShoot result) { return new TroubleShoot().TryParse(s, out result); }
        public bool Equals(TroubleShoot other) { return Value_.Equals(other); }
        public override int GetHashCode() { return Value_.GetHashCode(); }
        public static bool TryValidate(TroubleShoot value) { return true; }
        public bool TryValidating(TroubleShoot value) { return TryValidate(value); }
        public TroubleShoot GetClone(TroubleShoot value) { return new TroubleShoot(value); }
    }
}
