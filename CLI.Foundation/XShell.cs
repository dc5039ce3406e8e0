/*
 * Three shell roles; unknown is zero, the enum's default value.
 */
using System;

namespace VELVIVEX.CLI.Foundation
{
   #region XShell

   [Serializable]
   public enum XShell
   {
      unknown = 0,
      /// <summary>
      /// Implicit numbering makes server 1 and client 2.
      /// </summary>
      server,
      client
   }

   #endregion XShell
}
