/*
 * Typed collection of castes whose Add and Del pass straight to the base members. Because they
 * hide those members with new, callers holding an XCastes must pass an XCaste.
 */
using System;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Foundation
{
    /// <summary>
    /// Strong types collection class that holds list of XCastes.
    /// </summary>
    [System.SerializableAttribute()]
    public sealed class XCastes : XCastesBase
    {
        //Add new implementation
        public new int Add(XCaste xCaste)
        {
            return base.Add(xCaste);
        }

        //Delete new implementation
        public new void Del(XCaste xCaste)
        {
            base.Del(xCaste);
        }
    }
}
