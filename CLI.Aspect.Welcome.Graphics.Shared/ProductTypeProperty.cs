/*
 * Wraps a ProductType value as an Immutable property of the Foundation scheme, passing its fixed
 * name and the out slot for the current secured value up to the base. It can be built from an
 * update tracker, from a cousin with new out handles, or from an old instance alone.
 */
using System;
namespace VELVIVEX.CLI.Aspect.Welcome.Graphics.Shared
{
    using Foundation;

    [Serializable]
    public sealed class ProductTypeProperty : Immutable<ProductType, Value_ProductType>
    {
        /// <summary>
        ///     static member 
        ///     that holds the name of this type
        /// </summary>
        public static readonly string MyName = "ProductTypeProperty";
        /// <summary>
        /// Unlike the boolean properties, it takes only an update tracker and returns a current
        /// slot but no default.
        /// </summary>
        internal ProductTypeProperty(Tracking hasUpdated, out Secured<ProductType, Value_ProductType> currentValue)
            : base(ProductTypeProperty.MyName, hasUpdated, out currentValue)
        {
        }
        internal ProductTypeProperty(ProductTypeProperty cousin, out Secured<ProductType, Value_ProductType> currentValue)
            : base(cousin, out currentValue)
        {
        }
        internal ProductTypeProperty(ProductTypeProperty old)
            : base(old)
        {
        }
    }
}
