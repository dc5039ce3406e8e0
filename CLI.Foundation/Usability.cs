using System;

namespace VELVIVEX.CLI.Foundation
{
    /// <summary>
    /// <para>A Usability set is a bundle of information, "Supported,Available,Accessible".
    /// <para>They are used by CCAAs.
    /// </summary>
    [Serializable()]
    public struct Usability :
        IEquatable<Usability>
    {
        #region Usability
        /// <summary>
        /// Supported is a low level tag indicating that the setting is supported.
        /// </summary>
        public bool Supported;
        /// <summary>
        /// Available is a mid-level tag indicating that the setting can be displayed and set.
        /// </summary>
        public bool Available;
        /// <summary>
        /// Accessible is a high level tag indicating who can see the setting
        /// </summary>
        private Privilege Accessible_;

        /// <summary>
        /// Assignments that fail TryValidate are dropped silently, so the field keeps its previous
        /// privilege and the caller gets no error.
        /// </summary>
        public Privilege Accessible
        {
            get
            { return Accessible_; }
            set
            {
                if (TryValidate(value))
                {
                    Accessible_ = value;
                }
            }
        }

        /// <summary>
        /// Return true if "value" is valid.
        /// </summary>
        public static bool TryValidate(Privilege value)
        {
            // Only these three privileges are accepted. Any other value, including a number cast
            // to Privilege, returns false.
            if (value == Privilege.Nobody)
            { return true; }

            if (value == Privilege.Everyone)
            { return true; }

            if (value == Privilege.AllExceptPRIRETIA)
            { return true; }

            return false;
        }
        #endregion

        #region Attributes

        /// <summary>
        /// Return true if visible to PRIRETIA.
        /// </summary>
        public bool VisibleToPRIRETIA
        {
            get
            {
                // An unsupported setting is hidden from everyone, whatever its privilege.
                if (!Supported)
                { return false; }

                // Only Everyone counts here. Both Nobody and AllExceptPRIRETIA return false.
                if (Accessible == Privilege.Everyone)
                { return true; }

                return false;
            }
        }

        /// <summary>
        /// Return true if visible to anyone.
        /// </summary>
        public bool VisibleToAnyone
        {
            get
            {
                // Everyone and AllExceptPRIRETIA both count as visible, so this is wider than
                // VisibleToPRIRETIA.
                if (!Supported)
                { return false; }

                if (Accessible == Privilege.Nobody)
                { return false; }

                return true;
            }
        }

        /// <summary>
        /// Return true if both Supported and Available are true.
        /// </summary>
        public bool Active
        {
            get
            {
                // Accessible is not considered, so a setting can be Active while nobody can see
                // it.
                return Supported && Available;
            }
        }
        #endregion

        #region Operations

        /// <summary>
        /// Construct with all the internal properties set true if "allTrue" is true.
        /// </summary>
        public Usability(bool allTrue)
        {
            if (allTrue)
            {
                Supported = true;
                Available = true;
                // Accessible is Everyone in both branches, so only Supported and Available depend
                // on allTrue.
                Accessible_ = Privilege.Everyone;
            }
            else
            {
                Supported = false;
                Available = false;
                Accessible_ = Privilege.Everyone;
            }
        }

        /// <summary>
        /// Return true if this instance is equal to the passed in instance.
        /// </summary>
        public bool Equals(Usability u)
        {
            // The privilege takes part, so two sets with equal flags but different privileges are
            // not equal.
            return (Supported == u.Supported) && (Available == u.Available) && (Accessible == u.Accessible);
        }

        /// <summary>
        /// Override that defers to the IEquatable<Usability> Equals.
        /// </summary>
        public override bool Equals(object obj)
        {
            // The exact type check means a boxed Value_Usability is never equal to a Usability.
            if (obj == null || GetType() != obj.GetType())
            {
                return false;
            }

            return Equals((Usability)obj);
        }

        /// <summary>
        /// Override that works with the "Equals" override.
        /// </summary>
        public override int GetHashCode()
        {
            // The odd factors keep the flag combinations apart. For example, true, false, Everyone
            // gives 1 * 7 * ((int)Everyone + 1). Equal instances always give equal products.
            int pS = Supported ? 1 : 5;
            int pA = Available ? 1 : 7;
            int pCA = ((int)Accessible) + 1;

            return pS * pA * pCA;
        }

        /// <summary>
        /// Return a string representation of this instance.
        /// </summary>
        public override string ToString()
        {
            // Uses '.' as the separator. TryParse splits on both ',' and '.', so this output
            // parses back through TryParse.
            return Supported.ToString() + "." + Available.ToString() + "." + Accessible.ToString();
        }

        // Delimiter for Split()
        static char[] commae_ = { ',', '.' };
        /// <summary>
        /// Parse a comma or period separated string of two booleans and a privilege.
        /// "result" is returned as defined by the TryParse() results.
        /// </summary>
        public static bool TryParse(string s, out Usability result)
        {
            // out parameter must be assigned on every path
            result = default(Usability);

            if (s == null)
            { return false; }

            try
            {
                // Starts from the all-true value, but result is only assigned from temp once the
                // privilege has matched.
                Usability temp = new Usability(true);

                // string is expected to consist of three parts: two booleans and a privilege enumeration.
                bool supp, avail;
                // The limit of 3 leaves any further commas inside the third part. For example,
                // "true,false,Everyone,x" gives "Everyone,x", which matches no privilege and
                // fails.
                string[] halved = s.Split(commae_, 3);
                if (halved.Length < 3)
                { return false; }
                // bool.TryParse ignores case and surrounding white space, so " True" is accepted.
                // The privilege part is compared exactly.
                if (!bool.TryParse(halved[0], out supp))
                { return false; }
                if (!bool.TryParse(halved[1], out avail))
                { return false; }
                temp.Supported = supp;
                temp.Available = avail;

                // the third part is the privilege enumeration

                // Verify that the string sent over is one of the usability strings
                string strAccess = halved[2];
                if (strAccess == null)
                { return false; }
                // set to false, and then find it to be true
                bool found = false;
                // This is an exact, case-sensitive match with the enum name, with no trimming.
                // "true,true, Everyone" fails because of the space.
                if (strAccess.Equals(Privilege.Nobody.ToString()))
                {
                    temp.Accessible = Privilege.Nobody;
                    found = true;
                }

                if (strAccess.Equals(Privilege.Everyone.ToString()))
                {
                    temp.Accessible = Privilege.Everyone;
                    found = true;
                }

                if (strAccess.Equals(Privilege.AllExceptPRIRETIA.ToString()))
                {
                    temp.Accessible = Privilege.AllExceptPRIRETIA;
                    found = true;
                }

                // On any failure result stays default(Usability), with all fields false or zero.
                if (found)
                { result = temp; }

                return found;
            }
            catch (ArgumentOutOfRangeException)
            {
                return false;
            }
        }
        #endregion
    }

    /// <summary>
    /// <para>Value extension to contain Usability.
    /// </summary>
    [Serializable()]
    public struct Value_Usability :
        IValue<Usability>,
        IEquatable<Usability>
    {
        private Usability Value_;

        #region IIO
        /// <summary>
        /// Return the string equivalent of Value.
        /// </summary>
        public override string ToString()
        {
            return Value_.ToString();
        }
        #endregion

        #region IValue
        /// <summary>
        /// Construct with "value".
        /// </summary>
        public Value_Usability(Usability value)
            : this()
        {
            // Goes through the validating setter. An invalid privilege leaves Value_ at its
            // default rather than throwing.
            Value = value;
        }

        /// <summary>
        /// Initialize this instance.
        /// </summary>
        public void Initialize()
        {
            // Resets to the default struct, with flags false and Accessible at the enum's zero
            // value, not the all-true constructor.
            Value_ = new Usability();
        }

        /// <summary>
        /// The value contained in this instance.
        /// </summary>
        public Usability Value
        {
            get
            {
                return Value_;
            }
            set
            {
                // Only the privilege is checked. The Supported and Available flags are never
                // rejected.
                if (TryValidating(value))
                {
                    Value_ = GetClone(value);
                }
            }
        }

        /// <summary>
        /// Parses the passed in "s" string and sets the "result" with the parsed string.
        /// </summary>
        public static bool TryParse(string s, out Usability result)
        {
            return Usability.TryParse(s, out result);
        }

        /// <summary>
        /// Parses the passed in "s" string and sets the "result" with the parsed string.
        /// Calls the static version of this operator.
        /// </summary>
        public bool TryParsing(string s, out Usability result)
        {
            return TryParse(s, out result);
        }

        /// <summary>
        /// Return true if "other" equals this instance's "Value".
        /// </summary>
        public bool Equals(Usability other)
        {
            return Value_.Equals(other);
        }
        #endregion
        #region Permissions
        /// <summary>
        /// Return true if "value" is valid.
        /// </summary>
        public static bool TryValidate(Usability value)
        {
            // Delegates to the privilege check only, so this is the whole validity rule for a
            // Usability.
            return Usability.TryValidate(value.Accessible);
        }

        /// <summary>
        /// Return true if "value" is valid.
        /// Calls the static version of this operator.
        /// </summary>
        public bool TryValidating(Usability value)
        {
            return TryValidate(value);
        }

        /// <summary>
        /// Return a copy of "value".
        /// </summary>
        public Usability GetClone(Usability value)
        {
            // Usability is a struct, so returning it already hands back a copy.
            return value;
        }
        #endregion
    }
}
