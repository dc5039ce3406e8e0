namespace VELVIVEX.CLI.Caste.Graphics.Shared
{
    using System;

    /// <summary>
    /// The principle purpose of this type is to identify the setting of TargetDisplyID in MMD.
    /// The TargetDisplayID will be entered by the integer value parsed from &quot;DisplayIndex: DisplayIdentfier&quot; in &lt;DisplayList&gt;.
    /// The TargetDisplyID chosen in AMST will be encoded by these integers.
    /// The values will be parsed from &lt;DisplayList&gt;.
    /// </summary>
    [Serializable]
    public struct DisplayIdentfier
    {
        #region Fields

        /// <summary>
        /// The integer associated with DisplayIndex.  It is the zero based index into DisplayList.
        /// </summary>
        private int DisplayIndex_;
        
        /// <summary>
        /// The parsed integer from ManufactureID.  It identifies the manufacture of the display.
        /// </summary>
        private int ManufactureID_;
        
        /// <summary>
        /// The parsed integer from ProductID.  It indentifies the product of the display.
        /// </summary>
        private int ProductID_;
        
        /// <summary>
        /// The parsed integer from SerialID.
        /// </summary>
        private int SerialID_;

        #endregion

        #region Properties

        /// <summary>
        /// Encode this from &quot;DisplayIndex: DisplayIdentfier&quot; in &lt;DisplayList&gt;.
        /// </summary>
        /// <value>Read/Write.  The integer associated with DisplayIndex.  It is the zero based index into DisplayList.</value>
        public int DisplayIndex
        {
            get
            {
                return this.DisplayIndex_;
            }

            set
            {
                // Writing only on change has no visible effect for a plain int field; the setter
                // behaves like a plain assignment.
                if (!this.DisplayIndex_.Equals(value))
                {
                    this.DisplayIndex_ = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets what the display is identified on the machine.
        /// </summary>
        /// <value>Read/Write. What the display is identified on the machine.</value>
        public int ManufactureID
        {
            get
            {
                return this.ManufactureID_;
            }

            set
            {
                // Both ints are boxed for object.Equals, but the result is the same as comparing
                // them directly.
                if (!object.Equals(this.ManufactureID_, value))
                {
                    this.ManufactureID_ = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets what the display is identified on the machine.
        /// </summary>
        /// <value>Read/Write. What the display is identified on the machine.</value>
        public int ProductID
        {
            get
            {
                return this.ProductID_;
            }

            set
            {
                if (value != this.ProductID_)
                {
                    this.ProductID_ = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets what the display is identified on the machine.
        /// </summary>
        /// <value>Read/Write. What the display is identified on the machine.</value>
        public int SerialID
        {
            get
            {
                return this.SerialID_;
            }

            set
            {
                if (value != this.SerialID_)
                {
                    this.SerialID_ = value;
                }
            }
        }

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="DisplayIdentfier"/> struct.
        /// This DisplayIdentfier constructor will create a deep copy of 'this' DisplayIdentfier.
        /// </summary>
        /// <param name="input">
        /// The input.
        /// </param>
        public DisplayIdentfier(DisplayIdentfier input)
        {
            // Every field is an int, so copying the fields one by one gives an independent value;
            // no field refers to shared state.
            this.DisplayIndex_ = input.DisplayIndex_;
            this.ManufactureID_ = input.ManufactureID_;
            this.ProductID_ = input.ProductID_;
            this.SerialID_ = input.SerialID_;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Determines whether the specified <see cref="Object"/> is equal to this instance.
        /// </summary>
        /// <param name="other">
        /// The <see cref="Object"/> to compare with this instance.
        /// </param>
        /// <returns>
        /// <c>true</c> if the specified <see cref="Object"/> is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        public bool Equals(DisplayIdentfier other)
        {
            var s = false;

            // Two identifiers are equal only when all four numbers match; a display at the same
            // index with a different serial counts as a different display.
            if (this.DisplayIndex_ == other.DisplayIndex_
                && this.ManufactureID_ == other.ManufactureID_
                && this.ProductID_ == other.ProductID_
                && this.SerialID_ == other.SerialID_)
            {
                s = true;
            }

            return s;
        }

        /// <summary>
        /// Determines whether the specified <see cref="Object"/> is equal to this instance.
        /// </summary>
        /// <param name="other">
        /// The <see cref="Object"/> to compare with this instance.
        /// </param>
        /// <returns>
        /// <c>true</c> if the specified <see cref="Object"/> is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        public override bool Equals(Object other)
        {
            var s = false;

            // The exact type check rejects boxed values of any other type before the unboxing cast
            // below, so the cast cannot throw.
            if (other != null && this.GetType() == other.GetType())
            {
                var y = (DisplayIdentfier)other;
                s = this.Equals(y);
            }

            return s;
        }

        /// <summary>
        /// Returns a hash code for this instance.
        /// </summary>
        /// <returns>
        /// A hash code for this instance, suitable for use in hashing algorithms and data structures like a hash table.
        /// </returns>
        public override int GetHashCode()
        {
            // The hash multiplies the four fields, so any field equal to zero makes the hash zero,
            // and the product may overflow and wrap without an exception under default unchecked
            // arithmetic. Equal values still always get equal hashes, because the same four fields
            // decide equality.
            return this.DisplayIndex_ * this.ManufactureID_ * this.ProductID_ * this.SerialID_;
        }

        /// <summary>
        /// Converts string representation to the custom type.
        /// </summary>
        /// <param name="s">string to parse</param>
        /// <param name="result">result</param>
        /// <returns>true if s can be converted to one of the custom types.  false if cannot</returns>
        public static bool TryParse(string s, out DisplayIdentfier result)
        {
            // The result starts as the default identifier with all four fields at zero, and the
            // string argument is never read.
            result = new DisplayIdentfier();
        
            try
            {
                // This path returns true for any input, including null or empty strings, so
                // callers receive the all-zero identifier as a successful parse.
                return true;
            }
            catch
            {
                ////Do nothing.  Moving on.
            }  

            return false;
        }

        #endregion
    }
}
