/*
 * Typed list of XComponent entries whose Add and Del report a null argument before Components_
 * changes, so a null component is never stored or looked up.
 */
using System;
using System.Xml.Serialization;
using System.Security;
using System.Runtime.Serialization.Formatters;
using System.Collections.Generic;
using Microsoft.Win32;
using System.Runtime.Serialization.Formatters.Binary;

using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Foundation
{
    /// <summary>
    /// Strong types collection class that holds list of XComponents.
    /// </summary>
    [System.SerializableAttribute()]
    public sealed class XComponents : XComponentsBase
    {
        //Add new implementation
        public int Add(XComponent xComponent)
        {
            if (null == xComponent)
            {
                LogMessages.ReportNullArgumentAndThrowException("xComponent");
            }
            Components_.Add(xComponent);
            // The index returned is whatever IndexOf reports for the component after it has been
            // added, not a value derived from the count.
            return Components_.IndexOf(xComponent);
        }

        //Delete new implementation
        public void Del(XComponent xComponent)
        {
            if (null == xComponent)
            {
                LogMessages.ReportNullArgumentAndThrowException("xComponent");
            }

            // Removal goes straight to Components_; nothing here reports whether the component was
            // actually present.
            Components_.Remove(xComponent);
        }
    }
}
