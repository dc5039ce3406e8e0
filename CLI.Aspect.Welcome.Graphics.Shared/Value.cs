/*
 * Wraps a ProductType in a value struct that stores only defined enumeration members. It offers
 * case-insensitive parsing by name, equality against a raw ProductType, and an identity clone. The
 * setter validates before storing, so an undefined value is ignored and the previous value is
 * kept.
 */
using System;
namespace VELVIVEX.CLI.Aspect.Welcome.Graphics.Shared
{
    using Foundation;
    [Serializable]
    public struct Value_ProductType : Foundation.IValue<ProductType>, IEquatable<ProductType>
    {
        #region Data
        #region Value_
        private ProductType Value_;
        #endregion
        #endregion
        #region Serialization Interfaces
        #region String
        public override string ToString() { return this.Value_.ToString(); }
        #endregion
        #endregion
        #region constructors
        /// <summary>
        /// Value_ is set to FireGL first because a struct constructor must assign every field
        /// before it calls the property setter. If value is undefined, for example (ProductType)9,
        /// the setter rejects it and the struct stays FireGL.
        /// </summary>
        public Value_ProductType(ProductType value) { this.Value_ = ProductType.FireGL; this.Value = value; }
        #endregion
        #region Value
        public ProductType Value
        {
            get { return this.Value_; }
            set { if (TryValidating(value)) this.Value_ = GetClone(value); } 
        }
        #region Parse
        /// <summary>
        /// Compares s against each member name, ignoring case, so "radeonpremium" yields
        /// RadeonPremium and true. With no match, result is Radeon and the return is false. Numeric
        /// text such as "5" never matches, and a null s throws at s.Equals.
        /// </summary>
        public static bool TryParse(string s, out ProductType result)
        {
            var bl = false;
            result = ProductType.Radeon;
            var ipr = ProductType.Radeon;
            foreach (ProductType check in Enum.GetValues(typeof(ProductType)))
                if (s.Equals(check.ToString(), StringComparison.InvariantCultureIgnoreCase)) { ipr = check; bl = true; break; }
            result = ipr; return bl;
        }
        public bool TryParsing(string s, out ProductType result) { return TryParse(s, out result); }
        #endregion
        #region IEquatable<>
        public bool Equals(ProductType other) { return this.Value_ == other; }
        /// <summary>
        /// Only another Value_ProductType can compare equal; a boxed raw ProductType returns false
        /// because the types differ.
        /// </summary>
        public override bool Equals(object obj) { var bl = false; if (obj != null && this.GetType() == obj.GetType()) { var value = ((Value_ProductType)obj).Value_; bl = this.Equals(value); } return bl; }
        /// <summary>
        /// The hash is the member's integer, so Mobile gives 3.
        /// </summary>
        public override int GetHashCode() { return (int)this.Value_; }
        #endregion
        #region IValidate
        /// <summary>
        /// A linear scan over the defined members, so any cast integer outside 0 to 6 fails.
        /// </summary>
        public static bool TryValidate(ProductType value) 
        { 
            var bl = false;
            foreach (ProductType check in Enum.GetValues(typeof(ProductType)))
                if (check == value) { bl = true; break; }
            return bl;
        }
        public bool TryValidating(ProductType value) { return TryValidate(value); } 
        #endregion
        #region IClone<> : ICloneable
        /// <summary>
        /// IClone interface method
        /// </summary>
        /// <param name="value">the value to clone</param>
        /// <returns>the cloned value</returns>
        public ProductType GetClone(ProductType value) { return value; }
        #endregion
        #endregion
    }
}
